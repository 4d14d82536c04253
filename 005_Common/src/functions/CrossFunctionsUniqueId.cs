/*
 * Static helpers for checking and reshaping user input: random strings, phone-number format checks
 * and prefix handling, check-digit validation of Brazilian CPF and CNPJ numbers, and a per-region
 * lookup of FAQ URLs. The methods share no state and mostly stand alone; AddPrefixToPhoneBrazil
 * combines the two Brazilian phone checks, and ValidateDocument dispatches to ValidateCPF or
 * ValidateCNPJ. Every member is static except ValidatePhoneWithDDD, which needs an instance.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
#nullable enable

namespace Common.functions
{
    public class CrossFunctionsUniqueId
    {

        /// <summary>
        /// Create random string with length characters sent
        /// </summary>
        public static string RandomString(int length)
        {
            // A new Random is made on each call, and each character is drawn on its own from the
            // 40-character alphabet (26 letters, 10 digits, 4 punctuation marks). A length of 0
            // gives an empty string, and a negative length makes Enumerable.Repeat throw
            // ArgumentOutOfRangeException.
            var random = new Random();
            return new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789._,;", length)
                .Select(s => s[random.Next(s.Length)]).ToArray());
        }

        /// <summary>
        /// Validate phone to login
        /// </summary>
        public static bool ValidatePhoneLogin(string phone)
        {
            // The whole string must be a plus followed by 11 to 13 digits. For example,
            // "+51912345678" has 11 digits after the plus and matches.
            return Regex.IsMatch(phone, @"^\+\d{11,13}$");
        }

        /// <summary>
        /// Remove prefix
        /// </summary>
        public static string DeletePrefixToPhone(string phone)
        {
            if (phone.StartsWith("+"))
            {
                // Always drops exactly three characters, the plus and two digits, so
                // "+51912345678" becomes "912345678". A string shorter than three characters, such
                // as "+5", throws ArgumentOutOfRangeException.
                phone = phone[3..];
            }

            return phone;
        }

        /// <summary>
        /// Get only prefix without the code of region
        /// <example>E.g. +51</example>
        /// </summary>
        /// <param name="prefixStr">Complete Prefix e.g. Perú,(+51)</param>
        /// <returns></returns>
        public static string CleanupPrefix(string prefixStr)
        {
            if (prefixStr != null && prefixStr.Contains(","))
            {
                // Keeps only the part after the first comma and strips the parentheses:
                // "Perú,(+51)" becomes "(+51)" and then "+51". Null or comma-free input is
                // returned unchanged.
                return prefixStr.Split(",")[1].Replace("(", "").Replace(")", "").Trim();
            }

            return prefixStr;
        }
        
        public static string CleanupAllPrefix(string prefixStr)
        {
            if (prefixStr != null)
            {
                // Takes the second space-separated token, so "Perú (+51)" gives "+51". Non-null
                // input with no space has no index 1 and throws IndexOutOfRangeException.
                return prefixStr.Split(" ")[1].Replace("(", "").Replace(")", "").Trim();
            }

            return prefixStr;
        }

        /// <summary>
        /// Add prefix to a Phone
        /// </summary>
        public static string AddPrefixToPhoneBrazil(string phone)
        {
            // Adds "+55" only when the number is not already in full prefixed form and it fits the
            // Brazilian local pattern. For example, "11912345678" becomes "+5511912345678"; any
            // other input comes back unchanged.
            if(ValidatePhonesBR(phone)==false && ValidatePhoneBRWithoutPrefix(phone, "brasil"))
            {
                phone = "+55" + phone;
            }
            return phone;
        }

        /// <summary>
        /// Validate phone Brazil with prefix
        /// </summary>
        public static bool ValidatePhonesBR(string phone)
        {
            // Matches a plus, any two country digits, a two-digit area code, a 9, and then eight
            // digits, which is 14 characters in all.
            return Regex.IsMatch(phone, @"^[+]{1}\d{2}\d{2}9\d{8}$");
        }
        
        public static bool ValidatePhoneBRWithoutPrefix(string phone, string country, string? DDD=null)
        {
            // Gives false only when both country and DDD are null. A null country with a DDD still
            // reaches the generic pattern.
            if(country == null && DDD == null)
            {
                return false;
            }
            // The DDD, when given, is put before the number so that both are matched as one
            // string. A country containing "brasil" in any letter case switches to the 11-digit
            // pattern (two area digits, a 9, then eight digits).
            string regexString = @"^\d{9,10}$";
            string completePhoneNumber = phone;
            if (DDD != null)
            {
                completePhoneNumber = DDD + phone;
            }
            if(country?.ToLower().Contains("brasil") == true)
            {
                regexString = @"^[0-9]{2}9[0-9]{8}$";
            }

            return Regex.IsMatch(completePhoneNumber, regexString);
        }

        /// <summary>
        /// Validate phone without prefix
        /// </summary>
        public static bool ValidatePhoneWithoutPrefix(string phone, string country,string? DDD=null)
        {
            if (country == null && DDD == null)
            {
                return false;
            } 
            // Same flow as ValidatePhoneBRWithoutPrefix, except that the generic pattern here
            // accepts 9 to 12 digits.
            string regexString = @"^\d{9,12}$";
            string completePhoneNumber = phone;
            if (DDD != null)
            {
                completePhoneNumber = DDD + phone;
            }
            if (country?.ToLower().Contains("brasil") == true)
            {
                regexString = @"^[0-9]{2}9[0-9]{8}$";
            }

            return Regex.IsMatch(completePhoneNumber, regexString);
        }

        /// <summary>
        /// Validate using two phones, DDD and phone number
        /// </summary>
        public bool ValidatePhoneWithDDD(string txtNumero, string txtDDD, string lblPhonePrefix)
        {
            // Only checks that the fields are filled in, not their format. A Brazilian prefix
            // label requires both the DDD and the number; any other label requires the number
            // only.
            if (string.IsNullOrEmpty(lblPhonePrefix) ==false && lblPhonePrefix.ToLower().Contains("brasil"))
            {
                return !string.IsNullOrEmpty(txtDDD) && !string.IsNullOrEmpty(txtNumero);
            }
            return !string.IsNullOrEmpty(txtNumero);
        }

        /// <summary>
        /// Validate Document
        /// </summary>
        public static bool ValidateDocument(string type, string docNumber)
        {
            // A type other than "CPF" or "CNPJ", null included, falls back to the CPF check.
            switch (type)
            {
                case "CPF":
                    return ValidateCPF(docNumber);
                case "CNPJ":
                    return ValidateCNPJ(docNumber);
            }
            return ValidateCPF(docNumber);
        }

        /// <summary>
        /// Validate CPF
        /// </summary>

        public static bool ValidateCPF(String cpf)
        {
            int[] mp1 = { 10, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] mp2 = { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };

            cpf = cpf.Trim();
            // Dots, dashes and slashes are stripped first. Any other non-digit left in the string
            // makes the number invalid.
            cpf = cpf.Replace(".", "").Replace("-", "").Replace("/", "");

            // Dots, dashes and slashes have already been removed, so exactly 11 ASCII digits must
            // remain.
            if (cpf.Length != 11 || !cpf.All(char.IsAsciiDigit))
            {
                return false;
            }

            // Builds "00000000000" through "99999999999" and rejects them. A number made of one
            // repeated digit passes the check-digit arithmetic; for example, eleven 1s produce
            // check digits 1 and 1.
            for (int j = 0; j < 10; j++)
            {
                if ((j.ToString()).PadLeft(11, char.Parse(j.ToString())) == cpf)
                {
                    return false;
                }
            }

            string tempCpf = cpf.Substring(0, 9);
            int sum = 0;

            // First check digit: the nine base digits are weighted 10 down to 2 and the sum is
            // taken modulo 11. A remainder below 2 gives 0; otherwise the digit is 11 minus the
            // remainder, so a remainder of 7 gives 4.
            for (int i = 0; i < 9; i++)
            {
                sum += int.Parse(tempCpf[i].ToString()) * mp1[i];
            }

            int digit = sum % 11;
            if (digit < 2)
            {
                digit = 0;
            }
            else
            {
                digit = 11 - digit;
            }
            string firstDigit = digit.ToString();
            tempCpf = tempCpf + firstDigit;

            sum = 0;
            // Second check digit: the same rule applied over the nine base digits plus the first
            // check digit, weighted 11 down to 2.
            for (int i = 0; i < 10; i++)
            {
                sum += int.Parse(tempCpf[i].ToString()) * mp2[i];
            }
            digit = sum % 11;
            if (digit < 2)
            {
                digit = 0;
            }
            else
            {
                digit = 11 - digit;
            }
            firstDigit = firstDigit + digit.ToString();

            // The two computed digits must equal the last two characters; computed "0" and "5"
            // require the CPF to end in "05".
            return cpf.EndsWith(firstDigit);
        }

        /// <summary>
        /// Validate CNPJ
        /// </summary>
        public static bool ValidateCNPJ(String cnpj)
        {
            int[] mp1 = { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] mp2 = { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

            cnpj = cnpj.Trim();
            cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "");

            // After stripping, exactly 14 ASCII digits must remain. Unlike the CPF check, numbers
            // of one repeated digit are not rejected here.
            if (cnpj.Length != 14 || !cnpj.All(char.IsAsciiDigit))
            {
                return false;
            }
            int sum, digit;
            string tempCnpj, firstDigit;
            tempCnpj = cnpj.Substring(0, 12);

            sum = 0;
            // The twelve base digits are weighted 5, 4, 3, 2 and then 9 down to 2, with the same
            // remainder rule as the CPF check.
            for (int i = 0; i < 12; i++)
            {
                sum += int.Parse(tempCnpj[i].ToString()) * mp1[i];
            }
            digit = sum % 11;
            if (digit < 2)
            {
                digit = 0;
            }
            else
            {
                digit = 11 - digit;
            }
            firstDigit = digit.ToString();
            tempCnpj = tempCnpj + firstDigit;
            sum = 0;
            // The second check digit weights the thirteen digits 6 down to 2 and then 9 down to 2.
            for (int i = 0; i < 13; i++)
            {
                sum += int.Parse(tempCnpj[i].ToString()) * mp2[i];
            }
            digit = sum % 11;
            if (digit < 2)
            {
                digit = 0;
            }
            else
            {
                digit = 11 - digit;
            }

            firstDigit = firstDigit + digit.ToString();

            return cnpj.EndsWith(firstDigit);
        }

        /// <summary>
        /// Retrieve FAQ from Whatsapp
        /// </summary>
        public static string RetrieveWhatsappFAQURL(string region)
        {
            // The two named regions map to their own URLs. Any other value, null included, gets
            // SP_WHATSAPP_FAQ.
            switch (region)
            {
                case FinalValues.REGION_TORNERO:
                    {
                        return FinalValues.TORNERO_WHATSAPP_FAQ;
                    }
                case FinalValues.REGION_RIO:
                    {
                        return FinalValues.RIO_WHATSAPP_FAQ;
                    }
                default:
                    {
                        return FinalValues.SP_WHATSAPP_FAQ;
                    }
            }
        }

        /// <summary>
        /// Retrieve FAQ Phone
        /// </summary>
        public static string RetrievePhoneFAQURL(string region)
        {
            // Same mapping as RetrieveWhatsappFAQURL, using the phone FAQ URLs; the default is
            // SP_PHONE_FAQ.
            switch(region)
            {
                case FinalValues.REGION_TORNERO:
                {
                        return FinalValues.TORNERO_PHONE_FAQ;
                }
                case FinalValues.REGION_RIO:
                {
                        return FinalValues.RIO_PHONE_FAQ;
                }
                default:
                {
                        return FinalValues.SP_PHONE_FAQ;
                }
            }
        }
    }
}
