/*
 * Gathers the Spanish user-facing texts, numeric and string result codes, query-string fragments,
 * rate codes and country settings in one class, with no methods and no logic of its own. Most
 * members are const, so their values are fixed at build time and copied into every project that
 * reads them. The MESSAGE_DIALOG_* group and a few others are static strings, read at run time
 * instead. Codes and texts are linked only by shared name parts, such as
 * METER_READING_RESPONSE_CODE_002 with METER_READING_RESPONSE_TEXT_002, and nothing here maps one
 * to the other. Several integer codes share values across groups, so any comparison has to know
 * which group a response belongs to.
 */
namespace Common.functions
{
    /// <summary>
    /// An ordinary class rather than a static one, but it has no instance members, so an instance
    /// holds nothing and every value is reached through the type name, e.g.
    /// CommonsConstantsCL.SUCCESS.
    /// </summary>
    public class CommonsConstantsCL
    {
        /// <summary>
        /// Independent of CL_ORIGIN_SYSTEM and the country codes below; nothing here ties these
        /// values together, so they can diverge without any check.
        /// </summary>
        public const string LATAM_ORIGIN_BUSSINESS = "ONEHUB";

        /// <summary>
        /// Tag Appcenter
        /// </summary>
        public const string TAG_APPCENTER_CL = "<APPCENTER_APP_SECRET_ANDROID>";
        /// <summary>
        /// The Android key on the line above and this iOS key are separate constants, so each
        /// platform's value is set on its own; being const, a change reaches only the projects
        /// rebuilt after it.
        /// </summary>
        public const string TAG_APPCENTER_IOS_CL = "<APPCENTER_APP_SECRET_IOS>";

        /// <summary>
        /// Constantes País Chile
        /// </summary>
        public const string CL_COUNTRY = "CH";
        /// <summary>
        /// An uppercase two-letter value; an ordinal comparison against a lowercase spelling of the
        /// same letters would not match.
        /// </summary>
        public const string CL_LANGUAGE = "ES";
        /// <summary>
        /// Holds the same letters as CL_COUNTRY yet is a separate constant, while COUNTRY_CODE_CL
        /// and METER_READING_COUNTRY_CODE further down spell the country differently, so a match on
        /// one of these never matches the others; use the one the receiving side expects instead of
        /// swapping them.
        /// </summary>
        public const string CL_ORIGIN_SYSTEM = "CH";

        /// <summary>
        /// Constantes codigo Chile
        /// </summary>
        public const string CL_CODE = "1";

        /// <summary>
        /// Constantes de Validadciones Login
        /// </summary>

        public static string MESSAGE_DIALOG_INVALIDDATA_LOGIN = "El dato ingresado no es válido, por favor, ingresa tu correo.";
        /// <summary>
        /// The MESSAGE_DIALOG_* members around here are public static fields, not const: they are
        /// read at run time, any code can assign them, and such an assignment changes the text for
        /// every later reader. Unlike the const members, they cannot appear where a constant
        /// expression is required, such as a case label or an attribute argument. The embedded \n
        /// splits this message into two lines when shown.
        /// </summary>
        public static string MESSAGE_DIALOG_INVALIDDATA_RUT = "Los datos no son correctos, por favor revísalos e intenta nuevamente. \n En caso que hayas ingresado tu Rut, asegúrate de ingresar el guión (-).";
        /// <summary>
        /// Same first sentence as MESSAGE_DIALOG_INVALIDDATA_RUT, without the hyphen hint; the two
        /// are independent strings, so a wording change must be made in both.
        /// </summary>
        public static string MESSAGE_DIALOG_INVALIDDATA = "Los datos no son correctos, por favor revísalos e intenta nuevamente.";
        public static string MESSAGE_DIALOG_EXISTING_FIELDS = "Uno de los campos ingresados ya está registrado. Verifica e intenta nuevamente";
        public static string MESSAGE_DIALOG_SYSTEMERROR = "Lo sentimos, por ahora no está disponible la aplicación. Intenta ingresar más tarde.";
        public static string MESSAGE_DIALOG_FUNC_ERROR = "Por ahora no está disponible la funcionalidad. Intenta ingresar más tarde.";
        public static string MESSAGE_DIALOG_EXCEPTION = "Lo sentimos, la aplicación no está disponible en estos momentos.";
        /// <summary>
        /// The error-view title and description for the same no-connection state sit near the
        /// WITHOUT_CONNECTION code (-1) further down; they share only a name stem, so each text is
        /// kept in step by hand.
        /// </summary>
        public static string MESSAGE_DIALOG_WITHOUTCONNECTION = "No podemos detectar una conexión a internet en este momento. Revisa si tienes datos activados o estás conectado a una red wifi.";
        public static string MESSAGE_DIALOG_REGISTER_OK = "Tu cuenta ha sido creada con éxito.";
        public static string MESSAGE_DIALOG_RESET_PASS_OK = "Hola, tú contraseña fue cambiada de manera exitosa.";
        public static string MESSAGE_DIALOG_RESET_USERNAME_OK = "Hola, tú usuario fue cambiado de manera exitosa.";
        public static string MESSAGE_DIALOG_RECOVER_PASSWORD_INVALID_RUT = "Para recuperar tu contraseña, ingresa el correo electrónico registrado.";
        /// <summary>
        /// The three OTP messages share name stems with the codes INVALID_OTP, OTP_SERVER_FAIL and
        /// EXPIRED_OTP further down; that naming is the only link in this class.
        /// </summary>
        public static string MESSAGE_DIALOG_INVALID_OTP = "El código introducido no es el correcto, intenta nuevamente.";
        public static string MESSAGE_DIALOG_OTP_SERVER_FAIL = "El servicio de envío de códigos de seguridad no está disponible en este momento, inténtalo de nuevo mas tarde.";
        public static string MESSAGE_DIALOG_EXPIRED_OTP = "El código de verificación ha expirado, por favor solicite uno nuevo.";
        /// <summary>
        /// Field-specific versions of MESSAGE_DIALOG_EXISTING_FIELDS above, covering the personal
        /// id, email, phone and user name, so a caller that knows which field clashed can pick the
        /// precise text instead of the generic one.
        /// </summary>
        public static string MESSAGE_DIALOG_EXISTING_PERSONALID = "El RUT introducido ya está registrado, por favor revise los datos introducidos.";
        public static string MESSAGE_DIALOG_EXISTING_EMAIL = "El email introducido ya está registrado, por favor revise los datos introducidos.";
        public static string MESSAGE_DIALOG_EXISTING_PHONE = "El teléfono introducido ya está registrado, por favor revise los datos introducidos.";
        public static string MESSAGE_DIALOG_EXISTING_USER = "El usuario introducido ya está registrado.";
        public static string MESSAGE_DIALOG_NOT_EXIST_RUT = "No es posible modificar el usuario para el identificador introducido.";
        public static string MESSAGE_DIALOG_SALESFORCE_ERROR = "Se ha producido un inconveniente para crear tu Registro Único Evvanix. Disponemos de todos nuestros canales de atención para soluconarlo. Contáctanos.";
        public static string MESSAGE_DIALOG_DELETE_PROFILE_ERROR = "Hubo un problema al intentar eliminar tu perfil. Inténtalo de nuevo.";
        /// <summary>
        /// MESSAGE_DIALOG_INVALI_SUPPLY further down carries almost the same sentence with
        /// different punctuation and verb form; the two are separate values and do not change
        /// together.
        /// </summary>
        public static string MESSAGE_DIALOG_SUPPLY_DONT_EXIST = "Lo sentimos, el número de suministro ingresado no existe, Revísalo e intenta nuevamente.";
        /// <summary>
        /// Shares its name stem with CUSTOMER_WITHOUT_DEBS (5) further down; no code in this class
        /// pairs them.
        /// </summary>
        public static string MESSAGE_DIALOG_WITHOUT_DEBT = "Cliente sin deuda.";
        public static string MESSAGE_DIALOG_INVALIDDATA_WRONG_CREDENTIALS = "Usuario y/o contraseña incorrecta. Por favor verifica e intenta nuevamente";
        /// <summary>
        /// Equal in text to MESSAGE_CHECKIN_INVALIDEMAIL below; being equal strings, == between
        /// them is true, but editing one leaves the other unchanged.
        /// </summary>
        public const string MESSAGE_GLOBAL_INVALIDRUT = "Revisa tu rut, parece que no está correcto.";
        public const string MESSAGE_GLOBAL_INVALIDEMAIL = "Revisa tu correo, parece que no está correcto.";
        
        public const string MESSAGE_GLOBAL_RESEND_OTP = "Te hemos reenviado el código de verificación.";
        /// <summary>
        /// A short heading; SYSTEM_ERROR_TITLE further down is a separate exclamation-marked
        /// version with no link to this one.
        /// </summary>
        public const string SORRY = "Lo sentimos";
        /// <summary>
        /// Constantes de Validaciones Recuperar Contraseña
        /// </summary>
        public const string MESSAGE_RECOVERPASS_INVALIDUSER = "No encontramos tus datos,\n¿ya te registraste en la aplicación?";


        public const string MESSAGE_RECOVERPASS_INVALIDCODE = "Debes ingresar un código válido.";
        /// <summary>
        /// The minimum of 8 characters exists only inside this text, and the PE_ variant on the
        /// next line holds identical text; neither changes if a length check elsewhere changes, so
        /// the number must be edited here by hand.
        /// </summary>
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_MINCHARACTERS = "Tu contraseña debe tener mínimo 8 caracteres.";
        public const string PE_MESSAGE_RECOVERPASS_INVALIDPASS_MINCHARACTERS = "Tu contraseña debe tener mínimo 8 caracteres.";
        /// <summary>
        /// Each password rule has its own message, so a form can name every failed rule. For
        /// example, "abcdefgh" has 8 characters and only lowercase letters, so the rules it leaves
        /// unmet are the number, uppercase and symbol ones.
        /// </summary>
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_NUMBER = "Tu contraseña debe tener al menos un número.";
        public const string MESSAGE_RECOVERPASS_INVALIDPASS_CHARACTERS = "Tu contraseña debe tener al menos una letra.";
        /// <summary>
        /// Asks for the same password again (confirmation must match), while the next constant asks
        /// for a different one (new must differ from old); picking the wrong one reverses the
        /// instruction shown.
        /// </summary>
        public const string MESSAGE_RECOVERPASS_INVALIDREENTERPASS = "Debes ingresar la misma contraseña.";
        public const string MESSAGE_RECOVERPASS_INVALIDREENTERNEWPASS = "Debes ingresar una contraseña diferente.";
        /// <summary>
        /// The only message for an empty password; the rule texts above describe content, not
        /// absence.
        /// </summary>
        public const string MESSAGE_RECOVERPASS_NULL_PASSWORD = "La contraseña no puede estar vacía";
        public const string MESSAGE_RECOVERPASS_UPPERCASE = "Tu contraseña debe tener al menos una mayúscula.";
        public const string MESSAGE_RECOVERPASS_LOWERCASE = "Tu contraseña debe tener al menos una minúscula.";
        public const string MESSAGE_RECOVERPASS_SPECIALCHAR = "Tu contraseña debe tener al menos un símbolo.";
        /// <summary>
        /// These two and the one after them read as steps of a change-password or recovery screen:
        /// wrong old password, wrong user name, then the email-code instruction.
        /// </summary>
        public const string MESSAGE_RECOVER_PASS_INVALID_OLD_PASS = "Revisa tu contraseña, no está correcta";
        public const string MESSAGE_RECOVER_PASS_WRONG_USERNAME = "Revisa tu usuario, parece que no está correcto";
        public const string MESSAGE_RECOVERPASS_TEXT_MAIL = "Ingresa el código de verificación que te enviamos al correo electrónico asociado a tu cuenta.";


        /// <summary>
        /// Constantes de Validaciones CheckIn
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDNAME = "Revisa tu nombre, parece que no está correcto.";
        /// <summary>
        /// Check-in texts for name, surname, email, phone and password; the password texts repeat
        /// the recovery ones above as separate constants.
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDSURNAME = "Revisa tu apellido, parece que no está correcto.";
        public const string MESSAGE_CHECKIN_INVALIDEMAIL = "Revisa tu correo, parece que no está correcto.";
        /// <summary>
        /// The example +56912345678 is 12 characters, PHONE_CODE_CL plus 9 digits, matching
        /// PHONE_LENGTH; the no-prefix example on the next line, 912345678, is 9 characters,
        /// matching PHONE_LENGTH_NO_PREFIX.
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDPHONE = "Revisa el formato del número Ej: +56912345678.";
        public const string MESSAGE_CHECKIN_NO_PREFIX_INVALIDPHONE = "Revisa el formato del número Ej: 912345678.";
        public const string MESSAGE_CHECKIN_INVALIDPASSWORD = "Tu contraseña debe tener mínimo 8 caracteres.";
        public const string PE_MESSAGE_CHECKIN_INVALIDPASSWORD = "Tu contraseña debe tener mínimo 8 caracteres.";
        /// <summary>
        /// Same text as MESSAGE_RECOVERPASS_INVALIDREENTERPASS; the two are kept separately.
        /// </summary>
        public const string MESSAGE_CHECKIN_INVALIDREENTERPASSWORD = "Debes ingresar la misma contraseña.";


        public const string PARAMETER_CLIENTTYPE_LATAM = "PERSONA";


        /// <summary>
        /// Shares its name with the REGISTERED code (15) below; only the name links them.
        /// </summary>
        public const string MESSAGE_REGISTERED = "Ya estás registrado en la aplicación. Por seguridad cambia tu contraseña.";


        public const string ORIGIN_NAVIGATION = "Origin";

        /// <summary>
        /// Another static, not const, message; unlike the consts around it, it can be reassigned at
        /// run time.
        /// </summary>
        public static string MESSAGE_DIALOG_WITHOUTCONSUMPTION = "Actualmente no está disponible la visualización de tu consumo.";
        public const string IOS_BACK_BUTTON = "Atrás";
        public const string IOS_OK_BUTTON = "Aceptar";
        public const string IOS_CLOSE_BUTTON = "Cerrar";
        public const string IOS_CHANGE_PASS_BUTTON = "Cambiar contraseña";
        public const string IOS_ACEPT_CONSENT_BUTTON = "De acuerdo";
        public const string IOS_NO_ACEPT_CONSENT_BUTTON = "Desacuerdo";
        /// <summary>
        /// Holds the same word as IOS_CLOSE_BUTTON, so the two buttons read identically; changing
        /// one alone is what sets them apart.
        /// </summary>
        public const string IOS_CANCEL_BUTTON = "Cerrar";
        public const string IOS_GO_REGISTER_BUTTON = "Registrar";

        public const string RESPONSE_CONVENIO1 = "ServiceResult";
        //convenio 
        public const int CODE_ERROR = 1;
        /// <summary>
        /// Integers of the agreement group: 1, 4, 15, 22, 32 and 0 are distinct within it.
        /// CODE_ERROR (1) shares its value with PAYMENT_STATUS_OK further down, so an int alone
        /// cannot tell those meanings apart.
        /// </summary>
        public const int ERROR_NUMBERSUPPLY = 4;
        public const int REGISTERED = 15;

        public const int ERROR_TICKET = 22;
        public const int INVALID_ERROR = 32;
        public const int SUCCESS = 0; //Si esta en 0 la respuesta es exitosa

        //Nuevos códigos consumption
        public const int NOT_SUPPLY = -5;
        /// <summary>
        /// Holds as text the same number that WITHOUT_CONSUMPTION holds as an int, not NOT_SUPPLY's
        /// -5. A string and an int never compare equal in C#, so the comparison must use the type
        /// the response actually carries.
        /// </summary>
        public const string NOT_SUPPLY_DATA = "-100";
        public const int INVALID_DATA = 400;
        /// <summary>
        /// Pairs by name with MESSAGE_DIALOG_SUPPLY_DONT_EXIST, and CUSTOMER_WITHOUT_DEBS on the
        /// next line with MESSAGE_DIALOG_WITHOUT_DEBT; these names are the only link.
        /// </summary>
        public const int SUPPLY_DONT_EXIT = 8;
        public const int CUSTOMER_WITHOUT_DEBS = 5;
        public const int WITHOUT_CONSUMPTION = -100;
        /// <summary>
        /// Together with INVALID_DATA (400), lies far outside the small codes above, so neither
        /// collides with them.
        /// </summary>
        public const int EXISTING_DATA = 409;

        /// <summary>
        /// Field messages for the add-supply form: one for the client number, one for the ticket
        /// number.
        /// </summary>
        public const string MESSAGE_ADDSUPPLY_INVALIDNUMBERCLIENT = "Revisa el número de cliente, no está correcto.";
        public const string MESSAGE_ADDSUPPLY_INVALIDNUMBERTICKET = "Revisa el número de boleta, no está correcto.";

        /// <summary>
        /// These labels end in a space so a value can follow directly: TEXT_LABEL_SUPPLY + "123"
        /// gives "Suministro 123"; dropping the space would join the word and the number.
        /// </summary>
        public const string TEXT_LABEL_SUPPLY = "Suministro ";
        public const string TEXT_LABEL_CLIENT_NUMBER = "Nº de cliente ";
        public const string TEXT_LABEL_CASE_NUMBER = "Nº de caso ";

        /// <summary>
        /// {0} is a composite-format placeholder: string.Format(DESCRIPTION_SUCCESS_VIEW, 12345)
        /// gives "Has agregado la cuenta N° 12345 exitosamente." string.Format with no argument
        /// throws FormatException, and showing the constant unformatted prints the literal {0}.
        /// </summary>
        public const string DESCRIPTION_SUCCESS_VIEW = "Has agregado la cuenta N° {0} exitosamente.";
        public const string TITLE_SUCCESS_VIEW = "Asociación exitosa";
        public const string TITLE_ERROR_VIEW = "Se ha producido un error";
        public const string DESCRIPTION_ERROR_VIEW_INVALID_INVOICE = "No existe factura asociada con esa información";
        /// <summary>
        /// Same {0} rule as DESCRIPTION_SUCCESS_VIEW: format with the account number, e.g. 12345
        /// gives "La cuenta N° 12345 ya está asociada".
        /// </summary>
        public const string DESCRIPTION_ERROR_VIEW_EXISTING_SUPPLY = "La cuenta N° {0} ya está asociada";
        public const string DESCRIPTION_ERROR_VIEW_ERROR_SUPPLY = "En este momento no es posible agregar el suministro, por favor intenta más tarde";
        public const string BTN_GO_TITLE = "Ir a listado de suministros";

        /// <summary>
        /// Contact-form subjects are display text, so rewording one changes its value; code that
        /// matches a selected subject should compare against the constant, not a copied literal.
        /// </summary>
        public const string FORMCONTACT_PERSONALDATA_MODIFICATION = "Modificación Datos Personales";
        public const string FORMCONTACT_INVOCEBALLOT_REQUEST = "Solicitud copia de Boleta / Factura";
        public const string FORMCONTACT_CHECK_WEBSITE = "Consulta Página Web";
        public const string FORMCONTACT_CHECK_INVOCE = "Consulta facturación";
        public const string FORMCONTACT_PAYMENT = "Pagos";
        public const string FORMCONTACT_METER_READING = "Lectura de medidor";
        public const string FORMCONTACT_INFOCHECK = "Consulta de información";


        /// <summary>
        /// Constantes de código de error en service operación y Emergenciasy Cortes 
        /// </summary>
        public const int WITHOUT_CONNECTION = -1;
        /// <summary>
        /// WITHOUT_CONNECTION (-1) shares its value with PAYMENT_STATUS_NOOK, and EXISTING_SUPPLY
        /// (31) sits beside INVALID_ERROR (32), so one int can mean different things depending on
        /// which group it is read against. Within this block all eight values are distinct.
        /// </summary>
        public const int SYSTEM_ERROR = -999;
        public const int FUNCTION_ERROR = -666;
        public const int INVALID_OTP = 20002;
        public const int OTP_SERVER_FAIL = 40301;
        public const int EXPIRED_OTP = 20001;
        /// <summary>
        /// Pairs by name with MESSAGE_DIALOG_DELETE_PROFILE_ERROR; nothing else connects them.
        /// </summary>
        public const int DELETE_PROFILE = 5555;
        public const int EXISTING_SUPPLY = 31;


        /// <summary>
        /// Constantes de Errores y Respuestas Exitosas
        /// </summary>
        
        public const string WITHOUT_CONNECTION_TITLE = "¡Sin conexión!";
        /// <summary>
        /// WITHOUT_CONNECTION_TITLE on the line above, this title and the NOT_SUPPLY_* titles below
        /// are the ones with visible text.
        /// </summary>
        public const string SYSTEM_ERROR_TITLE = "¡Lo sentimos!";
        public const string EXISTING_SUPPLY_TITLE = "";
        public const string ERROR_TICKET_TITLE = "";
        public const string ERROR_NUMBERSUPPLY_TITLE = "";
        public const string REGISTERED_TITLE = "";
        public const string INVALID_ERROR_TITLE = "";
        public const string SUCCESS_TITLE = "";
        /// <summary>
        /// The NOT_SUPPLY titles come in four screen variants, HOME, PAYMENT, EMERGENCY and
        /// CONTACT, each matched by a NOT_SUPPLY_DESCRIPTION_* with the same suffix further down.
        /// </summary>
        public const string NOT_SUPPLY_TITLE_HOME = "¡Estás casi listo!";
        public const string NOT_SUPPLY_TITLE_PAYMENT = "Para pagar necesitamos tu suministro";
        public const string NOT_SUPPLY_TITLE_EMERGENCY = "Para reportar una emergencia necesitamos tu suministro";
        public const string NOT_SUPPLY_TITLE_CONTACT = "Para contactarnos necesitamos tu suministro";

        /// <summary>
        /// Same wording as WITHOUT_CONNECTION_DESCRIPTION, but with a \n after the comma, so it
        /// wraps at a fixed place; the two are separate values.
        /// </summary>
        public const string DESCRIPTION_ERROR_VIEW = "No tienes internet en este momento, \nrevisa tu conexión.";
        public const string RETRY = "Reintentar";
        public const string WITHOUT_CONNECTION_DESCRIPTION = "No tienes internet en este momento, revisa tu conexión.";
        public const string SYSTEM_ERROR_DESCRIPTION = "En este momento no está disponible la aplicación.";
        public const string EXISTING_SUPPLY_DESCRIPTION = "";
        public const string ERROR_TICKET_DESCRIPTION = "";
        public const string ERROR_NUMBERSUPPLY_DESCRIPTION = "";
        public const string REGISTERED_DESCRIPTION = "";
        public const string INVALID_ERROR_DESCRIPTION = "";
        public const string SUCCESS_DESCRIPTION = "";
        public const string NOT_SUPPLY_DESCRIPTION_HOME = "Lo único que falta es que agregues tu suministro. Solo necesitas tener a mano tu última boleta.";
        /// <summary>
        /// The PAYMENT, EMERGENCY and CONTACT descriptions hold identical text but stay separate
        /// constants, so one screen's wording can change without touching the others.
        /// </summary>
        public const string NOT_SUPPLY_DESCRIPTION_PAYMENT = "Ten a mano tu última boleta para continuar con el proceso.";
        public const string NOT_SUPPLY_DESCRIPTION_EMERGENCY = "Ten a mano tu última boleta para continuar con el proceso.";
        public const string NOT_SUPPLY_DESCRIPTION_CONTACT = "Ten a mano tu última boleta para continuar con el proceso.";


        //PAGOS
        public const string UNREALIZED_PAYMENT = "transaction_status=ERR";
        /// <summary>
        /// Both fragments share the key transaction_status and differ only in the value after the
        /// equals sign; a substring test for one does not match the other, e.g.
        /// "transaction_status=OK" is not contained in "transaction_status=ERR".
        /// </summary>
        public const string PAYMENT_MADE = "transaction_status=OK";

        //Constantes de para los nuevos Codigos Consumption
        public static string MESSAGE_DIALOG_INVALI_SUPPLY = "Lo sentimos, el número de suministro ingresado no existe. Revísalo e inténtalo nuevamente.";

        /// <summary>
        /// PAYMENT_STATUS_OK (1) equals CODE_ERROR, and PAYMENT_STATUS_NOOK (-1) on the next line
        /// equals WITHOUT_CONNECTION; read these only in a payment context.
        /// </summary>
        public const int PAYMENT_STATUS_OK = 1;
        public const int PAYMENT_STATUS_NOOK = -1;
        public const string URL_BASE = "https://www.utility.example/etc/designs/evvanix-cl/img/evvanix-logo.png";
        public const string ONE_PAY = "cl.transbank.onepay";


        /// <summary>
        /// The \" pairs put literal quotation marks around the two button words, and \n starts a
        /// second line; those words match the values of IOS_GO_REGISTER_BUTTON and
        /// IOS_CLOSE_BUTTON, so renaming a button means editing this text too.
        /// </summary>
        public static string MESSAGE_DIALOG_ENELID_FALSE = "El email o celular ingresado no está registrado.\nPara realizar el registro elegir \"Registrar\" o \"Cerrar\" para volver atrás";

        /// <summary>
        /// Ends with an open query parameter, so a transaction id is appended directly: value +
        /// "123" puts 123 after the equals sign. The UAT variant two lines down has the same shape
        /// on another host, and the OK-page address between them takes no parameter.
        /// </summary>
        public const string URL_PDF_TICKETPAYMENT = "https://rdd.payments.example/btnRDD/webservices/comprobante?transaction_id=";
        public const string URL_BASE_PAY_OK = "https://rdd.payments.example/btnRDD/webservices/OK_page";
        public const string URL_PDF_TICKETPAYMENT_UAT = "https://rddqa.payments.example/btnRDD/webservices/comprobante?transaction_id=";

        /// <summary>
        /// Codes run 001 to 003 and 011 to 021, but this class holds texts only for 001, 002, 003,
        /// 013, 019, 020 and 021, so a lookup by suffix finds no text for 011, 012 or 014 to 018.
        /// </summary>
        public const string METER_READING_RESPONSE_CODE_001 = "ERR001";
        public const string METER_READING_RESPONSE_CODE_002 = "ERR002";
        public const string METER_READING_RESPONSE_CODE_003 = "ERR003";
        public const string METER_READING_RESPONSE_CODE_011 = "ERR011";
        public const string METER_READING_RESPONSE_CODE_012 = "ERR012";
        public const string METER_READING_RESPONSE_CODE_013 = "ERR013";
        public const string METER_READING_RESPONSE_CODE_014 = "ERR014";
        public const string METER_READING_RESPONSE_CODE_015 = "ERR015";
        public const string METER_READING_RESPONSE_CODE_016 = "ERR016";
        public const string METER_READING_RESPONSE_CODE_017 = "ERR017";
        public const string METER_READING_RESPONSE_CODE_018 = "ERR018";
        public const string METER_READING_RESPONSE_CODE_019 = "ERR019";
        public const string METER_READING_RESPONSE_CODE_020 = "ERR020";
        public const string METER_READING_RESPONSE_CODE_021 = "ERR021";

        /// <summary>
        /// Text 001 and text 021 below are identical but separate, so each must be edited on its
        /// own.
        /// </summary>
        public const string METER_READING_RESPONSE_TEXT_001 = "No hemos podido procesar tu solicitud. Por favor contáctanos al 600 000 0000 o a cualquiera de nuestros Canales de atención.";
        public const string METER_READING_RESPONSE_TEXT_002 = "El ingreso de los datos no es correcto. Por favor verifica y reintenta.";
        public const string METER_READING_RESPONSE_TEXT_003 = "Hemos registrado correctamente el consumo de energía de tu medidor.";
        public const string METER_READING_RESPONSE_TEXT_013 = "Este suministro no tiene asociado un medidor activo.";
        public const string METER_READING_RESPONSE_TEXT_019 = "Tu lectura ya fue ingresada el día de hoy con el mismo valor. Intenta actualizarlo cuando tengas nuevos datos.";
        /// <summary>
        /// The daily limit of 3 readings exists only in this wording; no constant here holds the
        /// number.
        /// </summary>
        public const string METER_READING_RESPONSE_TEXT_020 = "Ya ingresaste 3 lecturas de consumo durante el día de hoy. Inténtalo nuevamente mañana.";
        public const string METER_READING_RESPONSE_TEXT_021 = "No hemos podido procesar tu solicitud. Por favor contáctanos al 600 000 0000 o a cualquiera de nuestros Canales de atención.";

        /// <summary>
        /// The cutoff hour is written into the text only; changing a cutoff elsewhere does not
        /// update it.
        /// </summary>
        public const string METER_READING_INFO = "Podrás ingresar tu consumo de energía hasta las 12 horas del día de tu lectura. En tu boleta encontrarás dicha fecha.";
        public const string METER_READING_LABEL_T1 = "Lectura T1 de tu medidor";
        public const string METER_READING_LABEL_T2 = "Lectura T2 de tu medidor";
        public const string METER_READING_LABEL_T3 = "Lectura T3 de tu medidor";

        public const string TITLE_OF_THAKS = "Gracias por contactarnos";

        /// <summary>
        /// The CASE01 to CASE06 texts use \n to wrap at fixed points;
        /// EMERGENCYBLACKOUT_RESPONSE_TEXT_001 and _002 further down repeat the first two sentences
        /// without breaks.
        /// </summary>
        public const string MESSAGES_EMERGENCIES_CASE01 = "Revisaremos esta emergencia a la\nbrevedad. Hemos creado un número de\ncaso para que puedas darle seguimiento.";
        public const string MESSAGES_EMERGENCIES_CASE02 = "Este caso ha sido creado anteriorente.\nActualizaremos los datos con la\ninformación ingresada.";
        public const string MESSAGES_EMERGENCIES_CASE03 = "Servicio sujeto a corte por deuda\nvencida impaga.\nTe invitamos a regularizar esta situación.";
        public const string MESSAGES_EMERGENCIES_CASE04 = "Nº de cliente afecto a corte parcial de energía.\nEstamos trabajando para normalizar el servicio.";
        public const string MESSAGES_EMERGENCIES_CASE05 = "Para realizar trabajos de mejora, ha sido\nnecesario interrumpir momentáneamente\nel suministro eléctrico.";
        public const string MESSAGES_EMERGENCIES_CASE06 = "Servicio sujeto a corte por deuda impaga\nde gastos comunes (Ley 19.537).\nPor favor, regulariza la situación con la\nadministración de tu comunidad y verifica\nnuevamente.";

        /// <summary>
        /// Numbered N1 to N4, N6, N7, N50 to N52 and N100; there is no N5 here, so a lookup by
        /// number finds nothing for 5.
        /// </summary>
        public const string SERVICE_UNIQUE_MESSAGES_CASE_N1 = "Estimado(a) cliente(a), El N° de cliente consultado tiene el servicio eléctrico interrumpido producto de una deuda impaga.\nLe invitamos a regularizar la situación.";
        public const string SERVICE_UNIQUE_MESSAGES_CASE_N2 = "Estimado(a) cliente(a), Se ha registrado correctamente el pago de la deuda del N° de cliente consultado. Estamos trabajando para reponer el servicio en un máximo de 6 horas. Gracias por tu comprensión.";
        public const string SERVICE_UNIQUE_MESSAGES_CASE_N3 = "Estimado(a) cliente(a), Producto de trabajos de mejora de la red eléctrica, debimos interrumpir el suministro de energía momentáneamente. Gracias por tu comprensión.";
        public const string SERVICE_UNIQUE_MESSAGES_CASE_N4 = "Estimado(a) cliente(a), Tu solicitud de atención se encuentra en proceso y nuestros equipos están trabajando para resolverla a la brevedad. Gracias por tu comprensión.";
        public const string SERVICE_UNIQUE_MESSAGES_CASE_N6 = "Estimado(a) cliente(a), El suministro eléctrico del n° de cliente indicado ya fue restablecido. Saludos.";
        public const string SERVICE_UNIQUE_MESSAGES_CASE_N7 = "Estimado(a) cliente(a), El N° de cliente consultado tiene el servicio eléctrico sujeto a corte, producto de una deuda impaga de gastos comunes (Ley 19.537). Te sugerimos regularizar la situación con la administración de la comunidad y revisar nuevamente. Gracias por tu comprensión. ";

        public const string SERVICE_UNIQUE_MESSAGES_CASE_N50 = "Estimado(a) cliente(a), El N° de cliente consultado, no existe. Te invitamos a verificarlo e intentar nuevamente. Saludos";
        public const string SERVICE_UNIQUE_MESSAGES_CASE_N51 = "Estimado(a) cliente(a), El N° de cliente consultado, no está en nuestro sistema. Te invitamos a verificarlo e intentar nuevamente. Saludos";
        public const string SERVICE_UNIQUE_MESSAGES_CASE_N52 = "Estimado(a) cliente(a), El N° de cliente consultado, tiene el dígito verificador erróneo. Te invitamos a verificarlo e intentar nuevamente. Saludos. ";
        public const string SERVICE_UNIQUE_MESSAGES_CASE_N100 = "Estimado(a) cliente(a), En estos momentos no es posible procesar su solicitud. Le agradeceremos intentar más tarde.";

        /// <summary>
        /// The suffix of REASON_O1 uses the letter O while REASON_02 uses a zero, and the
        /// HISTORICAL_CONSUMPTION_FILTER_O* names use the letter O too; references must use each
        /// name exactly as written.
        /// </summary>
        public const string EMERGENCY_BLACKOUT_FORM_REASON_O1 = "No tengo luz en mi domicilio";
        public const string EMERGENCY_BLACKOUT_FORM_REASON_02 = "No hay luz en mi barrio";
        public const string EMERGENCYBLACKOUT_RESPONSE_TEXT_001 = "Revisaremos esta emergencia a la brevedad. Hemos creado un número de caso para que puedas darle seguimiento.";
        public const string EMERGENCYBLACKOUT_RESPONSE_TEXT_002 = "Este caso ha sido creado anteriorente. Actualizaremos los datos con la información ingresada.";

        /// <summary>
        /// These filter labels are mixed case with an accent on "Día", while the rate type names
        /// further down are uppercase and unaccented, so an ordinal comparison of "Día" with
        /// VARIABLE_RATE_TYPE_2_NAME is false.
        /// </summary>
        public const string HISTORICAL_CONSUMPTION_FILTER_O1 = "Punta";
        public const string HISTORICAL_CONSUMPTION_FILTER_O2 = "Día";
        public const string HISTORICAL_CONSUMPTION_FILTER_O3 = "Noche";


        public const string DEBS_SERVICES_FUNDRAISER_CREDENCIAL_CODE_UAT = "<DEBTS_SERVICE_CREDENTIAL_UAT>";
        public const string DEBS_SERVICES_FUNDRAISER_CREDENCIAL_CODE_PRD = "<DEBTS_SERVICE_CREDENTIAL_PRD>";

        public const string COUNTRY_CODE_CL = "CL";
        public const string PHONE_CODE_CL = "+56";
        /// <summary>
        /// The 3 characters of PHONE_CODE_CL plus the 9 of PHONE_LENGTH_NO_PREFIX give this 12:
        /// "+56" + "912345678" is "+56912345678", 12 characters long.
        /// </summary>
        public const int PHONE_LENGTH = 12;
        public const int PHONE_LENGTH_NO_PREFIX = 9;

        public const string METER_READING_COUNTRY_CODE = "CHILE";
        public const string AL_CHANNEL = "APP";
        public const string FLAG_USER_CONTENT = "1";
        /// <summary>
        /// A double literal; 0.5 is exactly representable in binary floating point, so equality
        /// tests against it behave as written.
        /// </summary>
        public const double ACCURACY = .5;
        /// <summary>
        /// Stored as the text "true", not a bool; turning it into one needs bool.Parse, which
        /// accepts it regardless of case.
        /// </summary>
        public const string BILLING_CYCLE_ONLY = "true";

        /// <summary>
        /// OUT_BILLING and INSIDE_BILLING are the strings "0" and "1", not ints; FLAG_USER_CONTENT
        /// also holds "1", so a bare "1" matches both names.
        /// </summary>
        public const string OUT_BILLING = "0";
        public const string INSIDE_BILLING = "1";
        /// <summary>
        /// Ends with "el " and OUT_BILLYNG_MESSAGE2 begins with a comma, so placing a value between
        /// them forms one sentence: MESSAGE1 + value + MESSAGE2.
        /// </summary>
        public const string OUT_BILLYNG_MESSAGE1 = "Hoy no corresponde ingresar la lectura de tu medidor. Por favor inténtalo nuevamente el ";
        public const string OUT_BILLYNG_MESSAGE2 = ", fecha programada para tu próxima lectura.";

        public const string FIXED_RATE_NAME = "BT1";
        /// <summary>
        /// FIXED_RATE_NAME begins with this prefix, so "BT1".StartsWith(FIXED_RATE_PREFIX) is true;
        /// a prefix test also accepts any other name that starts with these two letters.
        /// </summary>
        public const string FIXED_RATE_PREFIX = "BT";
        /// <summary>
        /// Holds the same text as VARIABLE_RATE_TYPE_1_NAME, but the codes differ ("0" here, "7"
        /// there), so the name alone does not give the code; the rate group must be known first.
        /// </summary>
        public const string FIXED_RATE_TYPE_NAME = "PUNTA";
        public const string FIXED_RATE_TYPE_CODE = "0";

        public const string VARIABLE_RATE = "THRF";
        /// <summary>
        /// VARIABLE_RATE begins with this prefix, so "THRF".StartsWith(VARIABLE_RATE_PREFIX) is
        /// true, just as with the fixed-rate prefix.
        /// </summary>
        public const string VARIABLE_RATE_PREFIX = "TH";

        public const string VARIABLE_RATE_TYPE_1_NAME = "PUNTA";
        /// <summary>
        /// The variable type codes are "7", "5" and "6" for PUNTA, DIA and NOCHE, not a running
        /// sequence, so they cannot be derived from position.
        /// </summary>
        public const string VARIABLE_RATE_TYPE_1_CODE = "7";
        public const string VARIABLE_RATE_TYPE_2_NAME = "DIA";
        public const string VARIABLE_RATE_TYPE_2_CODE = "5";
        public const string VARIABLE_RATE_TYPE_3_NAME = "NOCHE";
        public const string VARIABLE_RATE_TYPE_3_CODE = "6";

        /// <summary>
        /// Ends in a space so a year value can follow directly, as in this string + year.
        /// </summary>
        public const string CHECK_CURRENT_CONSUMPTION_BY_YEAR = "Revisa tu consumo del año ";
        public const string TITLE_FOR_ENERGY_CONSUMPTION = "Consumo de energía";
        /// <summary>
        /// KEY_CODE and KEY_QUERY_CODE below differ only by case; ordinal comparisons treat them as
        /// different keys, so each must go to the place that expects its casing.
        /// </summary>
        public const string KEY_CODE = "CODE";
        public const string KEY_IDP = "IDP";
        public const string KEY_QUERY_CODE = "code";

        public const string FACEBOOK_PLATFORM = "facebook";
        public const string GOOGLE_PLATFORM = "google";
        /// <summary>
        /// Uppercase, while the two social-platform identifiers above are lowercase; mixing these
        /// in one case-sensitive check would miss matches.
        /// </summary>
        public const string ANDROID_OS_PLATFORM = "ANDROID";
        public const string CHECK_LOGIN_WITH_FACEBOOK = "checkLoginWithFacebook";
        public const string KEY_FB_HOST_REGISTER = "registroSocial";
        public const string KEY_CONSENT = "CONSENT";
        public const string KEY_AGREEMENT_CONSENT = "AGREEMENT_CONSENT";

     
        /// <summary>
        /// An identifier value rather than display text, like
        /// KEY_CODE_RESPONSE_SERVICE_ERROR_AGREEMENT below; rewording either changes the key
        /// itself.
        /// </summary>
        public const string KEY_CODE_AGREEMENT_SUCCESSFULLY_CREATED = "agreementSuccessfullyCreated";

        public const string KEY_CODE_RESPONSE_SERVICE_ERROR_AGREEMENT = "RESPONSE_SERVICE_ERROR";

        // Convenios
      
        public const string AGREEMENT_IS_NOT_AVAILABLE = "Lo sentimos por ahora no está disponible la funcionalidad de convenio. Intenta ingresar más tarde.";
        /// <summary>
        /// YFICA_FO_ODATA_001, 002, 006, 008, 009 and 010 hold identical text; each is separate, so
        /// changing the shared wording means editing all six.
        /// </summary>
        public const string YFICA_FO_ODATA_001 = "No es posible gestionar por esta vía un convenio para el suministro ingresado. En caso de requerir uno nuevo, le invitamos a contactarnos a través de nuestros canales de atención";
        public const string YFICA_FO_ODATA_002 = "No es posible gestionar por esta vía un convenio para el suministro ingresado. En caso de requerir uno nuevo, le invitamos a contactarnos a través de nuestros canales de atención";
        public const string YFICA_FO_ODATA_003 = "El suministro ingresado tiene un convenio vigente. En caso de requerir uno nuevo, le invitamos a contactarnos a través de nuestros canales de atención";
        public const string YFICA_FO_ODATA_004 = "El suministro ingresado posee deuda inferior al mínimo requerido para generar convenio.";
        /// <summary>
        /// The debt amount lives in this text only; the 005 texts of the two groups below state a
        /// different amount, and none of them follows any value elsewhere.
        /// </summary>
        public const string YFICA_FO_ODATA_005 = "El suministro ingresado posee deuda mayor a 40 UF. Le invitamos a contactarnos a través de nuestros canales de atención";
        public const string YFICA_FO_ODATA_006 = "No es posible gestionar por esta vía un convenio para el suministro ingresado. En caso de requerir uno nuevo, le invitamos a contactarnos a través de nuestros canales de atención";
        public const string YFICA_FO_ODATA_007 = "Tu cuenta se encuentra al día.";
        public const string YFICA_FO_ODATA_008 = "No es posible gestionar por esta vía un convenio para el suministro ingresado. En caso de requerir uno nuevo, le invitamos a contactarnos a través de nuestros canales de atención";
        public const string YFICA_FO_ODATA_009 = "No es posible gestionar por esta vía un convenio para el suministro ingresado. En caso de requerir uno nuevo, le invitamos a contactarnos a través de nuestros canales de atención";
        public const string YFICA_FO_ODATA_010 = "No es posible gestionar por esta vía un convenio para el suministro ingresado. En caso de requerir uno nuevo, le invitamos a contactarnos a través de nuestros canales de atención";
        /// <summary>
        /// RESPONSE_001 to RESPONSE_010 pair by suffix with YFICA_FO_ODATA_001 to _010;
        /// RESPONSE_000 has no YFICA text, so a suffix lookup for it finds nothing in that group.
        /// </summary>
        public const string RESPONSE_000 = "000";
        public const string RESPONSE_001 = "YFICA_FO_ODATA/001";
        public const string RESPONSE_002 = "YFICA_FO_ODATA/002";
        public const string RESPONSE_003 = "YFICA_FO_ODATA/003";
        public const string RESPONSE_004 = "YFICA_FO_ODATA/004";
        public const string RESPONSE_005 = "YFICA_FO_ODATA/005";
        public const string RESPONSE_006 = "YFICA_FO_ODATA/006";
        public const string RESPONSE_007 = "YFICA_FO_ODATA/007";
        public const string RESPONSE_008 = "YFICA_FO_ODATA/008";
        public const string RESPONSE_009 = "YFICA_FO_ODATA/009";
        public const string RESPONSE_010 = "YFICA_FO_ODATA/010";

        /// <summary>
        /// The simulation texts run 001 to 007 and have no 000, while the SET_DEBTS_RPARCEL_OPTION
        /// group below runs 000 to 010, so suffixes 000 and 008 to 010 have text only there.
        /// </summary>
        public const string GET_AGREEMENT_SIMULATION_RESPONSE_001 = "El suministro ingresado presenta inconvenientes para realizar el convenio. Por favor contacte a nuestros canales de atención.";
        public const string GET_AGREEMENT_SIMULATION_RESPONSE_002 = "El suministro ingresado presenta inconvenientes para realizar el convenio. Por favor contacte a nuestros canales de atención.";
        public const string GET_AGREEMENT_SIMULATION_RESPONSE_003 = "El suministro ingresado tiene convenio vigente. En caso de requerir un nuevo convenio, por favor contacte a nuestros canales de atención.";
        public const string GET_AGREEMENT_SIMULATION_RESPONSE_004 = "El suministro ingresado posee deuda inferior al mínimo requerido para generar convenio.";
        public const string GET_AGREEMENT_SIMULATION_RESPONSE_005 = "El suministro ingresado posee deuda mayor a 10 UF. Por favor contacte a nuestros canales de atención.";
        public const string GET_AGREEMENT_SIMULATION_RESPONSE_006 = "El suministro ingresado presenta inconvenientes para realizar el convenio. Por favor contacte a nuestros canales de atención.";
        public const string GET_AGREEMENT_SIMULATION_RESPONSE_007 = "Tu cuenta está al día.";
        /// <summary>
        /// The 000 entry is the only success text among the agreement responses; its cutoff time is
        /// written into the string and follows no value here.
        /// </summary>
        public const string SET_DEBTS_RPARCEL_OPTION_RESPONSE_000 = "Podrás pagar el pie en línea a continuación, o en cualquier canal habilitado indicando tu N° de cliente. Las condiciones del convenio estarán vigentes sólo durante el día de la emisión de este, hasta las 22:30 horas.";
        public const string SET_DEBTS_RPARCEL_OPTION_RESPONSE_001 = "El suministro ingresado presenta inconvenientes para realizar el convenio. Por favor contacte a nuestros canales de atención.";
        public const string SET_DEBTS_RPARCEL_OPTION_RESPONSE_002 = "El suministro ingresado presenta inconvenientes para realizar el convenio. Por favor contacte a nuestros canales de atención.";
        public const string SET_DEBTS_RPARCEL_OPTION_RESPONSE_003 = "El suministro ingresado tiene convenio vigente. En caso de requerir un nuevo convenio, por favor contacte a nuestros canales de atención.";
        public const string SET_DEBTS_RPARCEL_OPTION_RESPONSE_004 = "El suministro ingresado posee deuda inferior al mínimo requerido para generar convenio.";
        public const string SET_DEBTS_RPARCEL_OPTION_RESPONSE_005 = "El suministro ingresado posee deuda mayor a 10 UF. Por favor contacte a nuestros canales de atención.";
        public const string SET_DEBTS_RPARCEL_OPTION_RESPONSE_006 = "El suministro ingresado presenta inconvenientes para realizar el convenio. Por favor contacte a nuestros canales de atención.";
        public const string SET_DEBTS_RPARCEL_OPTION_RESPONSE_007 = "Tu cuenta está al día.";
        public const string SET_DEBTS_RPARCEL_OPTION_RESPONSE_008 = "El suministro ingresado presenta inconvenientes para realizar el convenio. Por favor contacte a nuestros canales de atención.";
        public const string SET_DEBTS_RPARCEL_OPTION_RESPONSE_009 = "El suministro ingresado presenta inconvenientes para realizar el convenio. Por favor contacte a nuestros canales de atención.";
        public const string SET_DEBTS_RPARCEL_OPTION_RESPONSE_010 = "El suministro ingresado presenta inconvenientes para realizar el convenio. Por favor contacte a nuestros canales de atención.";
        /// <summary>
        /// Six items, each starting with "- " and ending with \n, including the last; Split('\n')
        /// on it gives six items plus one trailing empty entry unless
        /// StringSplitOptions.RemoveEmptyEntries is passed.
        /// </summary>
        public const string consentConvenio = "- El no pago a la fecha del vencimiento de la cuota del convenio, constituirá en mora al deudor sin necesidad de requerimiento previo, facultando a EVVANIX DISTRIBUCIÓN CHILE S.A. para suspender el suministro de energía eléctrica y para caducar el presente convenio y hacer exigible la totalidad de las cuotas, considerándose en tal caso la obligación de plazo vencido y se devengará desde la fecha de la mora o simple retardo el interés máximo que la ley permita estipular.\n- El no pago exclusivo del consumo de energía eléctrica, facultará a EVVANIX DISTRIBUCIÓN CHILE S.A. para suspender el suministro según lo indicado en el artículo 141 del D.F.L. N° 4/20.018 del Ministerio de Economía. Asimismo, el no pago exclusivo de la cuota de convenio queda afecto a lo indicado en el punto anterior.\n- El valor de la cuota está calculado en base a la tasa de interés informada y al IVA vigente.\n- El IVA está aplicado sobre los intereses facturados mensualmente.\n- La última cuota está ajustada de acuerdo al saldo de capital de su crédito.\n- Si usted requiere más detalle de su convenio, puede solicitar la tabla de amortización en cualquier módulo de atención comercial.\n";

        /// <summary>
        /// States the rule that the down payment must be smaller than the total debt; the rule
        /// itself is not enforced by this class.
        /// </summary>
        public const string POPUP_PIE = "Para generar el convenio, el pie pagado debe ser menor a la deuda total";


        public const string ATRAS_IN_SUCCESSFUL_CONVENIO = "El suministro ingresado tiene un convenio vigente solo durante el día de la emisión del convenio hasta las 22:30 hrs. En caso de requerir uno nuevo, le invitamos a contactarnos a través de nuestros canales de atención.";

        /// <summary>
        /// The \n is followed by a space, so the second line starts indented by one character when
        /// shown.
        /// </summary>
        public const string CONVENIO_CREADO_ACTIVO = "Ahora tu convenio está creado y activo.\n Tu saldo se verá actualizado dentro de las próximas 24 horas";

        public const string GO_TO_RESUME = "IR A RESUMEN";

        public const string PAGO_EXITO = "Tu pago fue realizado con éxito";

        public const string TITULO_APP_BAR_CONVENIO = "Solicitar convenio";

        public const string LISTA_SUM_CONVENIO = "Selecciona el suministro para el que quieres solicitar el convenio";

        /// <summary>
        /// A fixed announcement whose schedule is written into the string; nothing in this class
        /// decides when it is shown, and being const, a new text reaches users only through rebuilt
        /// projects.
        /// </summary>
        public const string APP_EN_MANTENIMIENTO = "Estamos trabajando para mejorar tu experiencia digital, este sábado 04 de noviembre nuestra APP Evvanix Clientes no estará disponible por mantenimiento. Te invitamos a volver a utilizarla a partir del domingo. Muchas gracias";
    }
}
