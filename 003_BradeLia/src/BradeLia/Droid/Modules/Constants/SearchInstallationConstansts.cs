/*
 * Document-type values, selector keys, contact keys and two contact addresses used by the
 * installation search.
 */
namespace BradeLia.Droid.Modules.Constants
{
    public class SearchInstallationConstansts
    {
        public const string CPF_TYPE = "CPF";

        public const string CNPJ_TYPE = "CNPJ";

        public const string DOCUMENT_SELECTOR_TYPE = "TYPE";

        public const string DOCUMENT_SELECTOR_VALUE = "VALUE";

        public const string DOCUMENT_SELECTOR_ISVALID = "VALID";

        public const string SEARCH_SUPPLY_USER = "USER";

        public const string USER_DATA_SELECTED = "POSITION";

        public const string USER_DATA_ITEM = "ITEM";

        public const string REGISTERED_USER = "REGISTERED_USER";

        public const string NOT_IDENTIFICATION = "NOT_IDENTIFICATION";

        public const string UPDATE_USER_DATA = "UPDATE_USER_DATA";

        /// <summary>
        /// Already carries the tel: scheme prefix, so it can serve as a dial URI as it stands.
        /// </summary>
        public const string CALL_CENTER_NUMBER = "tel:08000000000";

        public const string WHATSAPP_URL = "https://chat.example/whatsapp";

        /// <summary>
        /// Two distinct email keys share the single EMAIL_VALUE. The phone constants below follow
        /// the same pattern of two keys and one value.
        /// </summary>
        public const string EMAIL_PRIMARY_KEY = "Email";

        public const string EMAIL_SECONDARY_KEY = "EmailSecundario";

        public const string EMAIL_VALUE = "E-mail";

        public const string PHONE_PRIMARY_KEY = "TelefonoPrincipal";

        public const string PHONE_SECONDARY_KEY = "TelefonoSecundario";

        public const string PHONE_VALUE = "Celular";
    }
}
