/*
 * Extension and static checks for Brazilian form input: mask removal, landline and mobile numbers
 * with area codes, e-mail, CNPJ and CPF check digits, and dates. It also masks text with asterisks
 * for display. Phone checks match digit-only strings, which Unmask produces from masked input.
 * PhoneIsValid and CellPhoneIsValid both combine DDD_IsValid with a regex for the number's shape.
 * The document checks compute two mod-11 check digits and compare them with the last two digits.
 */
using System;
using System.Text.RegularExpressions;

namespace BradeLia.Droid.Modules.Utils
{
    public static class ValidationsUtiils
    {
        public static string Unmask(this string value) 
        {
            // Strips only ( ) space * - _ . and /, so "(11) 98765-4321" becomes "11987654321".
            return value.Replace("(", "").Replace(")", "").Replace(" ", "").Replace("*", "").Replace("-", "").Replace("_", "").Replace(".", "").Replace("/", "");
        }

        public static bool PhoneIsValid(this string value)
        {
            var valideDDD = !string.IsNullOrEmpty(value) && value.Length >= 2 ? DDD_IsValid(value) : false;
            // Landline shape: ten digits, a two-digit area code without zeros, a first digit from
            // 2 to 5, then seven more digits, e.g. "1132345678".
            var isPhone = Regex.IsMatch(value, "^[1-9]{2}[2-5]{1}[0-9]{7}$");
            return valideDDD && isPhone;
        }

        public static bool CellPhoneValidateSequencial(string value)
        {
            // Returns false for repeated-digit numbers. After a two-digit area code, either all
            // nine remaining digits are equal, or a 9 is followed by eight equal digits;
            // "11999999999" and "11911111111" both give false.
            var phone = Regex.IsMatch(value, @"^\d{2}(?:(\d)\1{8})$|^\d{2}9(?:(\d)\2{7})$");
            return !phone;
        }

        public static bool CellPhoneValidateSequencial2(string value)
        {
            // The same test without an area code: false for a 9 followed by eight equal digits,
            // such as "911111111".
            var phone = Regex.IsMatch(value, @"^9(\d)\1{7}$");
            return !phone;
        }

        public static bool CellPhoneValidateDDD(string value)
        {
            // Only the start is anchored, so any string that begins with a listed area code
            // passes, whatever follows.
            return Regex.IsMatch(value, @"^(11|12|13|14|15|16|17|18|19|21|22|24|27|28|31|32|33|34|35|37|38|41|42|43|44|45|46|47|48|49|51|53|54|55|61|62|64|63|65|66|67|68|69|71|73|74|75|77|79|81|87|82|83|84|85|88|86|89|91|93|94|92|97|95|96|98|99)");
        }

        public static bool CellPhoneIsValid(this string value)
        {
            var valideDDD = !string.IsNullOrEmpty(value) && value.Length >= 2 ? DDD_IsValid(value) : false;

            // Mobile shape: eleven digits, an area code, a 9, a digit from 5 to 9, then seven more
            // digits, e.g. "11987654321".
            var isPhone = Regex.IsMatch(value, "^[1-9]{2}[9]{1}[5-9]{1}[0-9]{7}$");

            return valideDDD && isPhone;
        }

        public static bool DDD_IsValid(this string value)
        {
            // Rejects null, strings shorter than two characters, a zero in either of the first two
            // characters, and the listed codes; every other two-digit prefix is accepted.
            if (string.IsNullOrEmpty(value))
                return false;
            if (value.Length < 2)
                return false;
            if (value.Substring(0, 2).Contains("0"))
                return false;

            var response = true;

            var wrongNumbers = new string[] { "10", "20", "23", "25", "26", "29", "30", "36", "39", "40", "50", "52", "56", "57", "58", "59", "60", "70", "72", "76", "78", "80", "90" };
            foreach (var wrongNumber in wrongNumbers)
            {
                if (wrongNumber == value.Substring(0, 2))
                    return false;
            }

            return response;
        }

        public static bool EmailIsValid(this string email)
        {
            // The whole string must match, from \A to \Z, with no ignore-case option, so letters
            // must be lowercase. The domain labels may not start or end with a hyphen.
            var emailPattern = @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z";
            return Regex.IsMatch(email, emailPattern);
        }

        /// <summary>
        /// Keeps the first numberCharacters characters and turns each later non-space character
        /// into an asterisk, so "Maria Silva" with 3 gives "Mar** *****". A string no longer than
        /// numberCharacters keeps only its first character.
        /// </summary>
        public static string Anonymize(this string value, int numberCharacters = 3, bool showFinalCharacters = false)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            if (value.Length == 1)
                return "*";

            if (value.Length <= numberCharacters)
                numberCharacters = 1;

            string mask = string.Empty;

            if (showFinalCharacters)
                Array.Reverse(value.ToCharArray());

            char[] characters = value.ToCharArray();
            for (int i = numberCharacters; i < value.Length; i++)
            {
                if (characters[i] == ' ')
                    mask += " ";
                else
                    mask += "*";
            }

            if (showFinalCharacters)
                Array.Reverse(mask.ToCharArray());

            return !showFinalCharacters ? value.Substring(0, numberCharacters) + mask : mask + value.Substring(value.Length - numberCharacters, numberCharacters);
        }

        /// <summary>
        /// Keeps the first word plus numberCharactersStart more characters and the last
        /// numberCharactersEnd characters, and masks the middle except spaces. With the defaults,
        /// "Ana Maria Souza" keeps 8 and 2 characters, giving "Ana Mari* ***za".
        /// </summary>
        public static string Anonymize(this string value, int numberCharactersStart = 5, int numberCharactersEnd = 2)
        {
            //adicionar numeroCaracteresInicio ao tamanho da primeira palavra, visto que essa nunca é anonimizada
            var newName = value.Split(" ");
            numberCharactersStart += newName[0].Length;

            if (string.IsNullOrEmpty(value))
                return string.Empty;

            if (value.Length == 1)
                return "*";

            //caso seja definidos valores para anonimizar que são maiores que o tamanho da string tratar reduzindo a quantidade de caracteres anonimizados
            if (value.Length <= (numberCharactersStart + numberCharactersEnd))
            {
                // Example: "Ana Silva" has 9 characters against 8+2 kept, so both ends drop to 3,
                // giving "Ana **lva".
                numberCharactersStart = value.Length / 3;
                numberCharactersEnd = value.Length / 3;
            }
            
            string mask = string.Empty;

            char[] characters = value.ToCharArray();
            for (int i = numberCharactersStart; i < value.Length - numberCharactersEnd; i++)
            {
                if (characters[i] == ' ')
                    mask += " ";
                else
                    mask += "*";
            }

            return value.Substring(0, numberCharactersStart) + mask + value.Substring(value.Length - numberCharactersEnd, numberCharactersEnd);
        }

        public static bool CnpjIsValid(this string cnpj)
        {
            int[] multi1 = new int[12] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multi2 = new int[13] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

            int soma;
            int resto;
            string digito;
            string tempCnpj;

            cnpj = cnpj.Trim();
            cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "");

            if (cnpj.Length != 14)
                return false;

            // The cleanup above leaves only a 14-character string to check, and every character is
            // read with int.Parse, so digits are expected. The first twelve digits are weighted by
            // multi1; the thirteen digits that include the first check digit are weighted by
            // multi2.
            tempCnpj = cnpj.Substring(0, 12);

            soma = 0;
            for (int i = 0; i < 12; i++)
            {
                soma += int.Parse(tempCnpj[i].ToString()) * multi1[i];
            }

            resto = soma % 11;
            // The rule for each check digit: a remainder of 0 or 1 gives 0, any other gives 11
            // minus the remainder.
            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            digito = resto.ToString();
            tempCnpj += digito;
            soma = 0;
            for (int i = 0; i < 13; i++)
            {
                soma += int.Parse(tempCnpj[i].ToString()) * multi2[i];
            }

            resto = soma % 11;

            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            digito += resto.ToString();
            // Valid only when the string ends with both computed digits, in order.
            return cnpj.EndsWith(digito);
        }

        public static bool CpfIsValid(this string cpf)
        {
            int[] multi1 = new int[9] { 10, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multi2 = new int[10] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };


            cpf = cpf.Trim();
            cpf = cpf.Replace(".", "").Replace("-", "").Replace("/", "");

            if (cpf.Length != 11)
                return false;

            // Rejects the ten all-same strings "00000000000" through "99999999999". Each of them
            // would otherwise pass, since every digit d produces check digits d and d.
            for (int j = 0; j < 10; j++)
            {
                if (j.ToString().PadLeft(11, char.Parse(j.ToString())) == cpf)
                {
                    return false;
                }
            }
            string tempCpf = cpf.Substring(0, 9);
            int soma = 0;
            for (int i = 0; i < 9; i++)
            {
                soma += int.Parse(tempCpf[i].ToString()) * multi1[i];
            }

            // Example: a weighted sum of 162 leaves 8, so the check digit is 11 - 8 = 3.
            int resto = soma % 11;

            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            var digito = resto.ToString();
            tempCpf += digito;
            soma = 0;
            for (int i = 0; i < 10; i++)
            {
                soma += int.Parse(tempCpf[i].ToString()) * multi2[i];
            }

            resto = soma % 11;

            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            digito += resto.ToString();

            return cpf.EndsWith(digito);
        }

        public static bool BirthDateIsValid(this string date)
        {
            // The field holds dd/MM/yyyy, read as pt-BR; a failed parse is rejected.
            if (!DateTime.TryParse(date, new System.Globalization.CultureInfo("pt-BR"), System.Globalization.DateTimeStyles.None, out var birthDate))
                return false;

            // True when at least 18 years have passed since the birth date.
            return birthDate.Date <= DateTime.Now.Date.AddYears(-18);
        }

        public static bool DateIsValid(this string date)
        {
            // Parses with the current culture and compares date and time with the current moment,
            // so true means now or earlier.
            DateTime.TryParse(date, out var inputDate);

            return (DateTime.Compare(inputDate, DateTime.Now) <= 0);
        }
    }
}
