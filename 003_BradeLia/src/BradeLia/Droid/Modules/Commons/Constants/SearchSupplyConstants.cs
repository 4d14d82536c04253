/*
 * String keys for the supply-search screens. There are two document-type codes equal to the texts
 * DocumentSelector puts in its dropdown, and keys for a document's type, value and validity. The
 * rest cover user fields, a chosen position or item, status markers and a supply number.
 */
namespace BradeLia.Droid.Modules.Commons.Constants
{
    public class SearchSupplyConstants
    {
        public const string CPF_TYPE = "CPF";
        public const string CNPJ_TYPE = "CNPJ";

        public const string DOCUMENT_SELECTOR_TYPE = "TYPE";
        public const string DOCUMENT_SELECTOR_VALUE = "VALUE";
        public const string DOCUMENT_SELECTOR_ISVALID = "VALID";
        public const string SEARCH_SUPPLY_USER = "USER";
        public const string SEARCH_SUPPLY_SURNAME = "SURNAME";
        public const string SEARCH_SUPPLY_EMAIL = "EMAIL";
        public const string SEARCH_SUPPLY_PHONE = "PHONE";
        public const string USER_DATA_SELECTED = "POSITION";
        public const string USER_DATA_ITEM = "ITEM";
        public const string REGISTERED_USER = "REGISTERED_USER";
        public const string NOT_IDENTIFICATION = "NOT_IDENTIFICATION";
        public const string UPDATE_USER_DATA = "UPDATE_USER_DATA";
        public const string SUPPLYNUMBER_VALUE = "SUPPLYNUM";
    }
}
