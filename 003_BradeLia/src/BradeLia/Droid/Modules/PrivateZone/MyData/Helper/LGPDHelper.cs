using Android.OS;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;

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

        public static string HandleValue(string value) =>
            string.IsNullOrEmpty(value) ? DEFAULT_MESSAGE_FORM : value;

        /// <summary>
        /// Fills the form's read-only fields, each by its view id, with its value or the "not in our
        /// records" text.
        /// </summary>
        public static void ShowValues(this View form, params (int id, string value)[] fields)
        {
            foreach (var (id, value) in fields)
                form.FindViewById<TextView>(id).Text = HandleValue(value);
        }

        /// <summary>
        /// The DTO the my-data screen put in the bundle under this key; null when it had not loaded
        /// it (the bundle then holds "null") or put none.
        /// </summary>
        public static T FromBundle<T>(Bundle arguments, string key) where T : class
        {
            var json = arguments?.GetString(key);
            return json is null ? null : JsonConvert.DeserializeObject<T>(json);
        }
    }
}
