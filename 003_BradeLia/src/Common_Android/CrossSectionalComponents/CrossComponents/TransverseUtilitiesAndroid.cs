using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Common.functions;

namespace Common_Android.CrossSectionalComponents.CrossComponents
{
    /// <summary>
    /// Checks of the typed data (e-mail, password rules, documents) and the keyboard, shared by the
    /// Android screens.
    /// </summary>
    public class TransverseUtilitiesAndroid
    {
        public static TransverseUtilitiesAndroid Intance { get; } = new TransverseUtilitiesAndroid();

        public static bool ValidateEmail(string email) =>
            !string.IsNullOrWhiteSpace(email) && Regex.IsMatch(email.Trim(), @"^[^@\s]{2,64}@([\w-]+\.)+[a-zA-Z]{2,}$");

        public static bool ValidUpperCase(string text) => text != null && text.Any(char.IsUpper);

        public static bool ValidLowerCase(string text) => text != null && text.Any(char.IsLower);

        public static bool ValidNumberPass(string text) => text != null && text.Any(char.IsDigit);

        public static bool ValidSpecialChar(string text) => text != null && text.Any(c => !char.IsLetterOrDigit(c) && !char.IsWhiteSpace(c));

        /// <summary>
        /// A NIT (PIS/PASEP): 11 digits, dots and dashes allowed, whose last digit checks the others.
        /// </summary>
        public static bool isNit(string document)
        {
            if (document == null || !Regex.IsMatch(document, @"^[\d.\-]+$")) return false;
            var digits = document.Where(char.IsDigit).Select(c => c - '0').ToArray();
            if (digits.Length != 11) return false;
            int[] weights = { 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int check = 11 - weights.Select((w, i) => w * digits[i]).Sum() % 11;
            return digits[10] == (check >= 10 ? 0 : check);
        }

        public static string DeletePrefixToPhone(string phone) => CrossFunctionsUniqueId.DeletePrefixToPhone(phone);

        /// <summary>
        /// A document added to the account: a Brazilian one passes the CPF/CNPJ check of its type,
        /// another country's needs at least six letters or digits.
        /// </summary>
        public static bool AddPersonalIdValidations(string country, string documentType, string documentNumber) =>
            !string.IsNullOrWhiteSpace(documentNumber) && (country == "BRASIL" || country == "BRAZIL"
                ? CrossFunctionsUniqueId.ValidateDocument(documentType, documentNumber)
                : documentNumber.Count(char.IsLetterOrDigit) >= 6);

        public void HideKeyboard(Activity activity, View view)
        {
            var inputMethodManager = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
        }
    }
}
