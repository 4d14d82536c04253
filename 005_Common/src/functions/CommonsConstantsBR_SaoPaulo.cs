/*
 * Holds the values another Brazilian region uses: identity codes, result codes, reconnection fee
 * amounts with their currency symbol, error screen texts and web links. Callers read them through
 * the class name only. BR_SAO_PAULO_CODE and BR_SAO_PAULO_ORIGIN_SYSTEM hold the same values as
 * CODE and ORIGIN_SYSTEM in CommonsConstantsBR_TORNERO.
 */
namespace Common.functions
{
    public class CommonsConstantsBR_SaoPaulo
    {
        public const string BR_SAO_PAULO_COUNTRY = "BR";
        public const string BR_SAO_PAULO_LANGUAGE = "PT";
        public const string BR_SAO_PAULO_ORIGIN_SYSTEM = "COE";
        public const string BR_SAO_PAULO_COUNTRY_CODE_ERROR = "BR_RIO";
        public const string BR_SAO_PAULO_CULTURE_INFO = "pt-BR";
        public const string BR_SAO_PAULO_CODE = "2003";
        public const string BR_SAO_PAULO_CODE_RDD = "3";
        public const string TEXT_LABEL_CLIENT_NUMBER = "Nº Cliente ";


        public const int SUCCESS = 0;
        public const int ERROR = -999;
        public const int NOT_SUPPLY = -5;
        public const int WITHOUT_CONNECTION = -1;
        public const int INVALID_DATA = 400;

        public const string TIPE_CONSUMPTION = "0";
        public const string TIPE_METER = "0";
        public const string TIPE_GRAPHIC = "YEAR";

        public const string RECONNNECTION_SYMBOL = "R$";

        public const string CNPJ_PASSWORD_RECOVERY_URL = "https://www.energy-distributor.example/pt-zendetor/servico/reestablecer-contrasena.html";
        public const string CNPJ_REGISTER_URL = "https://www.energy-distributor.example/pt-zendetor/servico/cadastre-se.html";

        /// <summary>
        /// The rates are strings that use a dot as the decimal separator. Parsing them under the
        /// pt-BR culture from BR_SAO_PAULO_CULTURE_INFO reads the dot as a group separator and
        /// turns "8.31" into 831, so parse them with the invariant culture.
        /// </summary>
        public struct ReconnectionRate
        {
            public const string NORMAL = "8.31";
            public const string URBAN = "11.44";
            public const string RURAL = "34.36";
        }

        /// <summary>
        /// Mixed case "Paga" differs from the "PAGA" used in the Rio class, so ordinal comparisons
        /// do not match across regions.
        /// </summary>
        public static string STATUS_PAID = "Paga";

        public static string ERROR_GENERAL_TITLE = "Sentimos muito!";
        public static string ERROR_GENERAL_SUBTITLE = "No momento, a função não está disponível. Por favor, tente novamente mais tarde.";
        public static string ERROR_GENERAL_BUTTON_TEXT = "Tentar novamente";

        public static string ERROR_NO_CONNECTION_TITLE = "Sem conexão!";
        public static string ERROR_NO_CONNECTION_SUBTITLE = "Parece que você está sem internet! Por favor verifique sua conexão e tente novamente.";
        public static string ERROR_NO_CONNECTION_BUTTON_TEXT = "Tentar novamente";

        public static string IOS_OK_BUTTON = "Aceitar";
    }
}
