/*
 * Holds the Colombian app's fixed values: Spanish user-facing texts, numeric and string result
 * codes, lengths, service URL pieces and an HTML mail template. No member computes anything except
 * the business-code dictionary, which is filled from the code array during static initialization.
 * Most members are const and are copied into every assembly that uses them at compile time, so
 * changing one means rebuilding those assemblies too. A few are plain static fields that any code
 * in the process can reassign, which makes them shared mutable state rather than fixed values.
 */
using System;
using System.Collections.Generic;

namespace Common.functions
{
    /// <summary>
    /// Every member is static, so callers reach values through the class name and never need an
    /// instance; the class holds no per-instance state.
    /// </summary>
    public class CommonsConstantsCO
    {
        /// <summary>
        /// This block is static and not readonly, unlike the const members further down. Any code
        /// can reassign these texts at run time, and the new value is then seen process-wide.
        /// Because they are not compile-time constants, they cannot be used as case labels,
        /// attribute arguments or default parameter values. Consumers read them at run time, so
        /// editing them here takes effect without recompiling dependent assemblies.
        /// </summary>
        public static string MESSAGE_DIALOG_INVALIDDATA = "Los datos no son correctos, por favor revísalos e intenta nuevamente.";
        public static string MESSAGE_DIALOG_EXISTING_ACCOUNT = "Ya existe una cuenta con los datos ingresados, por favor, revíselos e intente nuevamente.";
        public static string MESSAGE_DIALOG_EXISTING_FIELDS = "Uno de los campos ingresados ya está registrado. Verifica e intenta nuevamente";
        public static string MESSAGE_DIALOG_SYSTEMERROR = "Lo sentimos, por ahora no está disponible la aplicación. Intenta ingresar más tarde.";
        public static string MESSAGE_DIALOG_WITHOUTCONNECTION = "No podemos detectar una conexión a internet en este momento. Revisa si tienes datos activados o estás conectado a una red wifi.";
        public static string MESSAGE_DIALOG_IDCARD_ALREADY_EXISTS = "Ya tienes un documento de identidad asociado para este país.";
        public static string MESSAGE_DIALOG_IDCARD_CONFLICT = "El formato ingresado no es correcto.";
        public static string MESSAGE_DIALOG_INVALID_OTP = "El código introducido no es el correcto.";
        public static string MESSAGE_DIALOG_OTP_SERVER_FAIL = "El servicio de envío de códigos de seguridad no está disponible en este momento, inténtalo de nuevo mas tarde.";
        public static string MESSAGE_DIALOG_EXPIRED_OTP = "El código de verificación ha expirado, por favor solicite uno nuevo.";
        public static string MESSAGE_DIALOG_EXISTING_PERSONALID = "El RUT introducido ya está registrado, por favor revise los datos introducidos.";
        public static string MESSAGE_DIALOG_EXISTING_EMAIL = "El correo electrónico introducido ya está registrado, por favor revise los datos introducidos.";
        public static string MESSAGE_DIALOG_EXISTING_PHONE = "El teléfono móvil introducido ya está registrado, por favor revise los datos introducidos.";
        public static string MESSAGE_DIALOG_EXISTING_USER = "El usuario introducido ya está registrado.";
        public static string MESSAGE_DIALOG_NOT_EXIST_RUT = "No es posible modificar el usuario para el identificador introducido.";
        public static string MESSAGE_DIALOG_SALESFORCE_ERROR = "Se ha producido un inconveniente para crear tu Registro Único Voltia. Disponemos de todos nuestros canales de atención para soluconarlo. Contáctanos.";
        public static string MESSAGE_DIALOG_DELETE_PROFILE_ERROR = "Hubo un problema al intentar eliminar tu perfil. Inténtalo de nuevo.";
        /// <summary>
        /// The text differs from MESSAGE_DIALOG_INVALI_SUPPLY only in punctuation and one verb
        /// form. The two are separate fields, so editing one leaves the other unchanged.
        /// </summary>
        public static string MESSAGE_DIALOG_SUPPLY_DONT_EXIST = "Lo sentimos, el número de suministro ingresado no existe, Revísalo e intenta nuevamente.";
        public static string MESSAGE_DIALOG_WITHOUT_DEBT = "Cliente sin deuda.";
        public static string TITLE_PAYMENT = "Pago";
        public static string MESSAGE_DIALOG_INVALI_SUPPLY = "Lo sentimos, el número de suministro ingresado no existe. Revísalo e inténtalo nuevamente.";
        public static string MESSAGE_TABLE_CONTACT_EVVANIX = "Selecciona un número de cliente para realizar tu consulta:";
        public static string MESSAGE_TABLE_FAIL_HOME = "Selecciona la cuenta que quieres reportar:";
        public static string MESSAGE_TABLE_EASY_CREDI_CARD = "Selecciona la cuenta que quieres consultar:";
        public static string MESSAGE_TABLE_PAYMENT = "Selecciona el número de cliente que quieres pagar:";
        public const string LATAM_ORIGIN_BUSSINESS = "ONEHUB";

        public const string TAG_APPCENTER_CO = "";
        public const string TAG_APPCENTER_IOS_CO = "";
        /// <summary>
        /// COUNTRY_CODE_CO holds the same "CO" as a separate literal, and so does the "country:CO"
        /// suffix in AUTOCOMPLETE_GOOGLE_COUNTRY. Changing this value does not change either of
        /// those.
        /// </summary>
        public const string CO_COUNTRY = "CO";
        public const string CO_LANGUAGE = "ES";
        public const string CO_ORIGIN_SYSTEM = "COD";
        public const string CO_BO_ORIGIN_SYSTEM = "COLSF";
        public const string CO_COMPANY_CODE = "8";
        public const string CO_COMPANY_CODE_FARO = "CO10";
        public const string CO_COMPANY_CODE_THIRTEEN = "CL13";
        public const string CO_COMPANY_CODE_RDD = "3";
        /// <summary>
        /// This is a .NET culture name that the CultureInfo constructor accepts. Formatting with it
        /// applies Spanish (Colombia) number and date conventions instead of those of the thread's
        /// current culture.
        /// </summary>
        public const string CO_CULTURE_INFO = "es-CO";
        public const string MESSAGE_GLOBAL_RESEND_OTP = "Te hemos reenviado el código de verificación.";
        public const string MESSAGE_GLOBAL_INVALIDRUT = "Revisa tu rut, parece que no está correcto.";
        public const string SORRY = "Lo sentimos";
        /// <summary>
        /// The "\n" escape puts a real line break into the text, so it renders on two lines
        /// wherever line breaks are honoured.
        /// </summary>
        public const string DESCRIPTION_ERROR_VIEW = "Por ahora no existen pagos asociados a \nesta cuenta.";
        public const string BUTTON_VOLVER_AL_RESUMEN = "Ir al Resumen";
        public const string RETRY = "Reintentar";
        /// <summary>
        /// Only the array reference is readonly; its three elements can still be overwritten. The
        /// dictionary below reads these elements while it is being built, so later writes to the
        /// array do not change its keys.
        /// </summary>
        public static readonly string[] BUSSINESCODE = { "ENE", "SFE","ECO"};
        /// <summary>
        /// Static field initializers run in textual order. BUSSINESCODE must therefore stay above
        /// this field: if it moved below, it would still be null here, and type initialization
        /// would fail with a TypeInitializationException. The collection initializer calls Add, so
        /// two equal codes in the array would throw ArgumentException for a duplicate key. The
        /// field is not readonly and the dictionary is mutable, so entries can be changed at run
        /// time.
        /// </summary>
        public static Dictionary<string, string> BUSSINESCODE_TYPES = new Dictionary<string, string>(){
        {BUSSINESCODE[0],"Energía y Aseo"},
        {BUSSINESCODE[1],"Crédito Fácil"},
        {BUSSINESCODE[2],"Encargos de Cobranza"},
   };
        public const string LINK_WSP = "https://api.whatsapp.com/send/?phone=573000000001&text&app_absent=0";
        public const string MESSAGE_RECOVERPASS_TEXT_MAIL = "Ingresa el código de verificación que te enviamos al correo electrónico asociado a tu cuenta.";
        public const string MESSAGE_RECOVER_PASS_WRONG_USERNAME = "Revisa tu usuario, parece que no está correcto";
        public const string MESSAGE_IDCARD_ADDED_SUCCESSFUL = "Documento agregado con éxito.";
        public const string MESSAGE_DIALOG_ERROR_MAIL_UNIQUEID = "La información suministrada no existe. Por favor verifica nuevamente.";
        public const string MESSAGE_DIALOG_INDICADOR_PERIDO_FACTURACION = "Estimado cliente, en este momento no es posible generar un convenio debido a que la cuenta se encuentra en periodo de facturación.";
        public const string MESSAGE_DIALOG_ERROR_MODIFY_IDENTIFICATION_NUMBER = "Modifico el número de identificación.";
        /// <summary>
        /// The embedded "\n" splits the question onto its own line.
        /// </summary>
        public const string MESSAGE_RECOVERPASS_INVALIDUSER = "No encontramos tus datos,\n¿ya te registraste en la aplicación?";
        public const string MESSAGE_RECOVERPASS_INVALIDCODE = "Debes ingresar un código válido.";
        /// <summary>
        /// This text and the one named BETWEEN_CHARACTERS below both state a minimum of 8
        /// characters. No constant here holds that 8 as a number, so any length check that shows
        /// these texts has to keep its own limit in agreement with the wording.
        /// </summary>
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_MINCHARACTERS = "Tu contraseña debe tener mínimo 8 caracteres.";
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_BETWEEN_CHARACTERS = "Tu contraseña debe tener mínimo 8 caracteres.";
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_NUMBER = "Tu contraseña debe tener al menos un número.";
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_CHARACTERS = "Tu contraseña debe tener al menos una letra.";
        public const string MESSAGE_RECOVERPASS_INVALIDREENTERPASS = "Debes ingresar la misma contraseña.";
        public const string MESSAGE_RECOVERPASS_INVALIDREENTERNEWPASS = "Debes ingresar una contraseña diferente.";
        public const string MESSAGE_RECOVERPASS_INVALIDPASSWORD = "Revisa tu contraseña, no está correcta.";
        public const string MESSAGE_RECOVERPASS_NULL_PASSWORD = "La contraseña no puede estar vacía";
        public const string MESSAGE_RECOVERPASS_UPPERCASE = "Tu contraseña debe tener al menos una mayúscula.";
        public const string MESSAGE_RECOVERPASS_LOWERCASE = "Tu contraseña debe tener al menos una minúscula.";
        public const string MESSAGE_RECOVERPASS_SPECIALCHAR = "Tu contraseña debe tener al menos un símbolo.";
        public const string MESSAGE_RECOVER_PASS_INVALID_OLD_PASS = "Revisa tu contraseña, no está correcta";
        public const string MESSAGE_CHECKIN_INVALIDNAME = "Revisa tu nombre, parece que no está correcto.";
        public const string MESSAGE_CHECKIN_INVALIDSURNAME = "Revisa tu apellido, parece que no está correcto.";
        public const string MESSAGE_CHECKIN_INVALIDSECONDSURNAME = "Revisa tu sector industrial, parece que no está correcto.";
        public const string MESSAGE_CHECKIN_INVALIDEMAIL = "Revisa tu correo, parece que no está correcto.";
        /// <summary>
        /// The sample number is "+57" followed by ten digits, 13 characters in all. That matches
        /// PHONE_LENGTH and PHONE_CODE_CO further down.
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDPHONE = "Revisa el formato del número Ej: +573000000002";
        public const string MESSAGE_CHECKIN_NO_PREFIX_INVALIDPHONE = "Revisa el formato del número Ej: 30000001.";
        public const string MESSAGE_CHECKIN_INVALIDPHONE_FIXED = "Ingresa un teléfono móvil de 7 cifras.";
        public const string MESSAGE_CHECKIN_INVALIDPASSWORD = "Tu contraseña debe tener mínimo 8 caracteres.";
        public const string PE_MESSAGE_CHECKIN_INVALIDPASSWORD = "Tu contraseña debe tener mínimo 8 caracteres.";
        public const string MESSAGE_CHECKIN_INVALIDREENTERPASSWORD = "Debes ingresar la misma contraseña.";
        public const string MESSAGE_CHECKIN_Dni = "Revisa tu DNI, parece que no está correcto.";
        public const string MESSAGE_CHECKIN_Ce = "Introduce 12 caracteres";
        public const string PARAMETER_CLIENTTYPE_LATAM = "PERSONA";
        public const string PARAMETER_CLIENTTYPE_LATAM_ENTERPRISE = "EMPRESA";
        public const string MESSAGE_REGISTERED = "Ya estás registrado en la aplicación. Por seguridad cambia tu contraseña.";
        public const string IOS_BACK_BUTTON = "Atrás";
        public const string IOS_OK_BUTTON = "Aceptar";
        public const string IOS_CLOSE_BUTTON = "Cerrar";
        public const string IOS_CHANGE_PASS_BUTTON = "Cambiar contraseña";
        public const string MESSAGE_ADDSUPPLY_INVALIDNUMBERCLIENT = "Revisa el número de cliente, no está correcto.";
        public const string MESSAGE_ADDSUPPLY_INVALIDNUMBERTICKET = "Revisa el número de recibo, no está correcto.";
        /// <summary>
        /// The trailing space keeps a value appended directly after the label separated from it:
        /// "Suministro " + "123" gives "Suministro 123". Trimming the constant would run the two
        /// together. The same holds for the case-number, client-number and consumption labels.
        /// </summary>
        public const string TEXT_LABEL_SUPPLY = "Suministro ";
        public const string TEXT_LABEL_CASE_NUMBER = "Nº de caso ";
        public const string EMERGENCY_BLACKOUT_FORM_REASON_TITLE = "Motivo*";

        public const string EMERGENCYBLACKOUT_RESPONSE_TEXT_001 = "Revisaremos esta emergencia a la brevedad. Hemos creado un número de caso para que puedas darle seguimiento.";
        public const string EMERGENCYBLACKOUT_RESPONSE_TEXT_002 = "Este caso ha sido creado anteriorente.";
        public const string EMERGENCY_BLACKOUT_FORM_REASON_O1 = "En mi casa";
        public const string EMERGENCY_BLACKOUT_FORM_REASON_02 = "En varias casas cercanas a la mía";
        public const string ONBOARDING_TITLE_CONSUMTION = "Conoce tu consumo";
        public const string ONBOARDING_TITLE_PAYMENT = "Paga en línea";
        public const string ONBOARDING_TITLE_REPORT = "Reporta un corte";
        public const string ONBOARDING_CONTENT_CONSUMTION = "Revisa la información de tu consumo eléctrico, pagos y recibos de los últimos tres años.";
        public const string ONBOARDING_CONTENT_PAYMEMT = "Conoce tu deuda mensual y paga mediante tu celular de forma rápida y segura.";
        public const string ONBOARDING_CONTENT_REPORT = "Avísanos si se corta la energía en tu hogar o si detectas algún problema en el alumbrado público.";
        public const string CHANGE_PASWORD_TITLE = "Cambiar Contraseña";
        /// <summary>
        /// Unlike the recovery-password texts above, which state a minimum of 8, this text states a
        /// range of 6 to 12. It is only message text; no numeric limit is defined here for either
        /// rule.
        /// </summary>
        public const string CHANGE_PASSWORD_INVALID_PASS_BETWEEN_CHARACTERS = "Tu contraseña debe tener entre 6 y 12 caracteres.";
        public const string CHANGE_PASSWORD_INVALID_PASS_NUMBER = "Tu contraseña debe tener al menos un número.";
        public const string CHANGE_PASSWORD_INVALID_PASS_LETTERS = "Tu contraseña debe tener al menos una letra.";
        public const string CHANGE_PASSWORD_INVALID_REENTERPASS = "Debes ingresar la misma contraseña.";
        public const string CHANGE_PASSWORD_INVALID_PASSWORD = "Revisa tu contraseña, no está correcta.";
        public const string CHANGE_PASSWORD_INVALID_SAME_CURRENT_PASSWORD = "Tu nueva contraseña debe ser diferente a la actual.";
        public const string AFFILIATE = "AFILIAR";
        public const string TO_UPDATE = "ACTUALIZAR";
        public const string TEXT_LABEL_CLIENT_NUMBER = "Nº de cliente ";
        public const string TEXT_LABEL_CLIENT_NUMBER_DASH = "-";
        public const string URL_SEARCH_CLIENT = "https://consultacuenta.voltia.example";
        public const string DEBS_CURRENT_DEB_CODE = "DV";
        public const string DEBS_PREVIOUS_DEB_CODE = "DA";
        /// <summary>
        /// The alphabet has 62 characters: 26 lowercase letters, 26 uppercase letters and 10
        /// digits. Picking one uniformly at random gives each character a 1 in 62 chance, and any
        /// added or removed character changes that count.
        /// </summary>
        public const string DEBS_SERVICES_IMEI_GENERATOR_CODES = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        public const string DEBS_SERVICES_FUNDRAISER_CODE = "206";
        public const string DEBS_SERVICES_FUNDRAISER_CREDENCIAL_CODE_UAT = "<FUNDRAISER_CREDENTIAL_UAT>";
        public const string DEBS_SERVICES_FUNDRAISER_CREDENCIAL_CODE_PRD = "<FUNDRAISER_CREDENTIAL_PRD>";
        /// <summary>
        /// These are plain int codes. The value 5 here equals EMERGENCY_STATUS_PROGRAMED, so a bare
        /// 5 cannot be told apart without knowing which kind of code was received.
        /// </summary>
        public const int DEBS_SERVICES_WITHOUT_DEBT_CODE = 5;
        public const int DEBS_SERVICES_PAYMENT_IN_PROGRESS_CODE_ONE = 17;
        public const int DEBS_SERVICES_PAYMENT_IN_PROGRESS_CODE_TWO = 108;
        /// <summary>
        /// These are strings, not ints, so a comparison must be made against the text "0" or "1".
        /// The integer 0 is not equal to the string "0".
        /// </summary>
        public const string GO_TO_CLIENT = "0";
        public const string GO_TO_TICKET = "1";
        /// <summary>
        /// The name begins with FIXED_RATE_PREFIX: "MRSEN1".StartsWith("MR") is true. If either
        /// value is edited, a prefix test against the other may stop matching.
        /// </summary>
        public const string FIXED_RATE_NAME = "MRSEN1";
        public const string FIXED_RATE_PREFIX = "MR";
        public const string FIXED_RATE_TYPE_NAME = "PUNTA";
        public const string FIXED_RATE_TYPE_CODE = "0";
        public const string CHECK_CURRENT_CONSUMPTION_BY_YEAR = "Información de consumo ";

        /// <summary>
        /// The error codes in this block come in mixed signs: -1 and -999 are negative, while the
        /// OTP, data and profile codes are positive. PAYMENT_STATUS_NOOK is also -1. This means the
        /// same integer carries different meanings in different groups, so a caller has to know
        /// which group a code belongs to.
        /// </summary>
        public const int WITHOUT_CONNECTION = -1;
        public const int SYSTEM_ERROR = -999;
        public const int OTP_SERVER_FAIL = 40301;
        public const int EXPIRED_OTP = 20001;
        public const int INVALID_OTP = 20002;
        public const int NOT_SUPPLY = -5;
        public const int INVALID_DATA = 400;
        public const int INVALID_ERROR = 32;
        public const int DELETE_PROFILE = 5555;
        /// <summary>
        /// These four short identification codes are strings. The length constants just below are
        /// named after the same types: CE has a range, while NIT and NUIP each have a single exact
        /// value.
        /// </summary>
        public const string MESSAGE_SHORT_IDENTIFICATION_CC = "CC";
        public const string MESSAGE_SHORT_IDENTIFICATION_CE = "CE";
        public const string MESSAGE_SHORT_IDENTIFICATION_NUIP = "NUIP";
        public const string MESSAGE_SHORT_IDENTIFICATION_NIT = "NIT";
        /// <summary>
        /// As numbers, these give an inclusive span of 6 to 10 characters if both ends count, while
        /// NIT is exactly 9 and NUIP exactly 11. CC has no length constant of its own here.
        /// </summary>
        public const int MIN_LENGTH_DNI_CE = 6;
        public const int MAX_LENGTH_DNI_CE = 10;
        public const int EQUALS_LENGTH_NIT = 9;
        public const int EQUALS_LENGTH_NUIP = 11;
        public const string IMG_TYPE = "image/png";
        /// <summary>
        /// Unlike the neighbouring codes, this is static and not const, so it can be reassigned at
        /// run time. Its value 0 equals SUCCESS and EMERGENCY_STATUS_SUCESS.
        /// </summary>
        public static int NO_ERROR_GENERAL = 0;
        /// <summary>
        /// The emergency status values run 0, 2, 3, 4 and 5; no constant here is defined for 1. The
        /// value 4 equals ERROR_NUMBERSUPPLY, and 5 equals DEBS_SERVICES_WITHOUT_DEBT_CODE.
        /// </summary>
        public const int EMERGENCY_STATUS_SUCESS = 0;
        public const int EMERGENCY_STATUS_UPDATE = 2;
        public const int EMERGENCY_STATUS_DEBT = 3;
        public const int EMERGENCY_STATUS_LOCATION = 4;
        public const int EMERGENCY_STATUS_PROGRAMED = 5;
        /// <summary>
        /// The ERR001 through ERR006 constants further down repeat the first six of these values
        /// under shorter names. The two sets are separate literals, so they only stay equal while
        /// both are kept in step.
        /// </summary>
        public const string RESULT_CODE_NO_ERROR = "ERR000";
        public const string RESULT_CODE_ERROR_01 = "ERR001";
        public const string RESULT_CODE_ERROR_02 = "ERR002";
        public const string RESULT_CODE_ERROR_03 = "ERR003";
        public const string RESULT_CODE_ERROR_04 = "ERR004";
        public const string RESULT_CODE_ERROR_05 = "ERR005";
        public const string RESULT_CODE_ERROR_06 = "ERR006";
        public const string RESULT_CODE_ERROR_07 = "ERR007";
        public const string RESULT_CODE_ERROR_08 = "ERR008";
        public const string RESULT_CODE_OK_GOOD = "OK";
        /// <summary>
        /// Being strings, "0", "000" and "001" are all different values even though "0" and "000"
        /// parse to the same integer. An ordinal equality test of "000" against this constant is
        /// false, while int.Parse of either gives 0.
        /// </summary>
        public const string RESULT_CODE_00 = "0";
        public const string RESULT_CODE_01 = "001";
        public const string RESULT_CODE_03 = "000";
        /// <summary>
        /// This is the lowercase text "true". bool.ToString() returns "True", so a case-sensitive
        /// comparison with a formatted bool does not match unless case is ignored.
        /// </summary>
        public const string CheckSuministroDigital = "true";
        /// <summary>
        /// These are ints. SUCCESS shares 0 with NO_ERROR_GENERAL and the emergency success status,
        /// and ERROR_NUMBERSUPPLY shares 4 with EMERGENCY_STATUS_LOCATION.
        /// </summary>
        public const int SUCCESS = 0;
        public const int ERROR_NUMBERSUPPLY = 4;
        public const int ERROR_METER = 22;
        public const int EXISTING_SUPPLY = 31;
        public const int REGISTERED = 15;
        /// <summary>
        /// AGREEMENT_TYPE and AGREEMENT_OPTION hold the same text as two separate constants, so
        /// changing one does not change the other.
        /// </summary>
        public const string AGREEMENT_TYPE = "DIG1";
        public const string AGREEMENT_OPTION = "DIG1";
        public const string AGREEMENT_OPTION_FARO = "1";
        public const string AGREEMENT_ACCREDITATION_TYPE = "Propietario";
        public const string AGREEMENT_PERSON_TYPE = "Persona Natural";
        public const string AGREEMENT_REQUEST_ATTENTION_TYPE = "Requerimiento";
        public const string AGREEMENT_REQUEST_SUBJECT = "Cliente Genera Convenio Digital";
        public const string AGREEMENT_REQUEST_STATUS = "ESTA007";
        public const string AGREEMENT_REQUEST_FAVORABILITY = "14";
        public const string AGREEMENT_REQUESST_TYPE = "MOT005";
        public const string AGREEMENT_REQUEST_SUBTYPE = "SUBMOT_087";
        public const string AGREEMENT_ENTRY_TYPE = "01236000000On9HAAS";
        /// <summary>
        /// Read as inclusive bounds, 2 through 6 give five choices. The first value must stay no
        /// greater than the last for that span to be non-empty.
        /// </summary>
        public const int AGREEMENT_FIRST_QUOTAS_OPTION = 2;
        public const int AGREEMENT_LAST_QUOTAS_OPTION = 6;
        public const string AGREEMENT_RESPONSIBLE = "00G1o0000029hQPEAY";
        public const string PAYMENT_METHODS_CHANNEL_CODE = "OHCO";
        public const string PAYMENT_METHODS_COMPANY_ID_COLLECTOR_CODE = "3";
        public const string PAYMENT_METHODS_URL_RESPONSE = "voltia.example";
        /// <summary>
        /// The value ends with "transaction_id=", so an identifier appended directly completes the
        /// query string. For example, appending "123" yields a URL ending in "transaction_id=123".
        /// </summary>
        public const string URL_PDF_TICKETPAYMENT = "https://rdd.voltia.example/btnRDD/webservices/comprobante?transaction_id=";
        /// <summary>
        /// These two values have the key=value shape of a query-string pair, with the same key and
        /// the values ERR and OK. A substring search is case-sensitive by default in .NET, so the
        /// exact casing matters.
        /// </summary>
        public const string UNREALIZED_PAYMENT = "transaction_status=ERR";
        public const string PAYMENT_MADE = "transaction_status=OK";
        /// <summary>
        /// The status is 1 or -1 as an int. The -1 is the same value as WITHOUT_CONNECTION.
        /// </summary>
        public const int PAYMENT_STATUS_OK = 1;
        public const int PAYMENT_STATUS_NOOK = -1;
        public const string PAYMENT_METHODS_COMPANY_ID_BILLING = "3";
        public const string PAYMENT_METHODS_PAYMENT_METHOD_CODE = "DP";
        public const string PAYMENT_METHODS_DESCRIPTION_TWO_BY_DEFAULT_CODE = "Apellido";
        public const string PAYMENT_METHODS_QUANTITY_BY_DEFAULT_CODE = "1";
        /// <summary>
        /// The base ends with "?input=" and the country suffix begins with "&amp;", so they join as
        /// base + text + suffix. For example, the text "Calle 1" URL-encoded becomes "Calle%201",
        /// followed by "&amp;components=country:CO". The text has to be encoded before it is
        /// appended, because it lands directly in the query string.
        /// </summary>
        public const string AUTOCOMPLETE_GOOGLE_API = "https://maps.googleapis.com/maps/api/place/autocomplete/json?input=";
        public const string AUTOCOMPLETE_GOOGLE_COUNTRY = "&components=country:CO";
        /// <summary>
        /// This base has no "?" at the end, unlike the autocomplete base above. Query parameters
        /// appended to it therefore have to begin with "?".
        /// </summary>
        public const string GEO_CODING_GOOGLE_API = "https://maps.googleapis.com/maps/api/geocode/json";
        public const string URL_NOT_FOUND = "No se ha encontrado URL";
        public const string ERR001 = "ERR001";
        public const string ERR002 = "ERR002";
        public const string ERR003 = "ERR003";
        public const string ERR004 = "ERR004";
        public const string ERR005 = "ERR005";
        public const string ERR006 = "ERR006";
        public const string RECEIPT_TYPE = "CP01";
        /// <summary>
        /// The trailing space separates a number appended directly after the text, as with the
        /// labels above.
        /// </summary>
        public const string OBSERVATION = "COMPROBANTE CP01 CTA CTO ";
        /// <summary>
        /// BUSINESS_CODE holds the same "ENE" as BUSSINESCODE[0], but as its own literal. Changing
        /// the array entry does not change this constant.
        /// </summary>
        public const string BUSINESS_CODE = "ENE";
        public const string CHANNEL_CODE = "APP";
        /// <summary>
        /// CHANNEL_CODE and AL_CHANNEL both hold "APP", and CAMPAIGN_CODE holds the same "082" as
        /// ATS_PROCESS_NEW. Each is an independent literal.
        /// </summary>
        public const string CHANNEL_CODE_NEW = "APL";
        public const string CAMPAIGN_CODE = "082";
        public const string NIF = "CO10101";
        public const string ATS_PROCESS = "011";
        public const string ATS_PROCESS_NEW = "082";
        public const string ATS_TYPE_OBJECT_LOCK = "06";
        public const string ATS_MAIL_TEMPLATE = "<!DOCTYPE html><html xmlns='http://www.w3.org/1999/xhtml'><head><meta http-equiv='Content-Type' content='text/html; charset=utf-8' /><meta http-equiv='Content-Type' content='text/html; charset=ISO-8895-1' /><meta name='viewport' content='width=device-width, initial-scale=1.0'/><title>Solicitud de plazo de pago exitoso</title><style type='text/css'>body{background:white;}td{font-family:Arial,Helvetica,sans-serif;font-size:12px;color:#4a4a4a}h1,h2,h3,h4,h5,h6{color:black;line-height:100%!important;margin:0 !important;line-height:100%}#outlook a{padding:0;color:#FD6600!important;text-decoration:none!important}body{width:100% !important;-webkit-text-size-adjust:100%;-ms-text-size-adjust:100%;margin:0;padding:0}span{font-size:15px;line-height:1.2;margin:0;padding:0}.ExternalClass{width:100%}.ExternalClass, .ExternalClass p, .ExternalClass span, .ExternalClass font, .ExternalClass td, .ExternalClass div{line-height:100%}#backgroundTable{width:600px!important;line-height:100%}img{outline:none;text-decoration:none;border:0 none;-ms-interpolation-mode:bicubic;line-height:100%}a img{border:0 none;vertical-align:middle;padding-right:0px;outline:none;text-decoration:none}p{margin:0px 0px!important;padding:5px}table{border-collapse:collapse;mso-table-lspace:0pt;mso-table-rspace:0pt;border-spacing:0}table td{border-collapse:collapse}table a{text-decoration:none!important}a,a:link{color:#FFF;text-decoration:none!important}.urlb{color:#FF0F64!important;text-decoration:none!important}.image_fix{display:inline-block!important}.footer{background-color:#fff;color:#4c4c4c;font-size:8px;padding:15px 35px;line-height:100%;text-align:center}.body{font-size:16px}p img{border:none;vertical-align:middle;padding-right:0px}.image_fix{display:block!important}.rrss{font-size:12px;font-weight:bold;padding:5px 0px}@media (min-width:0px) and (max-width:300px){.ajustwo{width:100%!important;display:block!important;margin:0 auto!important;padding:5px!important}}@media (min-width:0px) and (max-width:450px){.wrapper2{width:100% !important}.footer_img{width:90%!important;height:auto !important}}@media (min-width:0px) and (max-width:550px){#backgroundTable{width:100% !important}.wrapper{width:100% !important}.footer_res{width:33.33% !important}.textfoo{font-size:8px!important;font-weight:normal!important}.cxc{width:100%!important}}</style></head><body><table bgcolor='#FFFFFF' width='600' cellpadding='0' cellspacing='0' border='0' id='backgroundTable' align='center'><tr><td align='center' style='padding-left:25px; padding-right:25px; padding-top:10px; padding-bottom:10px; font-size: 10px' class='Wrapper'><span style='font-size: 10px!important;'>Si no puedes ver este correo <a style='color: #FF0F64; text-decoration: none' href='https://www.voltia.example/es.html' class='urlb'> haz clic aquí.</a></span></td></tr><tr><td width='600' class='wrapper'><img src='https://images.voltia.example/lib/fe9213727c61027d75/m/6/7135f1aa-7f78-42c8-a82a-9d306d48cf03.png' alt='Solicitud de plazo para pago exitoso - Voltia' width='600' style='max-width: 600px' class='image_fix cxc'></td></tr><tr><td style='font-size: 26px; padding: 25px' align='center'> Hola<span style='color: #ff0f64; font-size: 26px; font-weight: bold'> @user</span></td></tr><tr><td style='color:#4c4c4c; font-size: 15px; padding: 0px 15%' align='center'> Tu solicitud para ampliar el plazo de pago de tu factura fue<br /><span style='color: #ff0f64; font-size: 18px; font-weight: bold'> generado con éxito.</span><br /><br /> Recuerda que la nueva <strong>Fecha limite de pago</strong> es el:</td></tr><tr><td align='center' style='padding: 25px'><table width='270px' class='wrapper2'><tr bgcolor='#41b9e6'><td style='color:#4c4c4c; font-size: 20px; color: #FFFFFF; padding: 25px' align='center'><strong>@NewDatePay</strong></td></tr></table></td></tr><tr><td style='color:#4c4c4c; font-size: 15px; padding: 0px 15% 25px' align='center'> Ten en cuenta que se generarán intereses de mora hasta que se efectúe el pago.</td></tr><tr bgcolor='#EFEFEF'><td align='center' style='padding: 25px 15%'> Si tienes alguna solicitud adicional, te presentamos nuestros canales digitales en los que puedes realizar tus tramites y/o consultas.<br /><br /><table width='300px' align='center' cellpadding='2' cellspacing='0' border='0' class='wrapper2'><tr><td width='72' valign='top' align='center' class='ajustwo'><a href='https://www.voltia.example/es/personas/servicio-al-cliente/horarios-centros-servicio.html' target='_blank'><img src='https://images.voltia.example/lib/fe9213727c61027d75/m/6/d1773408-b7e2-4df9-975a-fc5e5c4618d6.png' width='72' style='max-width:72px' alt='web' class='image_fix cxc'></a></td><td width='72' valign='top' align='center' class='ajustwo'><a href='https://www.voltia.example/es/personas/app.html' target='_blank'><img src='https://images.voltia.example/lib/fe9213727c61027d75/m/6/4a9991ce-a83c-4919-bcbd-ebb7f4a9bea7.png' width='72' style='max-width: 72px' alt='app' class='image_fix cxc'></a></td><td width='92' valign='top' align='center' class='ajustwo'><a href='https://api.whatsapp.com/send?phone=573000000002' target='_blank'><img src='https://images.voltia.example/lib/fe9213727c61027d75/m/6/315a9a3e-c1fe-46db-8e18-10d0e9c2112e.png' width='92' style='max-width: 92px' alt='Whatsapp' class='image_fix cxc'></a></td><td width='72' valign='top' align='center' class='ajustwo'><a href='https://webchat.chatvendor.example/voltia' target='_blank'><img src='https://images.voltia.example/lib/fe9213727c61027d75/m/6/6df232f5-1730-4b9a-a95f-c7d79bac570b.png' width='72' style='max-width: 72px' alt='chat' class='image_fix cxc'></a></td></tr></table></td></tr><tr><td style='font-size: 15px; padding: 25px 25px' align='center'>Cualquiera que sea tu energía,<br /> hay una solución <strong style='color: #ff0f64'>Voltia</strong> para ti.</td></tr><tr><td><table cellpadding='0' cellspacing='0' border='0'><tr><td width='240' class='footer_res'><table align='center' class='footer_img'><tr align='center'><td align='center' style='color:#333333;' class='textfoo'><strong>Sigue @voltiaenergia en</strong></td></tr><tr><td height='7' class='hidden'></td></tr><tr><td><table align='center'><tr><td><a href='http://www.facebook.com/voltiaenergia' target='_blank'><img class='footer_img' src='http://assets.voltia.example/2019/mails/junio/20190613_Notificacion-pago/images/logo_fb.png' width='36' alt='Facebook' /></a></td><td><a href='http://twitter.com/voltiaenergia' target='_blank'><img class='footer_img' src='http://assets.voltia.example/2019/mails/junio/20190613_Notificacion-pago/images/logo_tw.png' width='36' alt='twitter' /></a></td><td><a href='https://www.youtube.com/VoltiaEnergia' target='_blank'><img class='footer_img' src='http://assets.voltia.example/2019/mails/junio/20190613_Notificacion-pago/images/logo_yt.png' width='36' alt='youtube' /></a></td><td><a href='https://co.linkedin.com/company/voltia' target='_blank'><img class='footer_img' src='http://assets.voltia.example/2019/mails/junio/20190613_Notificacion-pago/images/logo_in.png' width='36' alt='linkedin' /></a></td></tr></table></td></tr></table></td><td width='190' class='footer_res' align='center'><table><tr><td align='center'><img class='footer_img' src='http://assets.voltia.example/2019/mails/junio/20190613_Notificacion-pago/images/logo_wyp.png' width='163' alt='whats your power' /></td></tr></table></td><td width='170' class='footer_res' align='center'><table><tr><td align='center'><a href='https://www.voltia.example' target='_blank'><img class='footer_img' src='http://assets.voltia.example/2019/mails/junio/20190613_Notificacion-pago/images/logo_voltia.png' width='130' alt='voltia' /></a></td></tr></table></td></tr><tr><td height='15'></td></tr></table></td></tr></table></body></html><custom name='opencounter' type='tracking'/>";

        public const string METER_READING_COUNTRY_CODE = "COLOMBIA";
        public const string AL_CHANNEL = "APP";
        public const string FLAG_USER_CONTENT = "1";
        public const double ACCURACY = 0.5;
        /// <summary>
        /// This is the text "false", not a bool. bool.ToString() produces "False", which an ordinal
        /// comparison treats as different.
        /// </summary>
        public const string BILLING_CYCLE_ONLY = "false";
        /// <summary>
        /// OUT_BILLING and INSIDE_BILLING are the strings "0" and "1", so they are compared as
        /// text, not as the integers of the same value.
        /// </summary>
        public const string OUT_BILLING = "0";
        public const string INSIDE_BILLING = "1";
        public const string OUT_BILLYNG_MESSAGE = "Hoy no corresponde ingresar la lectura de tu medidor. Puedes verificar la  fecha en el módulo de ver factura.";
        public const string COUNTRY_CODE_CO = "CO";
        /// <summary>
        /// "+57" has 3 characters and PHONE_LENGTH_WITHOUT_PREFIX is 10, so 3 + 10 gives the
        /// PHONE_LENGTH of 13. If the prefix or either length changes, the other two have to be
        /// kept consistent with it.
        /// </summary>
        public const string PHONE_CODE_CO = "+57";
        public const int PHONE_LENGTH = 13;
        public const int PHONE_LENGTH_WITHOUT_PREFIX = 10;
        /// <summary>
        /// Each of these word constants equals its own name as an int, from 0 through 9 here and 10
        /// through 12 further down. They carry no other meaning defined in this class.
        /// </summary>
        public const int ZERO = 0;
        public const int ONE = 1;
        public const int TWO = 2;
        public const int THREE = 3;
        public const int FOUR = 4;
        public const int FIVE = 5;
        public const int SIX = 6;
        public const int SEVEN = 7;
        public const int EIGHT = 8;
        public const int NINE = 9;
        /// <summary>
        /// The names and the two-digit codes pair up by suffix: FACT with "01", COMP with "02",
        /// CONV with "03" and AJUS with "04". Adding a document type means adding both a name and a
        /// code with the same suffix.
        /// </summary>
        public const string BARCODE_DOCUMENT_TYPE_FACT = "Factura";
        public const string BARCODE_DOCUMENT_TYPE_COMP = "Comprobante";
        public const string BARCODE_DOCUMENT_TYPE_CONV = "Convenio";
        public const string BARCODE_DOCUMENT_TYPE_AJUS = "Ajustes";
        public const string BARCODE_DOCUMENT_TYPE_FACT_NUM = "01";
        public const string BARCODE_DOCUMENT_TYPE_COMP_NUM = "02";
        public const string BARCODE_DOCUMENT_TYPE_CONV_NUM = "03";
        public const string BARCODE_DOCUMENT_TYPE_AJUS_NUM = "04";
        public const int TEN = 10;
        public const int ELEVEN = 11;
        public const int TWELVE = 12;
        public const string CO_ORIGIN_SYSTEM_OH = "OH";
        public const string COL_ORIGIN_SYSTEM = "COLSAP";
        /// <summary>
        /// RESULT_CODE_OK, RESULT_CODE_0, RESULT_CODE_000 and RESULT_CODE_001 repeat the values of
        /// RESULT_CODE_OK_GOOD, RESULT_CODE_00, RESULT_CODE_03 and RESULT_CODE_01 above as separate
        /// literals. Either name of a pair compares equal to the same text.
        /// </summary>
        public const string RESULT_CODE_OK = "OK";
        public const string RESULT_CODE_0 = "0";
        public const string RESULT_CODE_000 = "000";
        public const string RESULT_CODE_001 = "001";
        public const string RESULT_CODE_002 = "002";
        public const string RESULT_CODE_003 = "003";
        public const string RESULT_CODE_004 = "004";
        public const string RESULT_CODE_005 = "005";
        public const string RESULT_CODE_006 = "006";
        public const string RESULT_CODE_007 = "007";
        public const string RESULT_CODE_008 = "008";
        public const string RESULT_CODE_009 = "009";
        public const string RESULT_CODE_010 = "010";
        public const string RESULT_CODE_011 = "011";
        /// <summary>
        /// ZERO_CALENDAR is the string "0", equal to RESULT_CODE_0 and RESULT_CODE_00, and not
        /// equal to "000".
        /// </summary>
        public const string ZERO_CALENDAR = "0";
        public const string CALENDAR_ERROR = "No se encontraron resultados";
        /// <summary>
        /// CALENDAR_ERROR_COD holds the same "009" as RESULT_CODE_009. Because both are strings, a
        /// code returned as "9" would match neither.
        /// </summary>
        public const string CALENDAR_ERROR_COD = "009";
        public const string CHANNEL_2 = "CAN002";
        public const string PASSWORD_1 = "<PASSWORD_1>";
    }
}
