/*
 * Immutable holder for the automatic debit's account, bank name and agency, set only through the
 * constructor. Since all three parameters are strings, swapped arguments still compile.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MyData.Helper
{
    /// <summary>
    /// Bank data of the automatic debit.
    /// </summary>
    public class BankDTO
    {
        public string Account { get; }
        public string BankName { get; }
        public string Agency { get; }

        public BankDTO(string account, string bankName, string agency)
        {
            Account = account;
            BankName = bankName;
            Agency = agency;
        }
    }
}
