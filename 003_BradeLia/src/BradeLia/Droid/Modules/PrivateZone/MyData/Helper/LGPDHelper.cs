namespace BradeLia.Droid.Modules.PrivateZone.MyData.Helper
{
    /// <summary>
    /// Shapes the contract and contact values for the LGPD forms; a missing value becomes the
    /// form's "not in our records" text.
    /// </summary>
    public static class LGPDHelper
    {
        public const string DEFAULT_MESSAGE_FORM = "Informação não consta em nossa base";

        public static string HandlePhoneNumber(string phoneNumber) =>
            string.IsNullOrEmpty(phoneNumber) ? DEFAULT_MESSAGE_FORM : phoneNumber;

        /// <summary>
        /// The area code in parentheses, e.g. "(21)"; empty when there is no phone.
        /// </summary>
        public static string HandlePrefix(string phoneNumber, string prefix) =>
            string.IsNullOrEmpty(phoneNumber) || string.IsNullOrEmpty(prefix) ? string.Empty : "(" + prefix + ")";

        public static string HandleBankName(string bank) =>
            string.IsNullOrEmpty(bank) ? DEFAULT_MESSAGE_FORM : bank;
    }
}
