#nullable enable

namespace Common.functions
{
    /// <summary>
    /// Peru-specific texts, codes and limits shared across screens. Members declared const are
    /// copied into calling code at compile time, so a caller in another assembly keeps the old
    /// value until it is rebuilt. Members declared static are read at run time and any code can
    /// reassign them.
    /// </summary>
    public class CommonsConstantsPE
    {
        /// <summary>
        /// Tag of the app in the crash system Android (Currently AppCenter)
        /// </summary>
        public const string TAG_APPCENTER_PE = "";

        /// <summary>
        /// Tag of the app in the crash system Ios (Currently AppCenter)
        /// </summary>
        public const string TAG_APPCENTER_IOS_PE = "YOUR_APPCENTER_IOS_APP_SECRET";

        /// <summary>
        /// Static rather than const, so the text can be replaced at run time and cannot serve as a
        /// case label or attribute argument.
        /// </summary>
        public static string INVALID_LOCATION_SELECTED = "La dirección seleccionada no tiene datos suficientes, elija otro punto en el mapa.";

        public static string INVALID_DATA_LOGIN = "Los datos no son correctos, por favor revísalos e intenta nuevamente.";

        /// <summary>
        /// PE country code
        /// </summary>
        public const string PE_COUNTRY = "PE";

        /// <summary>
        /// PE language code
        /// </summary>
        public const string PE_LANGUAGE = "ES";

        /// <summary>
        /// PE origin system code
        /// </summary>
        public const string PE_ORIGIN_SYSTEM = "EDEL";

        /// <summary>
        /// PE company code
        /// </summary>
        public const string PE_COMPANY_CODE = "1";

        /// <summary>
        /// PE general message of invalid email
        /// </summary>
        public const string MESSAGE_GLOBAL_INVALIDEMAIL = "Revisa tu correo, parece que no está correcto.";

        public const string MESSAGE_GLOBAL_RESEND_OTP = "Te hemos reenviado el código de verificación.";

        /// <summary>
        /// PE otp fail
        /// </summary>
        public const string MESSAGE_OTP_FAIL = "Lo sentimos, la funcionalidad no está disponible en estos momentos. Inténtalo nuevamente.";

        /// <summary>
        /// PE dialog with title sorry
        /// </summary>
        public const string SORRY = "Lo sentimos";

        /// <summary>
        /// PE alert error message
        /// </summary>
        public const string DESCRIPTION_ERROR_VIEW = "En este momento no está disponible \nla aplicación.";

        /// <summary>
        /// PE button in error alert
        /// </summary>
        public const string RETRY = "Reintentar";

        /// <summary>
        /// PE message on recover password email
        /// </summary>
        public const string MESSAGE_RECOVERPASS_TEXT_MAIL = "Ingresa el código de verificación que te enviamos al correo electrónico asociado a tu cuenta.";

        /// <summary>
        /// PE whatsapp button subtitle
        /// </summary>
        public const string WHATSAPP_BUTTON_SUBTITLE = "Digita Opción 6";

        /// <summary>
        /// Digits only, country code first with no plus sign, unlike the "+51" form in COUNTRY_PERU
        /// and PHONE_CODE_PE.
        /// </summary>
        public const string WHATSAPP_NUMBER = "51900000000";

        /// <summary>
        /// PE message on recover password invalid user
        /// </summary>
        public const string MESSAGE_RECOVERPASS_INVALIDUSER = "No encontramos tus datos,\n¿ya te registraste en la aplicación?";

        /// <summary>
        /// PE message on recover password invalid code
        /// </summary>
        public const string MESSAGE_RECOVERPASS_INVALIDCODE = "Debes ingresar un código válido.";
        /// <summary>
        /// These texts state their limits literally and do not read PASSWORD_VALIDATION_MIN_LARGE
        /// or PASSWORD_VALIDATION_MAX_LARGE, so a change to those numbers needs a matching edit
        /// here.
        /// </summary>
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_MINCHARACTERS = "Debe tener mínimo 8 caracteres.";
        /// <summary>
        /// Same wording as MESSAGE_RECOVERPASS_INVALIDPASS_MINCHARACTERS. Each is a separate
        /// literal and must be edited on its own.
        /// </summary>
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_BETWEEN_CHARACTERS = "Debe tener mínimo 8 caracteres.";
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_NUMBER = "Debe tener al menos un número.";
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_CHARACTERS = "Debe tener al menos una letra.";
        public const string MESSAGE_RECOVERPASS_INVALIDREENTERPASS = "Debes ingresar la misma contraseña.";

        public const string MESSAGE_RECOVERPASS_INVALIDREENTERNEWPASS = "Debes ingresar una contraseña diferente.";

        public const string MESSAGE_RECOVERPASS_INVALIDPASSWORD = "Revisa tu contraseña, no está correcta.";
        public const string MESSAGE_RECOVERPASS_NULL_PASSWORD = "No puede estar vacía";
        public const string MESSAGE_RECOVERPASS_UPPERCASE = "Debe tener al menos una mayúscula.";
        public const string MESSAGE_RECOVERPASS_LOWERCASE = "Debe tener al menos una minúscula.";
        public const string MESSAGE_RECOVERPASS_SPECIALCHAR = "Debe tener al menos un símbolo (Ejemplo:#,$,%...).";
        public const string MESSAGE_RECOVER_PASS_INVALID_OLD_PASS = "Revisa tu contraseña, no está correcta";

        /// <summary>
        /// PE message on create profile invalid name
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDNAME = "Revisa tu nombre, parece que no está correcto.";

        /// <summary>
        /// PE message on create profile invalid surName
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDSURNAME = "Revisa tu apellido, parece que no está correcto.";

        /// <summary>
        /// PE message on create profile invalid email
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDEMAIL = "Revisa tu correo, parece que no está correcto.";

        /// <summary>
        /// PE message on create profile invalid phone
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDPHONE = "Revisa el formato del número Ej: +51912345678.";

        /// <summary>
        /// PE message on create profile invalid phone
        /// </summary>
        public const string MESSAGE_CHECKIN_NO_PREFIX_INVALIDPHONE = "Revisa el formato del número Ej: 912345678.";

        /// <summary>
        /// PE message on create profile invalid phone fixed
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDPHONE_FIXED = "Ingresa un teléfono móvil de 7 cifras.";

        /// <summary>
        /// PE message on create profile invalid password
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDPASSWORD = "Tu contraseña debe tener mínimo 8 caracteres.";
        /// <summary>
        /// Same text as MESSAGE_CHECKIN_INVALIDPASSWORD. Editing one leaves the other unchanged.
        /// </summary>
        public const string PE_MESSAGE_CHECKIN_INVALIDPASSWORD = "Tu contraseña debe tener mínimo 8 caracteres.";

        /// <summary>
        /// PE message on create profile invalid re-enter password
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDREENTERPASSWORD = "Debes ingresar la misma contraseña.";

        /// <summary>
        /// PE message on create profile invalid DNI
        /// </summary>
        public const string MESSAGE_CHECKIN_Dni = "Revisa tu DNI, parece que no está correcto.";

        /// <summary>
        /// PE message on create profile invalid CE
        /// </summary>
        public const string MESSAGE_CHECKIN_Ce = "Introduce 12 caracteres";

        /// <summary>
        /// PE privacy policy url on create profile
        /// </summary>
        public const string CHECKIN_URL_PRIVACY = "https://www.distribution.example/es/footer/politica-de-privacidad.html";

        /// <summary>
        /// PE additional uses clause url on create profile
        /// </summary>
        public const string CHECKIN_URL_OTHERS_PURPOSES = "https://www.distribution.example/es/footer/clausula-de-usos-adicionales.html";

        public const string PARAMETER_CLIENTTYPE_LATAM = "PERSONA";

        public const string MESSAGE_REGISTERED = "Ya estás registrado en la aplicación. Por seguridad cambia tu contraseña.";

        // iOS dialog buttons
        public const string IOS_BACK_BUTTON = "Atrás";
        public const string IOS_OK_BUTTON = "Aceptar";
        public const string IOS_CLOSE_BUTTON = "Cerrar";
        public const string IOS_CHANGE_PASS_BUTTON = "Cambiar contraseña";
        /// <summary>
        /// Same caption as IOS_CLOSE_BUTTON, so cancel and close buttons read identically.
        /// </summary>
        public const string IOS_CANCEL_BUTTON = "Cerrar";
        public const string IOS_GO_REGISTER_BUTTON = "Registrar";

        /// <summary>
        /// Like the other dialog texts below, these are static fields. They can be reassigned at
        /// run time and are not constant expressions.
        /// </summary>
        public static string MESSAGE_DIALOG_INVALIDDATA = "Ocurrió un error, por favor inténtelo de nuevo más tarde.";
        public static string MESSAGE_DIALOG_EXISTING_FIELDS = "Uno de los campos ingresados ya está registrado. Verifica e intenta nuevamente";
        public static string MESSAGE_DIALOG_SYSTEMERROR = "Lo sentimos, por ahora no está disponible la aplicación. Intenta ingresar más tarde.";
        public static string MESSAGE_DIALOG_WITHOUTCONNECTION = "No podemos detectar una conexión a internet en este momento. Revisa si tienes datos activados o estás conectado a una red wifi.";
        /// <summary>
        /// The quoted words repeat the captions of IOS_GO_REGISTER_BUTTON and IOS_CLOSE_BUTTON.
        /// Renaming either button leaves this text naming the old caption.
        /// </summary>
        public static string MESSAGE_DIALOG_ENELID_FALSE = "El email o celular ingresado no está registrado.\nPara realizar el registro elegir \"Registrar\" o \"Cerrar\" para volver atrás";

        public static string MESSAGE_DIALOG_REGISTER_OK = "Tu cuenta ha sido creada con éxito.";

        /// <summary>
        /// PE dialog with message on recover password email ok
        /// </summary>
        public static string MESSAGE_DIALOG_RESET_PASS_OK = "Hola, tú contraseña fue cambiada de manera exitosa.";

        /// <summary>
        /// PE dialog with message on recover username email ok
        /// </summary>
        public static string MESSAGE_DIALOG_RESET_USERNAME_OK = "Hola, tú usuario fue cambiado de manera exitosa.";

        /// <summary>
        /// PE message on recover password otp
        /// </summary>
        public static string MESSAGE_DIALOG_INVALID_OTP = "El código es incorrecto, por favor revise e inténtelo de nuevo.";

        /// <summary>
        /// PE message on recover password otp server fail
        /// </summary>
        public static string MESSAGE_DIALOG_OTP_SERVER_FAIL = "El servicio de envío de códigos de seguridad no está disponible en este momento, inténtalo de nuevo mas tarde.";
        public static string MESSAGE_DIALOG_EXPIRED_OTP = "El código de verificación ha expirado, por favor solicite uno nuevo.";

        /// <summary>
        /// PE special message on create profile with existing Personal Id
        /// </summary>
        public static string MESSAGE_DIALOG_EXISTING_PERSONALID = "El RUT introducido ya está registrado, por favor revise los datos introducidos.";

        /// <summary>
        /// PE special message on create profile with existing Email
        /// </summary>
        public static string MESSAGE_DIALOG_EXISTING_EMAIL = "El correo electrónico introducido ya está registrado, por favor revise los datos introducidos.";

        /// <summary>
        /// PE special message on create profile with existing Phone
        /// </summary>
        public static string MESSAGE_DIALOG_EXISTING_PHONE = "El teléfono móvil introducido ya está registrado, por favor revise los datos introducidos.";

        /// <summary>
        /// PE special message on create profile with existing user
        /// </summary>
        public static string MESSAGE_DIALOG_EXISTING_USER = "El usuario introducido ya está registrado.";

        /// <summary>
        /// PE special message on modify profile with non-Existing user
        /// </summary>
        public static string MESSAGE_DIALOG_NOT_EXIST_RUT = "No es posible modificar el usuario para el identificador introducido.";

        /// <summary>
        /// PE special message on show when sometimes is not possible save on salesforce
        /// </summary>
        public static string MESSAGE_DIALOG_SALESFORCE_ERROR = "Se ha producido un inconveniente para crear tu Registro Único Privara. Disponemos de todos nuestros canales de atención para soluconarlo. Contáctanos.";

        /// <summary>
        /// PE special message on show when sometimes is not possible delete profile
        /// </summary>
        public static string MESSAGE_DIALOG_DELETE_PROFILE_ERROR = "Hubo un problema al intentar eliminar tu perfil. Inténtalo de nuevo.";

        /// <summary>
        /// PE special message on show when profile is deleted succesfully
        /// </summary>
        public static string MESSAGE_DIALOG_DELETE_PROFILE_CORRECT = "Su cuenta ha sido eliminada exitosamente, para volver al Home pulse aceptar.";

        /// <summary>
        /// PE special message on show when profile of social media is created Successfully
        /// </summary>
        public static string MESSAGE_DIALOG_REGISTER_PROFILE_RRSS_CORRECT = "Su cuenta de Redes Sociales ha sido creada exitosamente, Para ir al Login pulsa en aceptar.";

        /// <summary>
        /// PE special message on show when not exist number supply
        /// </summary>
        public static string MESSAGE_DIALOG_SUPPLY_DONT_EXIST = "Lo sentimos, el número de suministro ingresado no existe, Revísalo e intenta nuevamente.";

        /// <summary>
        /// PE message on show when the client has no debt
        /// </summary>
        public static string MESSAGE_DIALOG_WITHOUT_DEBT = "Cliente sin deuda.";

        /// <summary>
        /// Same value as SUCCESS, but declared static int rather than const. It can be reassigned
        /// and cannot appear as a case label, so a switch on result codes has to use SUCCESS.
        /// </summary>
        public static int NO_ERROR_GENERAL = 0;

        /// <summary>
        /// PE special message on add supply when the number of client is invalid
        /// </summary>
        public const string MESSAGE_ADDSUPPLY_INVALIDNUMBERCLIENT = "Revisa el número de cliente, no está correcto.";

        /// <summary>
        /// PE special message on add supply when the number of ticket is invalid
        /// </summary>
        public const string MESSAGE_ADDSUPPLY_INVALIDNUMBERTICKET = "Revisa el número de recibo, no está correcto.";

        /// <summary>
        /// Ends in a space so a value can be appended directly; TEXT_LABEL_SUPPLY plus the value
        /// reads "Suministro " followed by it.
        /// </summary>
        public const string TEXT_LABEL_SUPPLY = "Suministro ";

        /// <summary>
        /// Trailing space kept for the same reason as TEXT_LABEL_SUPPLY.
        /// </summary>
        public const string TEXT_LABEL_CLIENT_NUMBER = "Nº de cliente ";

        /// <summary>
        /// Trailing space kept for the same reason as TEXT_LABEL_SUPPLY.
        /// </summary>
        public const string TEXT_LABEL_CASE_NUMBER = "Nº de caso ";

        /// <summary>
        /// Dial codes keep the leading plus sign. COUNTRY_PERU has the same value as PHONE_CODE_PE.
        /// </summary>
        public const string COUNTRY_PERU = "+51";
        public const string COUNTRY_EEUU = "+1";
        public const string COUNTRY_SPAIN = "+34";
        public const string COUNTRY_CHILE = "+56";
        public const string COUNTRY_ITALY = "+39";
        public const string COUNTRY_COLOMBIA = "+57";
        public const string COUNTRY_ARGENTINA = "+54";
        public const string COUNTRY_BRAZIL = "+55";
        public const string COUNTRY_FRANCE = "+33";
        /// <summary>
        /// A display label rather than a dial code. It has no plus sign and no digits, so code that
        /// reads these values as prefixes must treat it separately.
        /// </summary>
        public const string COUNTRY_CODE_OTHERS = "Otro";

        /// <summary>
        /// Emergency blackout form title
        /// </summary>
        public const string EMERGENCY_BLACKOUT_FORM_REASON_TITLE = "Motivo*";

        /// <summary>
        /// Message 1 to show in support section of emergency blackout
        /// </summary>
        public const string EMERGENCYBLACKOUT_RESPONSE_TEXT_001 = "Revisaremos esta emergencia a la brevedad. " + "Hemos creado un número de caso para que puedas darle seguimiento.";

        /// <summary>
        /// Message 2 to show in support section of emergency blackout
        /// </summary>
        public const string EMERGENCYBLACKOUT_RESPONSE_TEXT_002 = "Este caso ha sido creado anteriorente.";

        /// <summary>
        /// Reason 1 for emergency blackout
        /// </summary>
        public const string EMERGENCY_BLACKOUT_FORM_REASON_O1 = "En mi casa";

        /// <summary>
        /// Reason 2 for emergency blackout
        /// </summary>
        public const string EMERGENCY_BLACKOUT_FORM_REASON_02 = "En varias casas cercanas a la mía";

        /// <summary>
        /// Title for onBoarding, item 1
        /// </summary>
        public const string ONBOARDING_TITLE_CONSUMTION = "Conoce tu consumo";

        /// <summary>
        /// Title for onBoarding, item 2
        /// </summary>
        public const string ONBOARDING_TITLE_PAYMENT = "Paga en línea";

        /// <summary>
        /// Title for onBoarding, item 3
        /// </summary>
        public const string ONBOARDING_TITLE_REPORT = "Reporta un corte";

        /// <summary>
        /// Content for onBoarding, item 1
        /// </summary>
        public const string ONBOARDING_CONTENT_CONSUMTION = "Revisa la información de tu consumo eléctrico, pagos y recibos de los últimos tres años.";

        public const string ONBOARDING_CONTENT_PAYMEMT = "Conoce tu deuda mensual y paga mediante tu celular de forma rápida y segura.";

        /// <summary>
        /// Content for onBoarding, item 3
        /// </summary>
        public const string ONBOARDING_CONTENT_REPORT = "Avísanos si se corta la energía en tu hogar o si detectas algún problema en el alumbrado público.";

        public const string CHANGE_PASWORD_TITLE = "Cambiar Contraseña";

        /// <summary>
        /// Repeats 6 and 12 literally instead of reading PASSWORD_VALIDATION_MIN_LARGE and
        /// PASSWORD_VALIDATION_MAX_LARGE.
        /// </summary>
        public const string CHANGE_PASSWORD_INVALID_PASS_BETWEEN_CHARACTERS = "Tu contraseña debe tener entre 6 y 12 caracteres.";
        public const string CHANGE_PASSWORD_INVALID_PASS_NUMBER = "Tu contraseña debe tener al menos un número.";
        public const string CHANGE_PASSWORD_INVALID_PASS_LETTERS = "Tu contraseña debe tener al menos una letra.";
        public const string CHANGE_PASSWORD_INVALID_REENTERPASS = "Debes ingresar la misma contraseña.";
        public const string CHANGE_PASSWORD_INVALID_PASSWORD = "Revisa tu contraseña, no está correcta.";
        public const string CHANGE_PASSWORD_INVALID_SAME_CURRENT_PASSWORD = "Tu nueva contraseña debe ser diferente a la actual.";

        /// <summary>
        /// The following constants are for fixed rate bt5_punta
        /// </summary>
        public const string FIXED_RATE_NAME = "BT5";

        /// <summary>
        /// FIXED_RATE_NAME "BT5" begins with this prefix.
        /// </summary>
        public const string FIXED_RATE_PREFIX = "BT";

        public const string FIXED_RATE_TYPE_NAME = "PUNTA";

        public const string FIXED_RATE_TYPE_CODE = "0";

        /// <summary>
        /// Ends in a space so the value appended after it stays separated.
        /// </summary>
        public const string CHECK_CURRENT_CONSUMPTION_BY_YEAR = "Información de consumo ";

        /// <summary>
        /// Debs codes for current and previous debt
        /// </summary>
        public const string DEBS_CURRENT_DEB_CODE = "DV";

        /// <summary>
        /// Paired with DEBS_CURRENT_DEB_CODE; the two codes differ only in the second letter.
        /// </summary>
        public const string DEBS_PREVIOUS_DEB_CODE = "DA";

        /// <summary>
        /// Debs service which validate fundraiser box
        /// </summary>
        public const string DEBS_SERVICES_FUNDRAISER_BOX_CODE = "";

        /// <summary>
        /// Debs service which validate office
        /// </summary>
        public const string DEBS_SERVICES_OFFICE_CODE = "";

        /// <summary>
        /// Debs service which validate fundraiser
        /// </summary>
        public const string DEBS_SERVICES_FUNDRAISER_CODE = "VNAP";

        public const string DEBTS_SERVICE_ENELX = "VNOH";

        /// <summary>
        /// Debs service which validate credential UAT
        /// </summary>
        public const string DEBS_SERVICES_FUNDRAISER_CREDENCIAL_CODE_UAT = "YOUR_UAT_FUNDRAISER_CREDENTIAL";
        /// <summary>
        /// Debs service which validate credential PRD FULL
        /// </summary>
        public const string DEBS_SERVICES_FUNDRAISER_CREDENCIAL_CODE_PRD = "YOUR_PRD_FUNDRAISER_CREDENTIAL";

        /// <summary>
        /// Debs service which validate id_company
        /// </summary>
        public const string DEBS_SERVICES_ID_COMPANY_CODE = "2";

        /// <summary>
        /// Debs service which validate search_type_code
        /// </summary>
        public const string DEBS_SERVICES_SEARCH_TYPE_CODE = "nro_suministro";

        //Payment method constants
        /// <summary>
        /// message to show evvanix x when it is going to pay
        /// </summary>
        public const string PAYMENT_ENELX_INDICATION_TO_ENTER_EMAIL = "Para realizar el pago debe ingresar su correo electronico:";

        /// <summary>
        /// Payment methods service which validate channel_code
        /// </summary>
        public const string PAYMENT_METHODS_CHANNEL_CODE = "APPE";

        /// <summary>
        /// Payment methods service which validate company_id_collector_code
        /// </summary>
        public const string PAYMENT_METHODS_COMPANY_ID_COLLECTOR_CODE = "2";

        /// <summary>
        /// Payment methods service which validate payment_method_code
        /// </summary>
        public const string PAYMENT_METHODS_PAYMENT_METHOD_CODE = "DP";

        /// <summary>
        /// Payment methods service which validate company_id_billing
        /// </summary>
        public const string PAYMENT_METHODS_COMPANY_ID_BILLING = "1";

        /// <summary>
        /// Payment methods service which validate description_two_by_default_code
        /// </summary>
        public const string PAYMENT_METHODS_DESCRIPTION_TWO_BY_DEFAULT_CODE = "Apellido";

        /// <summary>
        /// Payment methods service which validate description_threee_by_default_code
        /// </summary>
        public const string PAYMENT_METHODS_DESCRIPTION_THREE_BY_DEFAULT_CODE = "1";

		/// <summary>
		/// Payment methods service which validate quantity_by_default_code
		/// </summary>
		public const string PAYMENT_METHODS_QUANTITY_BY_DEFAULT_CODE = "1";

        /// <summary>
		/// Payment methods service which validate url_response
		/// </summary>
		public const string PAYMENT_METHODS_URL_RESPONSE = URL_BASE;

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_PERSONALDATA_MODIFICATION = "Modificación Datos Personales";

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_INVOCEBALLOT_REQUEST = "Solicitud copia de Recibo / Factura";

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_CHECK_WEBSITE = "Consulta Página Web";

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_CHECK_INVOCE = "Consulta facturación";

        //Constants to show in the formContact

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_PAYMENT = "Pagos";

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_METER_READING = "Lectura de medidor";

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_INFOCHECK = "Consulta de información";

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_WITHOUT_LIGHT = "Sin Luz";

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_DAMAGED_ARTIFACT = "Artefacto Dañado";

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_STREET_LIGHTING = "Alumbrado Público";

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_RISK_ACCIDENTS = "Riesgos y accidentes";

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_COMPLAINT_OF_ENERGY_THEFT = "Denuncia hurto de energía";

        /// <summary>
        /// Constant to show in the formContact
        /// </summary>
        public const string FORMCONTACT_TEMPORAL_DAMAGED_ARTIFACT_2017 = "Artefacto Dañado Temporales 2017";

        /// <summary>
        /// Constant to show in the formContact with provider_response
        /// </summary>
        public const string FORMCONTACT_RESPONSE = "Revisaremos el motivo de tu consulta a la brevedad. " + "Hemos creado un número de caso para que puedas darle seguimiento.";

        /// <summary>
        /// Strings to autocomplete text and countries in Peru
        /// </summary>
        public const string AUTOCOMPLETE_GOOGLE_API = "https://maps.googleapis.com/maps/api/place/autocomplete/json?input=";

        /// <summary>
        /// Starts with "&amp;", so it must follow AUTOCOMPLETE_GOOGLE_API and the input text, which
        /// has to be URL-escaped. The components filter country:PE limits autocomplete results to
        /// Peru.
        /// </summary>
        public const string AUTOCOMPLETE_GOOGLE_COUNTRY = "&components=country:PE";

        /// <summary>
        /// No query string is included, so the first parameter appended must start with "?", not
        /// "&amp;".
        /// </summary>
        public const string GEO_CODING_GOOGLE_API = "https://maps.googleapis.com/maps/api/geocode/json";

        /// <summary>
        /// Constants validations
        /// </summary>

        /// password constraints
        public const int PASSWORD_VALIDATION_MIN_LARGE = 6;
        /// <summary>
        /// CHANGE_PASSWORD_INVALID_PASS_BETWEEN_CHARACTERS repeats 6 and 12 as literal text, so
        /// changing either bound needs that message edited too.
        /// </summary>
        public const int PASSWORD_VALIDATION_MAX_LARGE = 12;
        public const int PASSWORD_VALIDATION_EMPTY_LARGE = 0;

        //Profile
        public const int PROFILE_VALIDATION_DNI_LARGE = 8;
        /// <summary>
        /// MESSAGE_CHECKIN_Ce states 12 as literal text, so it has to be kept in step with this
        /// length.
        /// </summary>
        public const int PROFILE_VALIDATION_CE_LARGE = 12;
        public const int PROFILE_VALIDATION_MIN_TEXT_LARGE = 2;
        public const int PROFILE_VALIDATION_EMPTY_LARGE = 0;

        // MyRequest Title
        public const string MY_REQUEST_TITLE = "Estado de casos";

        // URL client
        public const string URL_SEARCH_CLIENT = "https://www.distribution.example/es/personas/consulta-tu-numero-de-cliente.html";
        // goTo
        public const string GO_TO_CLIENT = "0";
        /// <summary>
        /// The goTo values are strings: "1" matches GO_TO_TICKET, while the integer 1 does not.
        /// </summary>
        public const string GO_TO_TICKET = "1";
        // Error codes
        public const int WITHOUT_CONNECTION = -1;
        /// <summary>
        /// Every value in this list is distinct, so all of them can be case labels in one switch.
        /// WITHOUT_CONNECTION equals PAYMENT_STATUS_NOOK (-1) and SUCCESS equals NO_ERROR_GENERAL
        /// (0), so a bare number does not tell those groups apart.
        /// </summary>
        public const int SYSTEM_ERROR = -999;
        public const int INVALID_OTP = 20001;
        public const int OTP_SERVER_FAIL = 40301;
        public const int EXPIRED_OTP = 20002;
        public const int DELETE_PROFILE = 5555;
        public const int CODE_ERROR = 1;
        public const int EXISTING_SUPPLY = 31;
        public const int ERROR_TICKET = 22;
        public const int ERROR_NUMBERSUPPLY = 4;
        public const int REGISTERED = 15;
        public const int INVALID_ERROR = 32;
        public const int DEBS_SERVICES_WITHOUT_DEBT_CODE = 5;
        public const int SUCCESS = 0;

        public const int NOT_SUPPLY = -5;
        public const int WITHOUT_DATA = 204;
        public const int INVALID_DATA = 400;
        public const int UNEXPECTED_ERROR = -100;

        // status code payment institutions
        public const string UNREALIZED_PAYMENT = "transaction_status=ERR";
        /// <summary>
        /// Neither string is a prefix of the other, so a substring test for one never matches the
        /// other.
        /// </summary>
        public const string PAYMENT_MADE = "transaction_status=OK";
        /// <summary>
        /// Integer counterparts of the two status strings above.
        /// </summary>
        public const int PAYMENT_STATUS_OK = 1;
        public const int PAYMENT_STATUS_NOOK = -1;
        /// <summary>
        /// PAYMENT_METHODS_URL_RESPONSE is defined as this constant, so editing URL_BASE changes it
        /// too. The path is already percent-encoded, and escaping it again would turn each % into
        /// %25.
        /// </summary>
        public const string URL_BASE = "https://www.distribution.example/content/dam/distribuidora-per%C3%BA-rebranding/logo_header_version_positiva_blanco.png";
        public const string URL_BASE_EVVANIX_X = "http://www.distribution.example/es/personas/servicios-en-lineax/pago-result.html";

        public const string ONE_PAY = "cl.transbank.onepay";

        // result transbank
        public const string URL_BASE_PAY_OK = "https://rdd.services.example/btnRDD/webservices/OK_page";
        /// <summary>
        /// Ends with "transaction_id=", so the identifier is appended directly and must itself be
        /// URL-safe.
        /// </summary>
        public const string URL_PDF_TICKETPAYMENT = "https://rdd.services.example/btnRDD/webservices/comprobante?transaction_id=";

        //Instructions Meter Reading
        public const string INSTRUCTION_ONE = "No te apoyes, subas rejas o muros para llegar al medidor.";
        public const string INSTRUCTION_TWO = "Pide ayuda o compañía si tu medidor está en el sótano.";
        public const string INSTRUCTION_THREE = "Presta atención a la lectura ingresada para evitar errores posteriores.";
        public const string INSTRUCTION_FOUR = "No toques, ni quites obstáculos que impidan el acceso al medidor. No toques el medidor; tampoco su caja, celda o gabinete..";
        public const string INSTRUCTION_FIVE = "No realices la toma de lectura si el medidor se encuentra obstruido o en un espacio confinado.";
        public const string INSTRUCTION_SIX = "Mantén una distancia con el medidor y ubícate al frente para obtener una foto clara de la lectura. Si existe poca iluminación, utiliza otra fuente de luz.";
        public const string INSTRUCTION_SEVEN = "En caso en que el medidor se ubique por debajo de tu cintura, inclínate/agáchate sin que tus rodillas toquen el piso.";

        // service Meter Reading - no registered
        public const string SELF_READING_REASON = "MOT031";
        public const string SELF_READING_SUB_REASON = "PE362";

        //Register onboarding
        public const string COUNTRY_CODE_PE = "PE";
        /// <summary>
        /// Same value as COUNTRY_PERU. The two are separate constants and change independently.
        /// </summary>
        public const string PHONE_CODE_PE = "+51";
        /// <summary>
        /// A full Peruvian number with its prefix is "+51" (3 characters) plus 9 digits. For
        /// example "+51912345678" is 12 characters, the format quoted in
        /// MESSAGE_CHECKIN_INVALIDPHONE.
        /// </summary>
        public const int PHONE_LENGTH = 12;

        // COUNTRY CODE
        public const string METER_READING_COUNTRY_CODE = "PERU";
        public const string AL_CHANNEL = "APP";
        public const string FLAG_USER_CONTENT = "1";
        // Accuracy
        public const double ACCURACY = 0.5;

        //Constants out of billing
        public const string BILLING_CYCLE_ONLY = "true";
        /// <summary>
        /// These flags are strings, not bool or int. "true", "0" and "1" compare as text, so case
        /// and surrounding whitespace matter.
        /// </summary>
        public const string OUT_BILLING = "0";
        public const string INSIDE_BILLING = "1";
        /// <summary>
        /// The two halves wrap a date. MESSAGE1 ends with "el " and MESSAGE2 starts with ",", so
        /// the date goes between them with no extra spacing.
        /// </summary>
        public const string OUT_BILLYNG_MESSAGE1 = "Hoy no corresponde ingresar la lectura de tu medidor. Por favor inténtalo nuevamente el ";
        public const string OUT_BILLYNG_MESSAGE2 = ", fecha programada para tu próxima lectura.";

        //Chat GPT
        public const string CHATGPT_ALERT_INITIALIZE_TITLE = "Chat Virtual";
        public const string CHATGPT_ALERT_INITIALIZE = "Ha ocurrido un error, ¿Desea iniciar un chat con un asistente virtual?";
        public const string CHATGPT_ALERT_BUTTON = "Contactar a un asesor";
        public const string CHATGPT_URL = "https://www.distribution.example/es/chatbot-support-pe.html";
    }
}
