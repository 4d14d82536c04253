/*
 * Formats amount strings as Brazilian real text, accepting either a comma or a dot as the decimal
 * separator on input.
 */
using System;
using System.Globalization;
using Android.Util;

namespace BradeLia.Droid.Modules.Utils
{
    public class CurrencyUtils
    {
        private const string CURRENCY_SYMBOL = "R$";

        /// <summary>
        /// Null or empty input returns an empty string. Commas become dots so the invariant parse
        /// reads them as decimals: "1234,5" parses to 1234.5, and N2 with dot grouping and comma
        /// decimals gives "R$1.234,50". Input that already has a thousands dot, such as "1.234,56",
        /// becomes "1.234.56" and throws a FormatException.
        /// </summary>
        public static string FormattedCurrency(string amountString)
        {
            string formattedText = string.Empty;
            if (!string.IsNullOrEmpty(amountString))
            {
                //Inicializando strings
                CultureInfo invariantCulture = CultureInfo.InvariantCulture;
                decimal amount = decimal.Parse(amountString.Replace(",", "."), invariantCulture);
                NumberFormatInfo valueFormat = (NumberFormatInfo)invariantCulture.NumberFormat.Clone();

                //Formatando separadores
                valueFormat.NumberGroupSeparator = ".";
                valueFormat.NumberDecimalSeparator = ",";
                formattedText = CURRENCY_SYMBOL + amount.ToString("N2", valueFormat);
            }
            return formattedText;
        }

        private string FormattedSeparator(string amountString)
        {
            return (amountString.Replace(".", ","));
        }

        /// <summary>
        /// Same comma-to-dot parse, but into a float; the pt-BR currency format then adds the
        /// symbol and separators. Unlike FormattedCurrency, null input throws here.
        /// </summary>
        public static string ValueFormater(string amountString)
        {
            float amount = float.Parse(amountString.Replace(',', '.'), CultureInfo.InvariantCulture);
            CultureInfo ptbr = new CultureInfo("pt-BR");
            return amount.ToString("c", ptbr);
        }
    }
}
