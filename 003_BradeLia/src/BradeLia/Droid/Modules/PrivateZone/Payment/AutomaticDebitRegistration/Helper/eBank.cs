/*
 * Supported banks; Default is 0 and each following bank counts up by one.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper
{
    public enum eBank
    {
        Default, BancoDoBrasil, Santander, Bradesco, Itau, CaixaEconomicaFederal, Inter, Original, Mercantil, Sicoob
    }
}
