/*
 * Keeps one more Brazilian region's values: prefixed identity codes, three action words, integer
 * result and one-time-code error codes, payment status, Portuguese texts for password recovery,
 * dialogs and sign-up field checks, reconnection fees, debt service codes and credentials, phone
 * length rules and links. Callers use only the class name, since there are no instances or
 * methods. Const members are baked into callers at compile time, while the static fields,
 * including the int NO_ERROR_GENERAL, can be reassigned at run time by any code.
 */
namespace Common.functions {
    /// <summary>
    /// Values for the Goiás region. Identity fields carry a BR_ZENDETOR_ prefix. The remaining names
    /// match other regions' classes but are separate fields.
    /// </summary>
    public class CommonsConstantsBR_ZENDETOR
    {
        public const string BR_ZENDETOR_COUNTRY = "BR";
        public const string BR_ZENDETOR_LANGUAGE = "PR";
        public const string BR_ZENDETOR_ORIGIN_SYSTEM = "CELG";
        public const string BR_ZENDETOR_COUNTRY_CODE_ERROR = "BR_ZENDETOR";
        public const string BR_ZENDETOR_CULTURE_INFO = "pt-BR";
        public const string BR_ZENDETOR_CODE = "9";
        public const string BR_ZENDETOR_CODE_RDD = "3";
        public const string BR_ZENDETOR_CODE_CANAL_EMERGENCIES = "BRPP";
        /// <summary>
        /// Ends in a space so a number can be appended directly, for example "Nº Instalação " plus
        /// "123".
        /// </summary>
        public const string TEXT_LABEL_CLIENT_NUMBER = "Nº Instalação ";

        public const string TIPE_CONSUMPTION = "0";
        public const string TIPE_METER = "0";
        public const string TIPE_GRAPHIC = "YEAR";

        /// <summary>
        /// Uppercase action words. == compares strings ordinally and case-sensitively, so a
        /// lowercase "cadastrar" would not match.
        /// </summary>
        public const string AFFILIATE = "CADASTRAR";
        public const string TO_REMOVE = "EXCLUIR";
        public const string TO_UPDATE = "ALTERAR";

        /// <summary>
        /// ERROR and SYSTEM_ERROR below are both -999, so one switch cannot list both as case
        /// labels. NO_ERROR_GENERAL equals SUCCESS at 0, but as a static field rather than a const
        /// it cannot be a case label at all.
        /// </summary>
        public const int SUCCESS = 0;
        public const int ERROR = -999;
        public const int NOT_SUPPLY = -5;
        public const int WITHOUT_CONNECTION = -1;
        public const int INVALID_DATA = 400;
        public const int DELETE_PROFILE = 5555;

        /// <summary>
        /// The one-time-code failures use their own five-digit codes, 40301, 20001 and 20002, so
        /// they do not collide with the small result codes above. INVALID_ERROR is 32.
        /// </summary>
        public const int SYSTEM_ERROR = -999;
        public const int OTP_SERVER_FAIL = 40301;
        public const int EXPIRED_OTP = 20001;
        public const int INVALID_OTP = 20002;
        public const int INVALID_ERROR = 32;

        public static string ERROR_GENERAL_TITLE = "Sentimos muito!";
        public static string ERROR_GENERAL_SUBTITLE = "O aplicativo está indisponível no momento.";
        public static string ERROR_GENERAL_BUTTON_TEXT = "Tentar novamente";

        public static string ERROR_NO_CONNECTION_TITLE = "Sem conexão!";
        public static string ERROR_NO_CONNECTION_SUBTITLE = "Parece que você está sem internet! Por favor verifique sua conexão e tente novamente.";
        public static string ERROR_NO_CONNECTION_BUTTON_TEXT = "Tentar novamente";

        public static string IOS_OK_BUTTON = "Aceitar";
        public static int NO_ERROR_GENERAL = 0;

        /// <summary>
        /// "PAGO" is the spelling here, while the Rio class's primary STATUS_PAID is "PAGA".
        /// Region-specific checks must use their own class's field.
        /// </summary>
        public static string STATUS_PAID = "PAGO";
        public const string MESSAGE_GLOBAL_RESEND_OTP = "Reenviamos o código de segurança para você.";

        public const string MESSAGE_RECOVERPASS_INVALIDUSER = "No encontramos tus datos,\n¿ya te registraste en la aplicación?";
        public const string MESSAGE_RECOVERPASS_INVALIDCODE = "Você deve inserir um código válido.";
        /// <summary>
        /// MINCHARACTERS and BETWEEN_CHARACTERS are identical, and so are INVALIDPASSWORD and
        /// INVALID_OLD_PASS.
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
        public static string MESSAGE_DIALOG_EXISTING_FIELDS = "Os dados não estão corretos. Verifique e tente novamente.";
        public static string MESSAGE_DIALOG_USER_EXISTING_FIELDS = "Já existe uma conta com os dados inseridos, revise e tente novamente";

        /// <summary>
        /// A struct used only to group fee constants. The three values equal the São Paulo and
        /// TORNERO ones, and as dot-decimal strings they read wrongly under pt-BR parsing, where
        /// "8.31" becomes 831.
        /// </summary>
        public struct ReconnectionRate
        {
            public const string NORMAL = "8.31";
            public const string URBAN = "11.44";
            public const string RURAL = "34.36";
        }

        public const string MESSAGE_DIALOG_SALESFORCE_ERROR = "Ocorreu um problema ao criar seu Registro Único Evvanix. Temos todos os nossos canais de atendimento para o resolver. Ente em contato.";

        /// <summary>
        /// Two-letter debt codes compared as strings, so case and exact spelling matter.
        /// </summary>
        public const string DEBS_CURRENT_DEB_CODE = "DV";
        public const string DEBS_PREVIOUS_DEB_CODE = "DA";
        /// <summary>
        /// Holds 62 characters: 26 lowercase letters, 26 uppercase letters and 10 digits.
        /// </summary>
        public const string DEBS_SERVICES_IMEI_GENERATOR_CODES = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        public const string DEBS_SERVICES_FUNDRAISER_CODE = "206";
        public const string DEBS_SERVICES_FUNDRAISER_CREDENCIAL_CODE_UAT = "<FUNDRAISER_CREDENTIAL_UAT>";
        public const string DEBS_SERVICES_FUNDRAISER_CREDENCIAL_CODE_PRD = "<FUNDRAISER_CREDENTIAL_PRD>";
        /// <summary>
        /// Two different codes, 17 and 108, both count as payment in progress, so a check for that
        /// state has to test both. 5 is the no-debt code.
        /// </summary>
        public const int DEBS_SERVICES_WITHOUT_DEBT_CODE = 5;
        public const int DEBS_SERVICES_PAYMENT_IN_PROGRESS_CODE_ONE = 17;
        public const int DEBS_SERVICES_PAYMENT_IN_PROGRESS_CODE_TWO = 108;

        public const string PARAMETER_CLIENTTYPE_LATAM = "PERSONA";

        public const string MESSAGE_SPECIALCHAR_RULE = "A senha não está de acordo com a regra";

        public const string MESSAGE_REGISTERED = "Você já está cadastrado no aplicativo.Por segurança, altere sua senha.";

        /// <summary>
        /// PHONE_CODE_BR takes 3 of the 14 characters counted by PHONE_LENGTH, leaving 11 for the
        /// rest of the number. PHONE_LENGTH_WITHOUT_PREFIX is a separate count of 9.
        /// </summary>
        public const int PHONE_LENGTH = 14;
        public const int PHONE_LENGTH_WITHOUT_PREFIX = 9;
        public const string PHONE_CODE_BR = "+55";

        public const string MESSAGE_CHECKIN_INVALIDNAME = "Verifique o seu nome, parece que não está correto.";
        public const string MESSAGE_CHECKIN_INVALIDSURNAME = "Revisa tu apellido, parece que no está correcto.";
        /// <summary>
        /// This invalid-email text differs from the Rio and TORNERO classes' "O e-mail não está
        /// correto.".
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDEMAIL = "O endereço de e-mail não está correto";
        public const string MESSAGE_CHECKIN_INVALIDPHONE = "Verifique o formato do número";
        public const string MESSAGE_CHECKIN_NO_PREFIX_INVALIDPHONE = "Verifique o formato do número";
        public const string MESSAGE_CHECKIN_INVALIDPHONE_GENERIC = "Digite um celular válido";
        public const string MESSAGE_CHECKIN_INVALIDPHONE_FIXED = "Insira um telefone celular de 7 dígitos.";
        /// <summary>
        /// MESSAGE_CHECKIN_INVALIDPASSWORD and PE_MESSAGE_CHECKIN_INVALIDPASSWORD hold the same
        /// text, as do INVALIDPHONE and NO_PREFIX_INVALIDPHONE above.
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDPASSWORD = "Sua senha deve ter pelo menos 8 caracteres.";
        public const string PE_MESSAGE_CHECKIN_INVALIDPASSWORD = "Sua senha deve ter pelo menos 8 caracteres.";
        public const string MESSAGE_CHECKIN_INVALIDREENTERPASSWORD = "Você deve inserir a mesma senha";
        public const string MESSAGE_CHECKIN_Dni = "Verifique o seu documento, parece que não está correto.";
        public const string MESSAGE_CHECKIN_Ce = "Digite 12 caracteres";
        public const string MESSAGE_CHECKIN_USERS_NOT_EQUALS_EMAIL = "E-mails não são iguais";
        public const string MESSAGE_CHECKIN_USERS_NOT_EQUALS_CELULAR = "Celulares não são iguais";

        /// <summary>
        /// Same text as MESSAGE_DIALOG_USER_EXISTING_FIELDS, but one is const and the other a
        /// writable static field, so a run-time reassignment of the field leaves this constant
        /// unchanged.
        /// </summary>
        public const string MESSAGE_VERIFY_USERNAME_EXISTS = "Já existe uma conta com os dados inseridos, revise e tente novamente";

        /// <summary>
        /// Both links use the pt-zendetor path and the ?agios=true query, while the São Paulo class
        /// uses the same path without the query.
        /// </summary>
        public const string CNPJ_PASSWORD_RECOVERY_URL = "https://www.energy-distributor.example/pt-zendetor/servico/reestablecer-contrasena.html?agios=true";
        public const string CNPJ_REGISTER_URL = "https://www.energy-distributor.example/pt-zendetor/servico/cadastre-se.html?agios=true";
    }

}
