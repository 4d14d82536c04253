/*
 * Shared string keys and values for passing data between screens, grouped in nested classes. The
 * top-level KEY_ constants name entries. Origin lists values that are all distinct from one
 * another within that class. The remaining nested classes hold keys for individual features plus
 * two int notification identifiers. Since every value is a plain string, constants with equal text
 * are interchangeable to any code that compares them, even across classes.
 */
namespace BradeLia.Droid.Modules.Constants
{
    public class NavigationConstants
    {
        /// <summary>
        /// Same text as FinishProcessConstants.ORIGIN and PaymentConstants.KEY_ORIGIN, so all three
        /// address one entry wherever these strings key the same store.
        /// </summary>
        public const string KEY_ORIGIN = "ORIGIN";
        public const string KEY_CLIENT_ID = "CLIENT_ID";
        public const string KEY_SUPPLY_OBJ = "SUPPLY_OBJ";
        /// <summary>
        /// Same text as SuppliesConstants.SUPPLY_KEY_NUMBER.
        /// </summary>
        public const string KEY_SUPPLY_NUMBER = "SUPPLY_NUMBER";
        public const string KEY_AGREEMENT = "AGREEMENT";

        public const string KEY_EMAIL = "EMAIL";
        public const string KEY_ISREGISTER = "ISREGISTER";

        /// <summary>
        /// Unlike its neighbours this is a static field, not a const. Its value is read at run
        /// time, so it cannot appear in a switch case label or an attribute argument.
        /// </summary>
        public static string ACTIVE_ZONE = "ACTIVE_ZONE";

        /// <summary>
        /// Same text as ProtocolQuery.KEY_PROTOCOL below, so either constant names the same entry.
        /// </summary>
        public const string KEY_PROTOCOL = "PROTOCOL";
        public const string KEY_PDF_URL = "PDF_URL";

        public const string KEY_BARCODE = "BARCODE";

        public const string ADOBE_TRANSACTION = "ADOBE_TRANSACTION";

        public const string KEY_FINGERPRINT = "FINGERPRINT";

        public const string KEY_RESUME = "RESUME";

        /// <summary>
        /// No two values in this class are equal, so a switch over them has no overlapping cases.
        /// Several values do not match their names. For example, FROM_MENU_ENERGY holds
        /// "FROM_TO_ENERGY" and FROM_REGISTER_SEARCH_SUPPLY holds "SEARCH_SUPPLY", so compare
        /// against the constant rather than a typed literal.
        /// </summary>
        public class Origin
        {
            //Public y privado
            public const string DEFAULT = "DEFAULT";
            public const string FROM_PRIVATE_REPORT_NO_LIGHT = "PRIVATE_REPORT_NO_LIGHT";
            public const string FROM_PUBLIC_REPORT_NO_LIGHT = "PUBLIC_REPORT_NO_LIGHT";
            public const string FROM_PUBLIC_TEST = "PUBLIC_TEST";
            public const string FROM_PRIVATE_TEST = "PRIVATE_TEST";
            /// <summary>
            /// Same text as SuppliesConstants.SupplyListMode.FROM_PUBLIC_PAYMENT.
            /// FROM_RECONNECTION, FROM_MY_EVVANIX, FROM_DEBT_DIVISION and FROM_REGISTER likewise
            /// match values in that class.
            /// </summary>
            public const string FROM_PUBLIC_PAYMENT = "PUBLIC_PAYMENT";
            public const string FROM_PRIVATE_PAYMENT = "PRIVATE_PAYMENT";
            public const string FROM_MENU_PAYMENT = "FROM_MENU_PAYMENT";
            public const string FROM_RECONNECTION = "RECONNECTION";

            //Servicios
            public const string FROM_SELECT_SUPPLY = "SELECT_SUPPLY";
            public const string FROM_MY_EVVANIX = "MY_EVVANIX";
            /// <summary>
            /// Differs from SupplyListMode.FROM_MYENEL_PROTOCOL, whose text lacks the _QUERY
            /// suffix, so these two are not interchangeable.
            /// </summary>
            public const string FROM_MY_EVVANIX_PROTOCOL_QUERY = "MY_EVVANIX_PROTOCOL_QUERY";
            public const string FROM_DEBT_DIVISION = "DEBT_DIVISION";

            //Registro
            public const string FROM_REGISTER = "REGISTER";
            public const string FROM_REGISTER_STEP4 = "REGISTER_STEP4";
            public const string FROM_REGISTER_COMPANY = "REGISTER_COMPANY"; 
            public const string FROM_RECOVERYPASSWD_REGISTER = "RECOVERYPASSWD_REGISTER";
            public const string FROM_REGISTER_SEARCH_SUPPLY = "SEARCH_SUPPLY";

            //Historico
            public const string FROM_HISTORICAL_INVOICE = "HISTORICAL_INVOICE";
            public const string FROM_HISTORICAL_PAYMENT = "FROM_HISTORICAL_PAYMENT";
            public const string FROM_SUMMARY_TO_HISTORICAL_INVOICE = "FROM_SUMMARY_TO_HISTORICAL_INVOICE";
            public const string FROM_SUMMARY_TO_CONSUMPTION_HISTORY = "FROM_SUMMARY_TO_CONSUMPTION_HISTORY";

            //home
            public const string FROM_MENU_ENERGY = "FROM_TO_ENERGY";
            public const string FROM_REGISTER_STEP1 = "FROM_REGISTER_STEP1";
            public const string FROM_MENU_MORE_SERVICE = "FROM_MENU_MORE_SERVICE";
            public const string FROM_MENU_MY_EVVANIX = "FROM_MENU_MY_EVVANIX";

            //REPORTE DE MALA PRACTICA
            public const string FROM_PRIVATE_REPORT_BAD_PRATICE = "PRIVATE_REPORT_BAD_PRATICE";
            public const string FROM_PUBLIC_REPORT_BAD_PRATICE = "PUBLIC_REPORT_BAD_PRATICE";
            public const string FROM_PUBLIC_REPORT_BAD_PRATICE_INFO = "PUBLIC_REPORT_BAD_PRATICE_INFO";


            //titularidad
            public const string FROM_PRIVATE_TITULARITY_CHANGE = "PRIVATE_TITULARITY_CHANGE";
            public const string FROM_PUBLIC_TITULARITY_CHANGE = "PUBLIC_TITULARITY_CHANGE";

            //Debito automatico
            public const string FROM_PRIVATE_AUTOMATIC_DEBIT_REGISTRATION = "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION";
            public const string FROM_PRIVATE_AUTOMATIC_DEBIT_REGISTRATION_INFO = "PRIVATE_AUTOMATIC_DEBIT_REGISTRATIONI_INFO";
            public const string FROM_PRIVATE_AUTOMATIC_DEBIT_REGISTRATION_HELP = "PRIVATE_AUTOMATIC_DEBIT_REGISTRATIONI_HELP";



            //Pantallas con boton de atencion y pago
            public const string KEY_LOCAL_ATENDIMENTO = "ATENDIMENTO";
            public const string KEY_LOCAL_PAGAMENTO = "PAGAMENTO";
            public const string FROM_PUBLIC_PAYMENT_LOCATION = "PUBLIC_PAYMENT_LOCATION";
            public const string FROM_PRIVATE_PAYMENT_LOCATION = "PRIVATE_PAYMENT_LOCATION";

            public const string FROM_PRIVATE_DEADLINE_LACK_LIGHT_QUERY = "PRIVATE_DEADLINE_LACK_LIGHT_QUERY";

            //Canales de atencion
            public const string FROM_PRIVATE_SERVICE_CHANNELS = "PRIVATE_SERVICE_CHANNELS";

            public const string FROM_PRIVATE_SUMMARY = "FROM_PRIVATE_SUMMARY";

            public const string FROM_PRIVATE_HOME = "FROM_PRIVATE_HOME";

            //UserName
            public const string FROM_CHANGE_USERNAME = "FROM_CHANGE_USERNAME";
            public const string FROM_RESUME = "FROM_RESUME";
        }

        public class ReportNoLight
        {
            public const string KEY_NAME = "NAME";
            public const string KEY_LASTNAME = "LASTNAME";
            public const string KEY_PHONE = "PHONE";
        }

        public class Notification
        {
            public const string CHANNEL_ID = "CHANNEL_ID";
            public const string CHANNEL_NAME = "CHANNEL_NAME";
            public const string CHANNEL_DESCRIPTION = "CHANNEL_DESCRIPTION";
            /// <summary>
            /// These are ints, not strings. If every notification is posted with NOTIFICATION_ID,
            /// Android's notification manager replaces the earlier one with the later.
            /// </summary>
            public const int NOTIFICATION_ID = 100;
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
            /// Names and texts diverge here: MIN_INPUT_VALUE holds "MIN_INPUT" and MAX_INPUT_VALUE
            /// holds "MAX_INPUT".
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
            public const string KEY_PROTOCOL = "PROTOCOL";
        }

        public class Payment
        {
            public const string INVOICES_LIST = "INVOICES_LIST";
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

        /// <summary>
        /// ACTIVE_ZONE above holds different text from both of these values.
        /// </summary>
        public class ZONE
        { 
            public const string PUBLIC_ZONE = "PUBLIC_ZONE";
            public const string PRIVATE_ZONE = "PRIVATE_ZONE";
        }
    }
}
