/*
 * Payment string constants. The top level holds key names, public and private values, and a base
 * link. Configure holds status, channel, protocol-type and format values. Status holds static
 * invoice status texts, and Store holds a store link prefix and app package names.
 */
namespace BradeLia.Droid.Modules.Constants
{
    public class PaymentConstants
    {
        public const string KEY_ORIGIN = "ORIGIN";
        public const string KEY_ORIGIN_NAV = "KEY_ORIGIN_NAV";
        public const string KEY_CODE = "CODE";
        public const string KEY_AMOUNT = "AMOUNT";
        public const string KEY_REFERENCE_DATE = "REFERENCE";
        public const string KEY_EXPIRE_DATE = "EXPIRE";
        public const string KEY_PAYMENT_DATE = "PAYMENT";
        public const string KEY_ITEM = "ITEM";
        public const string KEY_PAYMENT_TYPE = "PAYMENT_TYPE";

        public const string PUBLIC_PAYMENT = "PUBLIC";
        public const string PRIVATE_PAYMENT = "PRIVATE";
        public const string KEY_CLIENT_ID = "CLIENT_ID";

        /// <summary>
        /// The link ends with an empty token parameter, so the token must be appended to it.
        /// </summary>
        public const string PAYMENT_PUBLIC_PDF_URL = "http://invoices.example/PdfOnline/Servicos/SegundaViaFaturaSimplificada/SegundaViaFaturaSimplificada?token=";

        public class Configure
        {
            /// <summary>
            /// Lowercase, while Status.STATUS_PENDING holds uppercase text. An ordinal comparison
            /// treats the two as different.
            /// </summary>
            public const string OPEN_DEBTS_STATUS = "aberto";

            //canal
            public const string CHANNEL2 = "CAN002";

            //tipo protocolo
            public const string PROTOCOL_TYPE1 = "1";
            public const string PROTOCOL_TYPE2 = "2";
            public const string PROTOCOL_TYPE3 = "3";
            public const string PROTOCOL_TYPE4 = "4";

            public const string TYPE_BARCODE = "BAR";
            public const string TYPE_PDF = "PDF";
        }

        /// <summary>
        /// Two texts, STATUS_PAID and STATUS_PAID_ALT, both stand for paid, so a check must accept
        /// either. These fields are static rather than const.
        /// </summary>
        public class Status
        {
            public Status()
            {
            }
            public static string STATUS_PAID = "PAGA";
            public static string STATUS_PAID_ALT = "PAGO";
            public static string STATUS_PENDING = "ABERTO";
            public static string STATUS_CANCELLED = "CANCELADA";
        }
        public class Store
        {
            /// <summary>
            /// Ends with an empty id parameter; appending one of the package names below forms a
            /// store link.
            /// </summary>
            public const string  PLAY_STORE_URL = "market://details?id=";
            public const string PLAY_STORE_SANTANDER_CPF_PACKAGE = "com.santander.app";
            public const string PLAY_STORE_SANTANDER_CNPJ_PACKAGE = "com.santandermovelempresarial.app";
            public const string PLAY_STORE_ITAU_GRAL = "com.itau";
            public const string PLAY_STORE_ITAU_CNPJ = "com.itau.empresas";
            public const string PLAY_STORE_ITAU_PERSONALITE = "com.itau.pers";
        }

    }
}
