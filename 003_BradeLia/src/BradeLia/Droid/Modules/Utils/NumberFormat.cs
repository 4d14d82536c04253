/*
 * Parses and formats numbers given as strings with either a comma or a dot as the decimal
 * separator.
 */
using System.Globalization;
using Android.Util;
using System;

namespace BradeLia.Droid.Modules.Utils
{
    public class NumberFormat
    {
        /// <summary>
        /// Rounds to a whole number with Math.Round's default round-half-to-even rule: "2,5" gives
        /// 2 and "3,5" gives 4. Unparseable input throws.
        /// </summary>
        public static decimal StringToDecimal(string number) 
        {
            return Math.Round(decimal.Parse(StringWithPoint(number), CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Any failure, including null input, returns 0.
        /// </summary>
        public static float StringToFloat(string number) 
        {
            try
            {
                return float.Parse(StringWithPoint(number), CultureInfo.InvariantCulture);
            }
            catch(Exception e)
            {
                return float.Parse(StringWithPoint("0"), CultureInfo.InvariantCulture);
            }
        }

        public static string StringWithPoint(string number) 
        {
            return number.Replace(",", ".");
        }
        /// <summary>
        /// Uses no grouping and a comma decimal: "1234,5" gives "1234,50". Null or empty input
        /// gives an empty string.
        /// </summary>
        public static string StringWithTwoDecimal(string amountString)
        {
            if (string.IsNullOrEmpty(amountString))
            {
                return string.Empty;
            }

            //Inicializando strings
            CultureInfo invariantCulture = CultureInfo.InvariantCulture;
            decimal amount = decimal.Parse(StringWithPoint(amountString), invariantCulture);
            NumberFormatInfo valueFormat = (NumberFormatInfo) invariantCulture.NumberFormat.Clone();

            //Formatando separadores
            valueFormat.NumberGroupSeparator = "";
            valueFormat.NumberDecimalSeparator = ",";
            return amount.ToString("N2", valueFormat);
        }

        /// <summary>
        /// Uses no grouping and a dot decimal: 1234.5m gives "1234.50".
        /// </summary>
        public static string decimalToStringWithPoint(decimal number)
        {
            //Inicializando strings
            CultureInfo invariantCulture = CultureInfo.InvariantCulture;
            NumberFormatInfo valueFormat = (NumberFormatInfo)invariantCulture.NumberFormat.Clone();
            //Formatando separadores
            valueFormat.NumberGroupSeparator = "";
            valueFormat.NumberDecimalSeparator = ".";

            return number.ToString("N2", valueFormat);
        }
    }
}
