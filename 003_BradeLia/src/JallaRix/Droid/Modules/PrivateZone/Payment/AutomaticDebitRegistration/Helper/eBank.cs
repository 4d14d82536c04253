/*
 * Bank choices; Default is listed first, so it is 0 and the enum default.
 */
namespace JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper
{
    public enum eBank
    {
        Default, BancoDoBrasil, Santander, Bradesco, CaixaEconomicaFederal, Inter, Original, Mercantil, Sicoob
    }
}
