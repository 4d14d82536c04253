/*
 * Names the string keys and values that screens exchange when navigating, grouped in nested
 * classes by feature: Origin holds the largest set of values, ZONE names the public and private
 * areas, and the rest cover notifications, debt division, payments and registration. Every member
 * is const except ACTIVE_ZONE and SUB-class ints aside, so the values are copied into every
 * compiled caller, and changing one needs those callers rebuilt.
 */
namespace JallaRix.Droid.Modules.Constants
{
    public class NavigationConstants
    {
        /// <summary>
        /// Declared static rather than const, so it is one shared, reassignable field read at run
        /// time instead of a value compiled into callers.
        /// </summary>
        public static string ACTIVE_ZONE = "ACTIVE_ZONE";

        public const string KEY_ORIGIN = "ORIGIN";
        public const string KEY_CLIENT_ID = "CLIENT_ID";
        public const string KEY_SUPPLY_OBJ = "SUPPLY_OBJ";
        /// <summary>
        /// Same text as SuppliesConstants.SUPPLY_KEY_NUMBER, so either constant names the same key.
        /// </summary>
        public const string KEY_SUPPLY_NUMBER = "SUPPLY_NUMBER";
        public const string KEY_AGREEMENT = "AGREEMENT";
        public const string KEY_EMAIL = "EMAIL";
        public const string KEY_ISREGISTER = "ISREGISTER";
        public const string KEY_PROTOCOL = "PROTOCOL";
        public const string KEY_PDF_URL = "PDF_URL";
        public const string KEY_BARCODE = "BARCODE";
        public const string ADOBE_TRANSACTION = "ADOBE_TRANSACTION";
        public const string KEY_FINGERPRINT = "FINGERPRINT";
        public const string KEY_RESUME = "RESUME";


        /// <summary>
        /// Values don't always mirror names: FROM_MENU_ENERGY holds "FROM_TO_ENERGY", and some
        /// values keep the FROM_ prefix while others drop it. Compare against these constants,
        /// never against retyped text.
        /// </summary>
        public class Origin
        {
            public const string DEFAULT = "DEFAULT";
            public const string FROM_PRIVATE_REPORT_NO_LIGHT = "PRIVATE_REPORT_NO_LIGHT";
            public const string FROM_PUBLIC_REPORT_NO_LIGHT = "PUBLIC_REPORT_NO_LIGHT";
            public const string FROM_PUBLIC_TEST = "PUBLIC_TEST";
            public const string FROM_PRIVATE_TEST = "PRIVATE_TEST";
            /// <summary>
            /// Same text as SupplyListMode.FROM_PUBLIC_PAYMENT. RECONNECTION, DEBT_DIVISION,
            /// REGISTER and MY_EVVANIX also appear in both sets, so a value alone doesn't reveal
            /// which set produced it.
            /// </summary>
            public const string FROM_PUBLIC_PAYMENT = "PUBLIC_PAYMENT";
            public const string FROM_PRIVATE_PAYMENT = "PRIVATE_PAYMENT";
            public const string FROM_RECONNECTION = "RECONNECTION";
            public const string FROM_SELECT_SUPPLY = "SELECT_SUPPLY";
            public const string FROM_MY_EVVANIX = "MY_EVVANIX";
            public const string FROM_MY_EVVANIX_PROTOCOL_QUERY = "MY_EVVANIX_PROTOCOL_QUERY";
            public const string FROM_RECOVERYPASSWD_REGISTER = "RECOVERYPASSWD_REGISTER";
            public const string FROM_DEBT_DIVISION = "DEBT_DIVISION";
            public const string FROM_REGISTER = "REGISTER";
            public const string FROM_REGISTER_COMPANY = "REGISTER_COMPANY";
            public const string FROM_REGISTER_SEARCH_SUPPLY = "SEARCH_SUPPLY";
            public const string FROM_HISTORICAL_INVOICE = "HISTORICAL_INVOICE";
            public const string FROM_SUMMARY_TO_HISTORICAL_INVOICE = "FROM_SUMMARY_TO_HISTORICAL_INVOICE";
            public const string FROM_SUMMARY_TO_CONSUMPTION_HISTORY = "FROM_SUMMARY_TO_CONSUMPTION_HISTORY";
            public const string FROM_MENU_ENERGY = "FROM_TO_ENERGY";
            public const string FROM_MENU_MORE_SERVICE = "FROM_MENU_MORE_SERVICE";
            public const string FROM_MENU_MY_EVVANIX = "FROM_MENU_MY_EVVANIX";
            public const string FROM_PRIVATE_REPORT_BAD_PRATICE = "PRIVATE_REPORT_BAD_PRATICE";
            public const string FROM_PUBLIC_REPORT_BAD_PRATICE = "PUBLIC_REPORT_BAD_PRATICE";
            public const string FROM_PUBLIC_REPORT_BAD_PRATICE_INFO = "PUBLIC_REPORT_BAD_PRATICE_INFO";
            public const string FROM_PRIVATE_TITULARITY_CHANGE = "PRIVATE_TITULARITY_CHANGE";
            public const string FROM_PUBLIC_TITULARITY_CHANGE = "PUBLIC_TITULARITY_CHANGE";
            public const string FROM_PRIVATE_AUTOMATIC_DEBIT_REGISTRATION = "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION";
            public const string FROM_PRIVATE_AUTOMATIC_DEBIT_REGISTRATION_INFO = "PRIVATE_AUTOMATIC_DEBIT_REGISTRATIONI_INFO";
            public const string FROM_PRIVATE_AUTOMATIC_DEBIT_REGISTRATION_HELP = "PRIVATE_AUTOMATIC_DEBIT_REGISTRATIONI_HELP";
            /// <summary>
            /// Two KEY_-prefixed entries sit in Origin next to the FROM_ values, and they hold
            /// single words.
            /// </summary>
            public const string KEY_LOCAL_ATENDIMENTO = "ATENDIMENTO";
            public const string KEY_LOCAL_PAGAMENTO = "PAGAMENTO";
            public const string FROM_MENU_PAYMENT = "FROM_MENU_PAYMENT";
            public const string FROM_PUBLIC_PAYMENT_LOCATION = "PUBLIC_PAYMENT_LOCATION";
            public const string FROM_PRIVATE_PAYMENT_LOCATION = "PRIVATE_PAYMENT_LOCATION";
            public const string FROM_HISTORICAL_PAYMENT = "FROM_HISTORICAL_PAYMENT";
            public const string FROM_PRIVATE_DEADLINE_LACK_LIGHT_QUERY = "PRIVATE_DEADLINE_LACK_LIGHT_QUERY";
            public const string FROM_PRIVATE_SERVICE_CHANNELS = "PRIVATE_SERVICE_CHANNELS";
            public const string FROM_PRIVATE_SUMMARY = "FROM_PRIVATE_SUMMARY";
            public const string FROM_PRIVATE_HOME = "FROM_PRIVATE_HOME";
            public const string FROM_CHANGE_USERNAME = "FROM_CHANGE_USERNAME";
            public const string FROM_RESUME = "FROM_RESUME";
        }

        public class ZONE
        {
            public const string PUBLIC_ZONE = "PUBLIC_ZONE";
            public const string PRIVATE_ZONE = "PRIVATE_ZONE";
        }

        public class ReportNoLight
        {
            public const string KEY_NAME = "NAME";
            public const string KEY_LASTNAME = "LASTNAME";
            public const string KEY_PHONE = "PHONE";
        }

        /// <summary>
        /// Mixes string keys with two int ids; the ids are plain values, not keys.
        /// </summary>
        public class Notification
        {
            public const string CHANNEL_ID = "CHANNEL_ID";
            public const string CHANNEL_NAME = "CHANNEL_NAME";
            public const string CHANNEL_DESCRIPTION = "CHANNEL_DESCRIPTION";
            /// <summary>
            /// A fixed int. On Android, a notification posted again with the same id replaces the
            /// one shown instead of adding another.
            /// </summary>
            public const int NOTIFICATION_ID = 100;
            /// <summary>
            /// Used as a PendingIntent request code, a fixed 0 makes otherwise matching intents
            /// resolve to the same PendingIntent.
            /// </summary>
            public const int pendingIntentId = 0;
            public const string KEY_TITLE = "TITLE";
            public const string KEY_MESSAGE = "MESSAGE";
            public const string NOTIFICATION_JSON_OBJECT = "NOTIFICATION_JSON_OBJECT";
        }

        public class DebtDivision
        {
            public const string TOTAL_AMOUNT_TO_PAY = "TOTAL_AMOUNT_TO_PAY";
            public const string TOTAL_NEGOTIABLE = "TOTAL_NEGOTIABLE";
            public const string TOTAL_DEBT = "TOTAL_DEBT";
            public const string QUOTES = "QUOTES";
            public const string QUOTES_AMOUNT = "QUOTES_AMOUNT";
            public const string MIN_QUOTES = "MIN_QUOTES";
            public const string MAX_QUOTES = "MAX_QUOTES";
            public const string INPUT_VALUE = "INPUT_VALUE";
            /// <summary>
            /// MIN_INPUT_VALUE and MAX_INPUT_VALUE hold "MIN_INPUT" and "MAX_INPUT", which are
            /// shorter than their names; every other DebtDivision value equals its name.
            /// </summary>
            public const string MIN_INPUT_VALUE = "MIN_INPUT";
            public const string MAX_INPUT_VALUE = "MAX_INPUT";
            public const string PAYMENT_WAY = "PAYMENT_WAY";
            public const string EXPIRATION_DATE = "EXPIRATION_DATE";
            public const string EXPIRATION_DAY = "EXPIRATION_DAY";
            public const string TOTAL_QUOTES_AMOUNT = "TOTAL_QUOTES_AMOUNT";
            public const string PARCEL_RESPONSE = "PARCEL_RESPONSE";
            public const string PARCEL_INVOICE = "PARCEL_INVOICE";
        }
        public class ProtocolQuery
        {
            /// <summary>
            /// Same text as the outer KEY_PROTOCOL, so both name one key.
            /// </summary>
            public const string KEY_PROTOCOL = "PROTOCOL";
        }
        public class Payment
        {
            public const string INVOICES_LIST = "INVOICES_LIST";
            /// <summary>
            /// SYSTEM_SAP and SYSTEM_SYN hold three-letter codes, unlike SYSTEM and INVOICES_LIST,
            /// whose values equal their names.
            /// </summary>
            public const string SYSTEM = "SYSTEM";
            public const string SYSTEM_SAP = "SAP";
            public const string SYSTEM_SYN = "SYN";
        }

        public class HistoricalInvoice
        {
            public const string HISTORICAL_INVOICE_ITEM = "HISTORICAL_INVOICE_ITEM";
        }

        public class Register
        {
            public const string KEY_HAS_DATA = "HAS_DATA";
        }
    }
}
