/*
 * Holds the values one Brazilian region uses: identity codes and culture name, integer result
 * codes, Portuguese texts for errors, password recovery, one-time codes and registration, billing
 * document type codes, and web links. There are no methods or instances, so callers read every
 * member through the class name. Members declared const are copied into calling code when it
 * compiles, so changing one means rebuilding its callers. The static string fields are ordinary
 * writable fields read at run time, so an assignment anywhere changes them for the whole process.
 * Several members hold the same value as another, which matters when they are compared or used as
 * case labels.
 */
namespace Common.functions {
    public class CommonsConstantsBR_RIO
    {
        public const string BR_RIO_COUNTRY = "BR";
        public const string BR_RIO_LANGUAGE = "PR";
        public const string BR_RIO_ORIGIN_SYSTEM = "AMP";
        public const string BR_RIO_COUNTRY_CODE_ERROR = "BR_RIO";
        public const string BR_RIO_CULTURE_INFO = "pt-BR";
        public const string BR_RIO_CODE = "2005";
        public const string BR_RIO_CODE_RDD = "3";
        /// <summary>
        /// Ends in a space so a number can be appended directly, for example "Nº Cliente " plus
        /// "123" gives "Nº Cliente 123".
        /// </summary>
        public const string TEXT_LABEL_CLIENT_NUMBER = "Nº Cliente ";

        /// <summary>
        /// SUCCESS is zero and the other five codes are all different from each other.
        /// GET_BOLETA_SUCCESS further down is also 0, so one switch cannot use both as case labels,
        /// because the compiler rejects duplicate case values.
        /// </summary>
        public const int SUCCESS = 0;
        public const int ERROR = -999;
        public const int NOT_SUPPLY = -5;
        public const int WITHOUT_CONNECTION = -1;
        public const int INVALID_DATA = 400;
        public const int UNREGISTERED_USER = 600;

        /// <summary>
        /// TIPE_CONSUMPTION and TIPE_METER are both "0", so a value that matches one always matches
        /// the other, and a comparison cannot tell which type was meant.
        /// </summary>
        public const string TIPE_CONSUMPTION = "0";
        public const string TIPE_METER = "0";
        public const string TIPE_GRAPHIC = "YEAR";

        /// <summary>
        /// These are static, not const, so they can be reassigned at run time. A paid check has to
        /// test both PAID and PAID_ALT. Comparison with == is ordinal and case-sensitive, so
        /// "Paga", as spelled in the São Paulo class, would not match "PAGA".
        /// </summary>
        public static string STATUS_PAID = "PAGA";
        public static string STATUS_PAID_ALT = "PAGO";
        public static string STATUS_PENDING = "EM ABERTO";
        public static string STATUS_CANCEL = "CANCELADA";

        /// <summary>
        /// Title, subtitle and button text are kept as a set for one error screen. The button text
        /// is the same as ERROR_NO_CONNECTION_BUTTON_TEXT.
        /// </summary>
        public static string ERROR_GENERAL_TITLE = "Sentimos muito!";
        public static string ERROR_GENERAL_SUBTITLE = "No momento, a função não está disponível. Por favor, tente novamente mais tarde.";
        public static string ERROR_GENERAL_BUTTON_TEXT = "Tentar novamente";

        public const string MESSAGE_GLOBAL_RESEND_OTP = "Reenviamos o código de segurança para você.";

        public const string MESSAGE_RECOVERPASS_INVALIDUSER = "No encontramos tus datos,\n¿ya te registraste en la aplicación?";
        public const string MESSAGE_RECOVERPASS_INVALIDCODE = "Você deve inserir um código válido.";
        /// <summary>
        /// MINCHARACTERS and BETWEEN_CHARACTERS hold identical text, as do INVALIDPASSWORD and
        /// INVALID_OLD_PASS below. Code that maps a shown message back to its rule cannot tell
        /// these pairs apart.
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

        public static string ERROR_NO_CONNECTION_TITLE = "Sem conexão!";
        public static string ERROR_NO_CONNECTION_SUBTITLE = "Parece que você está sem internet! Por favor verifique sua conexão e tente novamente.";
        public static string ERROR_NO_CONNECTION_BUTTON_TEXT = "Tentar novamente";

        public static string IOS_OK_BUTTON = "Aceitar";

        public static string MESSAGE_DIALOG_SYSTEMERROR = "O aplicativo está indisponível no momento.";
        public static string MESSAGE_DIALOG_WITHOUTCONNECTION = "Parece que você está sem internet! Por favor verifique sua conexão e tente novamente.";
        public static string MESSAGE_DIALOG_IDCARD_CONFLICT = "O formato inserido não está correto.";
        public static string MESSAGE_DIALOG_IDCARD_ALREADY_EXISTS = "Você já tem um documento de identidade associado para este país.";
        public static string MESSAGE_DIALOG_INVALIDDATA = "Os dados não estão corretos. Verifique e tente novamente.";
        public static string MESSAGE_DIALOG_INVALID_OTP = "O código inserido não está correto, tente novamente.";
        public static string MESSAGE_DIALOG_OTP_SERVER_FAIL = "O serviço de envio de código de segurança não está disponível no momento, tente novamente mais tarde";
        public static string MESSAGE_DIALOG_EXPIRED_OTP = "O código de segurança expirou, solicite um novo.";
        /// <summary>
        /// The plain and _RIO variants hold identical text, so editing one does not change the
        /// other.
        /// </summary>
        public const string MESSAGE_DIALOG_SALESFORCE_ERROR = "Ocorreu um problema ao criar seu Registro Único Evvanix. Entre em contato com algum de nossos canais de atendimento e fale com um atendente.";
        public const string MESSAGE_DIALOG_SALESFORCE_ERROR_RIO = "Ocorreu um problema ao criar seu Registro Único Evvanix. Entre em contato com algum de nossos canais de atendimento e fale com um atendente.";

        public static string MESSAGE_DIALOG_DELETE_PROFILE_ERROR = "Hubo un problema al intentar eliminar tu perfil. Inténtalo de nuevo.";
        public static string MESSAGE_RECOVER_PASS_WRONG_USERNAME = "O e-mail ou telefone não está correto.";
        public static string MESSAGE_CHECKIN_INVALIDEMAIL = "O e-mail não está correto.";
        public static string MESSAGE_DIALOG_EXISTING_FIELDS = "Os dados não estão corretos. Verifique e tente novamente.";
        public static string MESSAGE_DIALOG_USER_EXISTING_FIELDS = "Já existe uma conta com os dados inseridos, revise e tente novamente";
		public static string MESSAGE_DIALOG_USER_EXISTING_FIELDS_REGISTER = "Já existe um cadastro para o documento informado.\u200B\n\u200B\nPara verificar o usuário já cadastrado, clique aqui\u200B";
        public static string MESSAGE_DIALOG_USER_EXISTING_FIELDS_REGISTER_CLICK = "clique aqui\u200B";
        /// <summary>
        /// Breaks lines with \r\n rather than the \n used above, and brackets the blank line with
        /// zero-width spaces.
        /// </summary>
        public const string MESSAGE_DIALOG_USER_REGISTER_ERROR_RIO = "CPF não identificado na nossa base de clientes. Verifique o número digitado. \u200B\r\n\r\n\u200BCaso seja um novo cliente, veja aqui como solicitar os serviços de ligação nova ou troca de titularidade.\u200B";
        public const string MESSAGE_DIALOG_COMPANY_REGISTER_ERROR_RIO = "CNPJ ou número do cliente não identificados, por favor, incluir CNPJ do titular da conta e número do cliente correspondente para criação do cadastro.";
        public const string CNPJ_PASSWORD_RECOVERY_URL = "https://www.energy-distributor.example/pt/servico/reestablecer-contrasena.html?agios=true";
        public const string CNPJ_REGISTER_URL = "https://www.energy-distributor.example/pt/servico/cadastre-se.html?agios=true";

        /// <summary>
        /// These are strings with a leading zero, so a caller holding "3" will not equal "03" under
        /// string comparison.
        /// </summary>
        public const string GET_BOLETA_ONE_TYPE = "03";
        public const string GET_BOLETA_GROUP_TYPE = "29";
        public const int GET_BOLETA_SUCCESS = 0;

        public const string URL_NEW_CONTACT = "https://www.energy-distributor.example/pt/Para_Voce/ligacao-nova.html";
        public const string URL_CHANGE_OWNER = "https://www.energy-distributor.example/pt/servico/troca-de-titularidade.html";

        public const string REGISTER_EMAIL_IN_USE = "Já existe o e-mail cadastrado, favor preencher com um novo.";
        public const string REGISTER_PHONE_IN_USE = "Já existe o telefone cadastrado, favor preencher com um novo.";
        public const string REGISTER_EMAIL_PHONE_IN_USE = "Já existe o e-mail e telefone cadastrados, favor preencher com um novo.";
    }
}
