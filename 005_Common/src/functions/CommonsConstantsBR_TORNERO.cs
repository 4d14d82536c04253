/*
 * Holds the values one more Brazilian region uses. Its identity fields have no region prefix, and
 * its CODE and ORIGIN_SYSTEM repeat the São Paulo class's values. Alongside these it keeps integer
 * result codes, reconnection fees split by supply phase and urgency, Portuguese texts for errors,
 * password recovery, one-time codes and registration, billing document type codes, and region
 * links. Const members are compiled into callers, while the static strings are writable fields
 * shared by the whole process. Many texts are identical to those in the Rio class but are separate
 * fields, so editing one region's copy leaves the others unchanged.
 */
namespace Common.functions {
    public class CommonsConstantsBR_TORNERO
    {
		/// <summary>
		/// The names carry no prefix, so code that imports more than one region class must qualify
		/// them, for example CommonsConstantsBR_TORNERO.CODE.
		/// </summary>
		public const string COUNTRY = "BR";
        public const string LANGUAGE = "PR";
        public const string ORIGIN_SYSTEM = "COE";
        public const string COUNTRY_CODE_ERROR = "BR_TORNERO";
        public const string CULTURE_INFO = "pt-BR";
        public const string CODE = "2003";
        public const string CODE_RDD = "3";
        /// <summary>
        /// Ends in a space so a number can be appended directly. The wording "Nº de Cliente "
        /// differs from the other regions' "Nº Cliente ".
        /// </summary>
        public const string TEXT_LABEL_CLIENT_NUMBER = "Nº de Cliente ";

        /// <summary>
        /// Six distinct codes, with zero for SUCCESS. GET_BOLETA_SUCCESS is also 0, so only one of
        /// the two can serve as a case label in the same switch.
        /// </summary>
        public const int SUCCESS = 0;
        public const int ERROR = -999;
        public const int NOT_SUPPLY = -5;
        public const int WITHOUT_CONNECTION = -1;
        public const int INVALID_DATA = 400;
        public const int UNREGISTERED_USER = 600;

        public const string TIPE_CONSUMPTION = "0";
        public const string TIPE_METER = "0";
        public const string TIPE_GRAPHIC = "YEAR";

        public const string RECONNNECTION_SYMBOL = "R$";

        public const string CNPJ_PASSWORD_RECOVERY_URL = "https://www.energy-distributor.example/pt-tornero/servico/Esqueci-a-senha.html?agios=true";
        public const string CNPJ_REGISTER_URL = "https://www.energy-distributor.example/pt-tornero/servico/cadastre-se.html?agios=true";

        /// <summary>
        /// A struct used only as a namespace for constants, with no instance fields. Values are
        /// read as CommonsConstantsBR_TORNERO.ReconnectionRate.URBAN and shown next to
        /// RECONNNECTION_SYMBOL.
        /// </summary>
        public struct ReconnectionRate
        {
            /// <summary>
            /// The first three rates match the São Paulo and ZENDETOR classes exactly, but they are
            /// separate constants, so each must be updated on its own.
            /// </summary>
            public const string NORMAL = "8.31";
            public const string URBAN = "11.44";
            public const string RURAL = "34.36";

            /// <summary>
            /// Normal and urgent rates rise with the number of phases. For example, a triphasic
            /// reconnection is "42.12" normally and "122.06" when urgent. Every rate is a
            /// dot-decimal string that needs invariant-culture parsing, because pt-BR reads the dot
            /// as a group separator.
            /// </summary>
            public const string NORMAL_MONOPHASIC = "10.18";
            public const string NORMAL_BIPHASIC = "14.03";
            public const string NORMAL_TRIPHASIC = "42.12";

            public const string URGENT_MONOPHASIC = "48.80";
            public const string URGENT_BIPHASIC = "73.22";
            public const string URGENT_TRIPHASIC = "122.06";
        }

        public static string STATUS_PAID = "Paga";

        public static string ERROR_GENERAL_TITLE = "Sentimos muito!";
        /// <summary>
        /// The general error subtitle here equals MESSAGE_DIALOG_SYSTEMERROR, unlike the Rio and
        /// São Paulo classes, which use a different sentence.
        /// </summary>
        public static string ERROR_GENERAL_SUBTITLE = "O aplicativo está indisponível no momento.";
        public static string ERROR_GENERAL_BUTTON_TEXT = "Tentar novamente";

        public static string ERROR_NO_CONNECTION_TITLE = "Sem conexão!";
        public static string ERROR_NO_CONNECTION_SUBTITLE = "Parece que você está sem internet! Por favor verifique sua conexão e tente novamente.";
        public static string ERROR_NO_CONNECTION_BUTTON_TEXT = "Tentar novamente";

        public static string IOS_OK_BUTTON = "Aceitar";
        public const string MESSAGE_GLOBAL_RESEND_OTP = "Reenviamos o código de segurança para você.";
        public const string MESSAGE_RECOVERPASS_INVALIDUSER = "No encontramos tus datos,\n¿ya te registraste en la aplicación?";
        public const string MESSAGE_RECOVERPASS_INVALIDCODE = "Você deve inserir um código válido.";
        /// <summary>
        /// MINCHARACTERS and BETWEEN_CHARACTERS are identical, as are INVALIDPASSWORD and
        /// INVALID_OLD_PASS, so the text alone cannot identify which rule failed.
        /// </summary>
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_MINCHARACTERS = "Sua senha deve ter pelo menos 8 caracteres.";
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_BETWEEN_CHARACTERS = "Sua senha deve ter pelo menos 8 caracteres.";
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_NUMBER = "Sua senha deve ter pelo menos um número.";
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_CHARACTERS = "Sua senha deve ter pelo menos uma letra.";
        public const string MESSAGE_RECOVERPASS_INVALIDREENTERPASS = "Você deve inserir a mesma senha.";
        public const string MESSAGE_RECOVERPASS_INVALIDREENTERNEWPASS = "Senhas são iguais";
        public const string MESSAGE_RECOVERPASS_INVALIDPASSWORD = "Senha atual incorreta";
        public const string MESSAGE_RECOVERPASS_NULL_PASSWORD = "Este campo não pode estar vazio";
        public const string MESSAGE_RECOVERPASS_UPPERCASE = "Sua senha deve ter pelo menos uma letra maiúscula.";
        public const string MESSAGE_RECOVERPASS_LOWERCASE = "Sua senha deve ter pelo menos uma letra minúscula.";
        public const string MESSAGE_RECOVERPASS_SPECIALCHAR = "Sua senha deve ter pelo menos um caractere especial.";
        public const string MESSAGE_RECOVER_PASS_INVALID_OLD_PASS = "Senha atual incorreta";
        public const string MESSAGE_SPECIALCHAR_RULE = "A senha não está de acordo com a regra";

        public static string MESSAGE_DIALOG_SYSTEMERROR = "O aplicativo está indisponível no momento.";
        public static string MESSAGE_DIALOG_WITHOUTCONNECTION = "Parece que você está sem internet! Por favor verifique sua conexão e tente novamente.";
        public static string MESSAGE_DIALOG_IDCARD_CONFLICT = "O formato inserido não está correto.";
        public static string MESSAGE_DIALOG_IDCARD_ALREADY_EXISTS = "Você já tem um documento de identidade associado para este país.";
        public static string MESSAGE_DIALOG_INVALIDDATA = "Os dados não estão corretos. Verifique e tente novamente.";
        public static string MESSAGE_DIALOG_INVALID_OTP = "O código inserido não está correto, tente novamente.";
        public static string MESSAGE_DIALOG_OTP_SERVER_FAIL = "O serviço de envio de código de segurança não está disponível no momento, tente novamente mais tarde";
        public static string MESSAGE_DIALOG_EXPIRED_OTP = "O código de segurança expirou, solicite um novo.";
        public static string MESSAGE_DIALOG_DELETE_PROFILE_ERROR = "Hubo un problema al intentar eliminar tu perfil. Inténtalo de nuevo.";
        public static string MESSAGE_RECOVER_PASS_WRONG_USERNAME = "O e-mail ou telefone não está correto.";
        public static string MESSAGE_CHECKIN_INVALIDEMAIL = "O e-mail não está correto.";
		public const string MESSAGE_DIALOG_SALESFORCE_ERROR = "Ocorreu um problema ao criar seu Registro Único Evvanix. Entre em contato com algum de nossos canais de atendimento e fale com um atendente.";
		public static string MESSAGE_DIALOG_EXISTING_FIELDS = "Os dados não estão corretos. Verifique e tente novamente.";
        public static string MESSAGE_DIALOG_USER_EXISTING_FIELDS = "Já existe uma conta com os dados inseridos, revise e tente novamente";
        public static string MESSAGE_DIALOG_USER_EXISTING_FIELDS_REGISTER = "Já existe um cadastro para o documento informado.\u200B\n\u200B\nPara verificar o usuário já cadastrado, clique aqui\u200B";
        public static string MESSAGE_DIALOG_USER_EXISTING_FIELDS_REGISTER_CLICK = "clique aqui\u200B";
		/// <summary>
		/// Person and company registration errors each have their own text. The _RIO variant below
		/// is a separate copy of the Rio class's message and uses \r\n line breaks where the fields
		/// above use \n.
		/// </summary>
		public const string MESSAGE_DIALOG_USER_REGISTER_ERROR = "CPF ou número do cliente não identificado. Inclua o número de cliente e CPF do titular da conta.";
		public const string MESSAGE_DIALOG_COMPANY_REGISTER_ERROR = "CNPJ ou número do cliente não identificados, por favor, incluir CNPJ do titular da conta e número do cliente correspondente para criação do cadastro.";
        public const string MESSAGE_DIALOG_USER_REGISTER_ERROR_RIO = "CPF não identificado na nossa base de clientes. Verifique o número digitado. \u200B\r\n\r\n\u200BCaso seja um novo cliente, veja aqui como solicitar os serviços de ligação nova ou troca de titularidade.\u200B";


        /// <summary>
        /// These type codes are strings with a leading zero, so they compare equal only to "03" and
        /// "29", not to "3".
        /// </summary>
        public const string GET_BOLETA_ONE_TYPE = "03";
        public const string GET_BOLETA_GROUP_TYPE = "29";
        public const int GET_BOLETA_SUCCESS = 0;

        /// <summary>
        /// The links carry a pt-tornero path segment, while the CNPJ links above also add the
        /// ?agios=true query.
        /// </summary>
        public const string URL_NEW_CONTACT = "https://www.energy-distributor.example/pt-tornero/Para_Voce/ligacao-nova.html";
        public const string URL_CHANGE_OWNER = "https://www.energy-distributor.example/pt-tornero/servico/troca-de-titularidade.html";

        public const string REGISTER_EMAIL_IN_USE = "Já existe o e-mail cadastrado, favor preencher com um novo.";
        public const string REGISTER_PHONE_IN_USE = "Já existe o telefone cadastrado, favor preencher com um novo.";
        public const string REGISTER_EMAIL_PHONE_IN_USE = "Já existe o e-mail e telefone cadastrados, favor preencher com um novo.";
    }
}
