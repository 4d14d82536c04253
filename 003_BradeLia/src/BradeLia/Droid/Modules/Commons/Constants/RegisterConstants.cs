/*
 * Shared registration constants: document-type codes, the text "ya existe" marking an existing
 * user, a request code of 100, and keys for extras carrying agreement, email, document number,
 * password and a unique id.
 */
namespace BradeLia.Droid.Modules.Commons.Constants
{
    public class RegisterConstants
    {
        public const string CPF_VALUE = "CPF";
        public const string CPNJ_VALUE = "CNPJ";
        public const string DNI_VALUE = "DNI";
        public const string CE_VALUE = "CE";
        public const string PAS_VALUE = "PAS";
        public const string CC_VALUE = "CC";
        public const string NIT_VALUE = "NIT";
        public const string NUIP_VALUE = "NUIP";
        public const string USER_EXIST = "ya existe";

        public const int REQUEST_CODE = 100;

        public const string EXTRA_AGREE = "AGREE";
        public const string EXTRA_EMAIL = "EMAIL";
        public const string EXTRA_DOCUMENT_NUMBER = "DOCUMENT_NUMBER";
        public const string EXTRA_PASSWORD = "PASSWORD";
        public const string UNIQUE_ID = "UNIQUE_ID";
    }
}
