using Data.services.Base;

namespace Data.services.Delegate
{
    /// <summary>
    /// Servicio de convenios; solo tiene su lugar en la caché de tokens.
    /// </summary>
    public sealed class AgreementServiceDelegate : ServiceBase<AgreementServiceDelegate>
    {
        private AgreementServiceDelegate() { }
    }
}
