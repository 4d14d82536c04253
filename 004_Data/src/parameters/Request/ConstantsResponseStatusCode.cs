using Data.services.Properties;

namespace Data.parameters.Request
{
    /// <summary>
    /// StatusCode values of the ServiceResponse the delegates return.
    /// </summary>
    public class ConstantsResponseStatusCode
    {
        public const int SUCCESS = ServicesConstants.USER_PASS_CODE;
    }
}
