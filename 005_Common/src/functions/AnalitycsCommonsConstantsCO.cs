/*
 * Holds only compile-time string constants, grouped into nested structs, plus one root
 * TAP_EVENT_TYPE. Each screen struct pairs a human-readable NAME with an ID, and most also nest an
 * Events struct of action labels. Screens in one flow share an ID and differ only in NAME, usually
 * written as "Base - Variant", so the ID groups a flow and the NAME picks its step. No method or
 * state exists here. Values are read only through qualified paths such as
 * AnalitycsCommonsConstantsCO.SummaryScreen.Events.PAY_ACTION, and identical texts in different
 * structs are separate constants that must be kept equal by hand.
 */
namespace Common.functions
{
    /// <summary>
    /// A struct with no instance fields, used only as a naming scope. Because C# inlines const
    /// values into every assembly that references them, changing a string here takes effect
    /// elsewhere only after those assemblies are rebuilt.
    /// </summary>
    public struct AnalitycsCommonsConstantsCO
    {
        /// <summary>
        /// The only event-type value in the file, kept at the root rather than inside a screen.
        /// Every Events constant below is an action label, not a type, so a tap is described by
        /// this type plus one of those labels.
        /// </summary>
        public const string TAP_EVENT_TYPE = "Tap";

        /// <summary>
        /// Shares the ID "Mis_cuentas" with MyAccountsScreen, so the two screens fall under one ID
        /// and are told apart only by NAME, which here differs ("Agregar cuenta" versus "Mis
        /// cuentas").
        /// </summary>
        public struct AddAccountScreen
        {
            public const string NAME = "Agregar cuenta";
            public const string ID = "Mis_cuentas";

            public struct Events
            {
                /// <summary>
                /// Same text as this struct's NAME and as
                /// MyAccountsScreen.Events.ADD_ACCOUNT_ACTION, so the tap label and the screen name
                /// cannot be told apart by string alone.
                /// </summary>
                public const string ADD_ACCOUNT_ACTION = "Agregar cuenta";
            }
        }

        public struct AutenticationScreen
        {
            /// <summary>
            /// NAME and ID are identical here, accent and all, unlike most screens, whose ID is a
            /// separate key written with underscores.
            /// </summary>
            public const string NAME = "Autenticación";
            public const string ID = "Autenticación";

            public struct Events
            {
                /// <summary>
                /// Same text as PublicHomeScreen.Events.LOGIN_ACTION. Only the enclosing screen's
                /// NAME or ID distinguishes the two taps.
                /// </summary>
                public const string LOGIN_ACTION = "Iniciar sesión";
            }
        }

        public struct CFCErrorScreen
        {
            /// <summary>
            /// Follows the "Base - Variant" rule: the NAME is CFCScreen.NAME with " - Error"
            /// appended, while the ID is the same as CFCScreen's.
            /// </summary>
            public const string NAME = "Tarjeta crédito fácil fennorio - Error";
            public const string ID = "Tarjeta_CFC";

            public struct Events
            {
                /// <summary>
                /// "Atrás" recurs as PREVIOUS_ACTION in many screens. Each is its own constant, so
                /// editing one leaves the others unchanged.
                /// </summary>
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        /// <summary>
        /// Its NAME is the same text as MyEvvanixScreen.Events.CFC_ACTION, so the tap that opens
        /// this screen and the screen view carry one string.
        /// </summary>
        public struct CFCScreen
        {
            public const string NAME = "Tarjeta crédito fácil fennorio";
            /// <summary>
            /// This ID is a short key rather than the NAME with underscores, so the ID cannot be
            /// derived from NAME by substitution.
            /// </summary>
            public const string ID = "Tarjeta_CFC";

            public struct Events
            {
                public const string DETAIL_ACTION = "Detalle cupo";
            }
        }

        /// <summary>
        /// Has no Events struct, as do DigitalAgreementsRequestErrorScreen, EnergyConsumptionScreen
        /// and NotificationDetailScreen. Code naming CaseStatusDetailScreen.Events would not
        /// compile.
        /// </summary>
        public struct CaseStatusDetailScreen
        {
            public const string NAME = "Estado de casos - Detalle";
            /// <summary>
            /// Shared with CaseStatusListScreen. The NAME suffixes "- Detalle" and "- Listado"
            /// separate the two steps.
            /// </summary>
            public const string ID = "Estado_de_casos";
        }

        public struct CaseStatusListScreen
        {
            public const string NAME = "Estado de casos - Listado";
            public const string ID = "Estado_de_casos";

            public struct Events
            {
                /// <summary>
                /// The tap on the list screen that precedes CaseStatusDetailScreen. Its text is not
                /// that screen's NAME.
                /// </summary>
                public const string CASE_DETAIL_ACTION = "Detalle de caso";
            }
        }

        /// <summary>
        /// Opens the contact-form group. The error, success and set-data screens share
        /// "Formulario_de_contacto", while ContactScreen uses the separate ID "Contacto".
        /// </summary>
        public struct ContactCreateCaseErrorScreen
        {

            public const string NAME = "Contactar a evvanix - Error al crear el caso";
            public const string ID = "Formulario_de_contacto";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct ContactCreateCaseSuccessScreen
        {
            public const string NAME = "Contactar a evvanix - Caso creado correctamente";
            public const string ID = "Formulario_de_contacto";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct ContactScreen
        {
            public const string NAME = "Contacto";
            public const string ID = "Contacto";

            public struct Events
            {
                /// <summary>
                /// The four labels here also appear elsewhere. SERVICE_CENTER_ACTION has the same
                /// text as ServiceCentersScreen.Events.SERVICE_CENTER_ACTION, and
                /// PAYMENT_METHOD_ACTION the same as
                /// OtherPaymentsCentersScreen.Events.PAYMENT_METHOD_ACTION.
                /// </summary>
                public const string CONTACT_ACTION = "Contactar a Evvanix";
                public const string SERVICE_CENTER_ACTION = "Centros de servicio";
                public const string PAYMENT_METHOD_ACTION = "Otros medios de pago";
                public const string SCHEDULE_APPOINTMENT_ACTION = "Agendamiento de Cita";
            }
        }

        public struct ContactSetDataScreen
        {
            public const string NAME = "Contactar a evvanix - Ingresar datos de contacto";
            public const string ID = "Formulario_de_contacto";

            public struct Events
            {
                /// <summary>
                /// Worded "Continuar proceso de contacto", unlike the "Continuar proceso reporte"
                /// shared by the report flows, so this next tap is unique by label.
                /// </summary>
                public const string NEXT_ACTION = "Continuar proceso de contacto";
            }
        }

        public struct DigitalAgreementsRequestErrorScreen
        {
            public const string NAME = "Generar convenio - Error al generar convenio";
            /// <summary>
            /// Shared with DigitalAgreementsSucessScreen. Only the success screen defines an event.
            /// </summary>
            public const string ID = "Generar_Convenio";
        }

        public struct DigitalAgreementsSucessScreen
        {
            public const string NAME = "Generar convenio - Convenio exitoso";
            public const string ID = "Generar_Convenio";

            public struct Events
            {
                public const string DOWNLOAD_ACTION = "Descargar acuerdo de pago";
            }
        }

        /// <summary>
        /// The four emergency screens (error, success, map search, data entry) share the ID
        /// "Emergencia", which equals ReportsScreen.Events.EMERGENCY_REPORT_ACTION.
        /// </summary>
        public struct EmergencyCreateCaseErrorScreen
        {
            public const string NAME = "Emergencia - Error al crear el caso";
            public const string ID = "Emergencia";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct EmergencyCreateCaseSuccessScreen
        {
            public const string NAME = "Emergencia - Caso creado correctamente";
            public const string ID = "Emergencia";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct EmergencyMapSearchScreen
        {
            public const string NAME = "Emergencia - Búsqueda mapa";
            public const string ID = "Emergencia";

            public struct Events
            {
                /// <summary>
                /// Same text as the CONFIRM_ACTION constants of ScheduledMaintenanceMapScreen and
                /// ServiceCentersMapScreen, though the constant name differs.
                /// </summary>
                public const string CONFIRM_ADDRESS_ACTION = "Confirmar dirección";
            }
        }

        public struct EmergencySetDataScreen
        {
            public const string NAME = "Emergencia - Ingresar datos de emergencia";
            public const string ID = "Emergencia";

            public struct Events
            {
                /// <summary>
                /// "Continuar proceso reporte" is also the NEXT_ACTION of
                /// FailureReportSetFailureDataScreen, StreetLightingSetDataScreen and three public
                /// failure screens. These taps differ only by their screen.
                /// </summary>
                public const string NEXT_ACTION = "Continuar proceso reporte";
            }
        }

        public struct EnergyConsumptionScreen
        {
            /// <summary>
            /// Same text as SummaryScreen.Events.ENERGY_CONSUMPTION_ACTION, so the opening tap and
            /// this screen carry one string.
            /// </summary>
            public const string NAME = "Consumo energía";
            /// <summary>
            /// "Consumos" is used by this screen only.
            /// </summary>
            public const string ID = "Consumos";
        }

        /// <summary>
        /// First of seven signed-in failure-report screens sharing "Falla_en_el_hogar". The public
        /// flow mirrors them under "Falla_en_el_hogar_público".
        /// </summary>
        public struct FailureReportCreateCaseErrorScreen
        {
            public const string NAME = "Falla en el hogar - Error al crear el caso";
            public const string ID = "Falla_en_el_hogar";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct FailureReportCreateCaseSuccessScreen
        {
            public const string NAME = "Falla en el hogar - Caso creado correctamente";
            public const string ID = "Falla_en_el_hogar";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct FailureReportFinancialStatusScreen
        {
            /// <summary>
            /// Exists only in the signed-in flow. The public flow instead has
            /// PublicFailureReportPreviousDebtExistsScreen.
            /// </summary>
            public const string NAME = "Falla en el hogar - Situación financiera";
            public const string ID = "Falla_en_el_hogar";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct FailureReportMassiveBreakdownScreen
        {
            /// <summary>
            /// Each outcome screen from here to the data-entry screen offers a single back tap and
            /// no forward action.
            /// </summary>
            public const string NAME = "Falla en el hogar - Número cliente afecto a avería masiva";
            public const string ID = "Falla_en_el_hogar";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct FailureReportPreviousCaseExistsScreen
        {
            public const string NAME = "Falla en el hogar - Caso creado anteriormente";
            public const string ID = "Falla_en_el_hogar";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct FailureReportScheduledMaintenanceScreen
        {
            public const string NAME = "Falla en el hogar - Número cliente afecto a mantenimiento programado";
            public const string ID = "Falla_en_el_hogar";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct FailureReportSetFailureDataScreen
        {
            public const string NAME = "Falla en el hogar - Ingresar datos de falla";
            public const string ID = "Falla_en_el_hogar";

            public struct Events
            {
                /// <summary>
                /// The only forward tap in this group. All other screens sharing
                /// "Falla_en_el_hogar" expose only PREVIOUS_ACTION.
                /// </summary>
                public const string NEXT_ACTION = "Continuar proceso reporte";
            }
        }

        public struct InvoiceCalendarSucessScreen
        {
            public const string NAME = "Calendario Facturacion";
            /// <summary>
            /// An underscore key whose words match NAME.
            /// </summary>
            public const string ID = "Calendario_Facturacion";

            public struct Events
            {
                public const string NEXT_ACTION = "Consultar fechas de facturación";
                public const string PREVIOUS_ACTION = "Atrás";
                /// <summary>
                /// Same text as SummaryScreen.NAME.
                /// </summary>
                public const string RESUMEN_ACTION = "Resumen";
            }
        }

        public struct InvoicesScreen
        {
            /// <summary>
            /// Same text as SummaryScreen.Events.PREVIOUS_INVOICES_ACTION. The ID "Facturas" is
            /// shorter.
            /// </summary>
            public const string NAME = "Facturas anteriores";
            public const string ID = "Facturas";

            public struct Events
            {
                public const string SEE_ACTION = "Ver";
            }
        }

        public struct MakeTurnSuccessScreen
        {
            public const string NAME = "Hacer giro - link wep app";
            public const string ID = "Hacer_giro";

            public struct Events
            {
                /// <summary>
                /// Combines a destination and a verb in one label with " - ", the same separator
                /// the NAMEs use.
                /// </summary>
                public const string CONTINUE_ACTION = "Ir a flexipagos - Continuar";
            }
        }

        public struct MeterReadingEnterScreen
        {
            public const string NAME = "Ingresar - Ingresar lectura";
            /// <summary>
            /// Three meter-reading screens share this ID. SummaryScreen.Events.METER_READING_ACTION
            /// holds the same words with a space instead of the underscore.
            /// </summary>
            public const string ID = "Ingresar_Lectura";

            public struct Events
            {
                public const string SEND_ACTION = "Enviar";
            }
        }

        public struct MeterReadingEnterSuccessScreen
        {
            public const string NAME = "Ingresar - ingreso exitoso";
            public const string ID = "Ingresar_Lectura";

            public struct Events
            {
                /// <summary>
                /// Unlike the plain "Atrás" elsewhere, this back label names its destination, so it
                /// is unique across the file.
                /// </summary>
                public const string PREVIOUS_ACTION = "Ir a resumen - Atrás";
            }
        }

        public struct MeterReadingInstructionsScreen
        {
            public const string NAME = "Ingresar - Instrucciones";
            public const string ID = "Ingresar_Lectura";

            public struct Events
            {
                public const string OK_ACTION = "Entendido";
            }
        }

        public struct MyAccountsScreen
        {
            /// <summary>
            /// Same text as SummaryScreen.Events.MY_ACCOUNTS_ACTION.
            /// </summary>
            public const string NAME = "Mis cuentas";
            public const string ID = "Mis_cuentas";

            public struct Events
            {
                /// <summary>
                /// SELECT_ACCOUNT_ACTION has the same text as
                /// VirtualInvoiceAccountListScreen.Events.SELECT_ACCOUNT_ACTION.
                /// </summary>
                public const string SELECT_ACCOUNT_ACTION = "Seleccionar cuenta";
                public const string ADD_ACCOUNT_ACTION = "Agregar cuenta";
                public const string DELETE_ACCOUNT_ACTION = "Eliminar cuenta";
            }
        }


        public struct MyEvvanixScreen
        {
            public const string NAME = "Mi evvanix";
            public const string ID = "Mi_evvanix";

            public struct Events
            {
                /// <summary>
                /// Several labels equal the base part of a flow's NAMEs: "Estado de casos" prefixes
                /// the case-status screens and "Factura virtual" prefixes the seven virtual-invoice
                /// screens.
                /// </summary>
                public const string SEE_NOTIFICATION_ACTION = "Ver notificaciones";
                public const string CFC_ACTION = "Tarjeta crédito fácil fennorio";
                public const string VIRTUAL_INVOICE_ACTION = "Factura virtual";
                public const string CASE_STATUS_ACTION = "Estado de casos";
                public const string LOGOUT_ACTION = "Cerrar sesión";
                public const string CHANGE_PASSWORD_ACTION = "Cambiar contraseña";
                public const string EDITE_PERSONAL_DATA_ACTION = "Editar datos personales";
            }
        }

        public struct NotificationDetailScreen
        {
            public const string NAME = "Notificaciones - Detalle";
            /// <summary>
            /// Shared with NotificationListScreen. Only the list screen defines events.
            /// </summary>
            public const string ID = "Notificaciones";
        }

        public struct NotificationListScreen
        {
            public const string NAME = "Notificaciones - Listado";
            public const string ID = "Notificaciones";

            public struct Events
            {
                public const string NOTIFICATION_DETAIL_ACTION = "Detalle de notificación";
                /// <summary>
                /// Detail and delete are separate labels on the same list screen, and both are
                /// tracked under the list's NAME and ID.
                /// </summary>
                public const string NOTIFICATION_DELETE_ACTION = "Eliminar notificación";
            }
        }

        public struct OnboardingScreen
        {
            /// <summary>
            /// Another screen whose NAME and ID are identical.
            /// </summary>
            public const string NAME = "Onboarding";
            public const string ID = "Onboarding";

            public struct Events
            {
                public const string START_ACTION = "Comenzar";
            }
        }

        public struct OpenInvoicePaymentProofErrorScreen
        {
            public const string NAME = "Apertura de factura - Error al crear comprobante de pago";
            /// <summary>
            /// Groups three screens. The error screen's NAME begins "Apertura de factura" rather
            /// than "Abrir factura", so this shared ID, not a NAME prefix, is what ties the group
            /// together.
            /// </summary>
            public const string ID = "Abrir_factura";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct OpenInvoicePaymentProofSuccessScreen
        {
            public const string NAME = "Abrir factura - Comprobante de pago creado correctamente";
            public const string ID = "Abrir_factura";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct OpenInvoiceScreen
        {
            public const string NAME = "Abrir factura";
            public const string ID = "Abrir_factura";

            /// <summary>
            /// The only forward tap in the open-invoice group. It leads to the two outcome screens.
            /// </summary>
            public struct Events
            {
                public const string CREATE_PAYMENT_PROOF_ACTION = "Crear comprobante de pago";
            }
        }

        public struct OtherPaymentsCentersScreen
        {
            public const string NAME = "Otros lugares de pago";
            public const string ID = "Otros_lugares";

            public struct Events
            {
                /// <summary>
                /// Same text as ContactScreen.Events.PAYMENT_METHOD_ACTION.
                /// </summary>
                public const string PAYMENT_METHOD_ACTION = "Otros medios de pago";
            }
        }

        public struct PaymentDocumentsScreen
        {
            public const string NAME = "Pago - Seleccionar documentos a pagar";
            /// <summary>
            /// Four signed-in payment screens share "Pago". The public versions use "Pago_público"
            /// with matching or near-matching NAMEs.
            /// </summary>
            public const string ID = "Pago";

            public struct Events
            {
                /// <summary>
                /// Same text as
                /// PublicPaymentDocumentSelectScreen.Events.SELECT_PAYMENT_METHOD_ACTION.
                /// </summary>
                public const string SELECT_PAYMENT_METHOD_ACTION = "Seleccionar método de pago";
            }
        }

        public struct PaymentErrorPaymentScreen
        {
            public const string NAME = "Pago - Pago fallido";
            public const string ID = "Pago";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct PaymentMethodScreen
        {
            public const string NAME = "Pago - Seleccionar método de pago";
            public const string ID = "Pago";

            public struct Events
            {
                /// <summary>
                /// Identical to PublicPaymentMethodSelectScreen.Events.NEXT_ACTION.
                /// </summary>
                public const string NEXT_ACTION = "Continuar a pasarela PSE";
            }
        }

        public struct PaymentSuccessPaymentScreen
        {
            public const string NAME = "Pago - Pago exitoso";
            public const string ID = "Pago";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
                /// <summary>
                /// Same pair of labels as PublicPaymentSuccessPaymentScreen.Events.
                /// </summary>
                public const string SEE_PROOF_ACTION = "Ver comprobante";
            }
        }

        public struct PreviousPaymentsScreen
        {
            public const string NAME = "Pagos anteriores";
            public const string ID = "Pagos";

            public struct Events
            {
                /// <summary>
                /// The constant name reads "see more", but its value is "Detalle", and that value
                /// is what a caller gets.
                /// </summary>
                public const string SEE_MORE_ACTION = "Detalle";
            }
        }


        /// <summary>
        /// First of nine screens sharing "Falla_en_el_hogar_público", two more than the signed-in
        /// failure-report group. The extras are the client, personal-data and previous-debt steps.
        /// </summary>
        public struct PublicFailureReportCreateCaseErrorScreen
        {
            public const string NAME = "Falla en el hogar público - Error al crear el caso";
            public const string ID = "Falla_en_el_hogar_público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct PublicFailureReportCreateCaseSuccessScreen
        {
            public const string NAME = "Falla en el hogar público - Caso creado correctamente";
            public const string ID = "Falla_en_el_hogar_público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct PublicFailureReportMassiveBreakdownScreen
        {
            public const string NAME = "Falla en el hogar público - Número cliente afecto a avería masiva";
            public const string ID = "Falla_en_el_hogar_público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct PublicFailureReportPreviousCaseExistsScreen
        {
            public const string NAME = "Falla en el hogar público - Caso creado de forma previa";
            public const string ID = "Falla_en_el_hogar_público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct PublicFailureReportPreviousDebtExistsScreen
        {
            public const string NAME = "Falla en el hogar público - Número cliente afecto a corte por deuda";
            public const string ID = "Falla_en_el_hogar_público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct PublicFailureReportScheduledMaintenanceScreen
        {
            public const string NAME = "Falla en el hogar público - Número cliente afecto a mantenimiento programado";
            public const string ID = "Falla_en_el_hogar_público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct PublicFailureReportSetClientScreen
        {
            public const string NAME = "Falla en el hogar público - Ingresar cliente";
            public const string ID = "Falla_en_el_hogar_público";

            public struct Events
            {
                /// <summary>
                /// The search and help labels have the same text as those in
                /// PublicPaymentSetClientScreen.Events, so both public flows emit one label for
                /// them.
                /// </summary>
                public const string SEARCH_CLIENT_NUMBER_ACTION = "Buscar número cliente";
                public const string HELP_CLIENT_NUMBER_ACTION = "Ayuda número cliente";
                public const string NEXT_ACTION = "Continuar proceso reporte";
            }
        }

        public struct PublicFailureReportSetFailureDataScreen
        {
            public const string NAME = "Falla en el hogar público - Ingresar datos de falla";
            public const string ID = "Falla_en_el_hogar_público";

            public struct Events
            {
                public const string NEXT_ACTION = "Continuar proceso reporte";
            }
        }

        public struct PublicFailureReportSetPersonalDataScreen
        {
            public const string NAME = "Falla en el hogar público - Ingresar datos personales";
            public const string ID = "Falla_en_el_hogar_público";

            public struct Events
            {
                public const string NEXT_ACTION = "Continuar proceso reporte";
            }
        }

        public struct PublicHomeScreen
        {
            public const string NAME = "Home público";
            public const string ID = "Home_público";

            public struct Events
            {
                /// <summary>
                /// SIGNUP_ACTION, SIGNUP_ACTION_PERSON and SIGNUP_ACTION_BUSINESS are three
                /// distinct strings, so the general signup tap and the two specific ones stay
                /// separable.
                /// </summary>
                public const string SIGNUP_ACTION = "Registrar";
                public const string LOGIN_ACTION = "Iniciar sesión";
                public const string PAY_ACTION = "Realizar pago";
                /// <summary>
                /// Same text as ReportsScreen.Events.FAILURE_REPORT_ACTION and
                /// SummaryScreen.Events.HOME_FAILURE_ACTION.
                /// </summary>
                public const string HOME_FAILURE_ACTION = "Falla en el hogar";
                public const string SIGNUP_ACTION_PERSON = "Registrar persona";
                public const string SIGNUP_ACTION_BUSINESS = "Registrar empresa";
            }
        }

        public struct PublicPaymentDocumentSelectScreen
        {
            public const string NAME = "Pago público - Seleccionar documentos de pago";
            public const string ID = "Pago_público";

            public struct Events
            {
                public const string SELECT_PAYMENT_METHOD_ACTION = "Seleccionar método de pago";
            }
        }

        public struct PublicPaymentErrorPaymentScreen
        {
            public const string NAME = "Pago público - Pago fallido";
            public const string ID = "Pago_público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct PublicPaymentMethodSelectScreen
        {
            public const string NAME = "Pago público - Seleccionar método de pago";
            public const string ID = "Pago_público";

            public struct Events
            {
                public const string NEXT_ACTION = "Continuar a pasarela PSE";
            }
        }

        public struct PublicPaymentSetClientScreen
        {
            public const string NAME = "Pago público - Ingresar número de cliente";
            public const string ID = "Pago_público";

            public struct Events
            {
                public const string SEARCH_CLIENT_NUMBER_ACTION = "Buscar número cliente";
                public const string HELP_CLIENT_NUMBER_ACTION = "Ayuda número cliente";
                /// <summary>
                /// "Continuar proceso pago" is shared with PublicPaymentSetPersonalDataScreen,
                /// while the failure flows use "Continuar proceso reporte".
                /// </summary>
                public const string NEXT_ACTION = "Continuar proceso pago";
            }
        }

        public struct PublicPaymentSetPersonalDataScreen
        {
            public const string NAME = "Pago público - Ingresar datos personales";
            public const string ID = "Pago_público";

            public struct Events
            {
                public const string NEXT_ACTION = "Continuar proceso pago";
            }
        }

        public struct PublicPaymentSuccessPaymentScreen
        {
            public const string NAME = "Pago público - Pago exitoso";
            public const string ID = "Pago_público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
                public const string SEE_PROOF_ACTION = "Ver comprobante";
            }
        }

        public struct PublicPaymentWithoutDebtScreen
        {
            public const string NAME = "Pago público - Sin deuda";
            /// <summary>
            /// The seventh screen under "Pago_público". It has no signed-in counterpart under
            /// "Pago".
            /// </summary>
            public const string ID = "Pago_público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct ReportsScreen
        {
            public const string NAME = "Reportes";
            public const string ID = "Reportes";

            public struct Events
            {
                /// <summary>
                /// Each label matches the base text of a report flow: "Falla en el hogar",
                /// "Emergencia" and "Alumbrado público" begin those flows' NAMEs. "Mantenimientos
                /// Programados" matches ScheduledMaintenanceMapScreen's ID with a space in place of
                /// the underscore.
                /// </summary>
                public const string FAILURE_REPORT_ACTION = "Falla en el hogar";
                public const string EMERGENCY_REPORT_ACTION = "Emergencia";
                public const string STREET_LIGHTING_ACTION = "Alumbrado público";
                public const string SCHEDULED_MAINTENANCE_ACTION = "Mantenimientos Programados";

            }
        }

        public struct ScheduleAppointmentScreen
        {
            public const string NAME = "Agendamiento de cita";
            /// <summary>
            /// The same words as ContactScreen.Events.SCHEDULE_APPOINTMENT_ACTION, except that the
            /// two differ in letter case.
            /// </summary>
            public const string ID = "Agendamiento_de_cita";

            public struct Events
            {
                public const string SEPARATE_APPOINTMENT_ACTION = "Separa tu cita aquí";
            }
        }


        public struct ScheduledMaintenanceMapScreen
        {
            public const string NAME = "Mantenimiento - Búsqueda mapa";
            /// <summary>
            /// The NAME begins "Mantenimiento", but the ID is the plural
            /// "Mantenimientos_Programados". Only the ID matches ReportsScreen's label.
            /// </summary>
            public const string ID = "Mantenimientos_Programados";

            public struct Events
            {
                /// <summary>
                /// CONFIRM_ACTION and SELECT_ACTION mirror the pair in ServiceCentersMapScreen, but
                /// SELECT_ACTION differs in text.
                /// </summary>
                public const string CONFIRM_ACTION = "Confirmar dirección";
                public const string SELECT_ACTION = "Seleccionar mantenimiento";
            }

        }

        public struct ServiceCentersButtonScreen
        {
            public const string NAME = "Punto de atención y pago - Bóton";
            /// <summary>
            /// Three service-center screens share this ID, and their NAMEs differ after " - ".
            /// </summary>
            public const string ID = "Puntos_de_atención_y_pago";

            public struct Events
            {
                public const string GO_ACTION = "Ir";
            }
        }

        public struct ServiceCentersMapScreen
        {
            public const string NAME = "Punto de atención y pago - Búsqueda mapa";
            public const string ID = "Puntos_de_atención_y_pago";

            public struct Events
            {
                public const string CONFIRM_ACTION = "Confirmar dirección";
                public const string SELECT_ACTION = "Seleccionar detalle";
            }
        }

        public struct ServiceCentersScreen
        {
            public const string NAME = "Puntos de atención y pago";
            public const string ID = "Puntos_de_atención_y_pago";

            public struct Events
            {
                /// <summary>
                /// Same text as ContactScreen.Events.SERVICE_CENTER_ACTION.
                /// </summary>
                public const string SERVICE_CENTER_ACTION = "Centros de servicio";
            }
        }

        public struct StreetLightingCreateCaseErrorScreen
        {
            public const string NAME = "Alumbrado público - Error al crear el caso";
            /// <summary>
            /// Four street-lighting screens share this ID. Its words equal
            /// ReportsScreen.Events.STREET_LIGHTING_ACTION with an underscore.
            /// </summary>
            public const string ID = "Alumbrado_público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct StreetLightingCreateCaseSuccessScreen
        {
            public const string NAME = "Alumbrado público - Caso creado correctamente";
            public const string ID = "Alumbrado_público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct StreetLightingMapSearchScreen
        {
            public const string NAME = "Alumbrado público - Búsqueda mapa";
            public const string ID = "Alumbrado_público";

            public struct Events
            {
                /// <summary>
                /// The map step's selection label. It is distinct from the map-selection labels in
                /// ScheduledMaintenanceMapScreen and ServiceCentersMapScreen.
                /// </summary>
                public const string SELECT_ACTION = "Selección de luminaria";
            }
        }

        public struct StreetLightingSetDataScreen
        {
            public const string NAME = "Alumbrado público - Ingresar datos del alumbrado público";
            public const string ID = "Alumbrado_público";

            public struct Events
            {
                public const string NEXT_ACTION = "Continuar proceso reporte";
            }
        }



        public struct SummaryScreen
        {
            public const string NAME = "Resumen";
            /// <summary>
            /// Also the ID of SummaryWithoutAccountScreen. Only NAME separates the two variants.
            /// </summary>
            public const string ID = "Resumen";

            public struct Events
            {
                /// <summary>
                /// Several of these eleven labels equal the NAME of another screen:
                /// MY_ACCOUNTS_ACTION, OPEN_INVOICE_ACTION, ENERGY_CONSUMPTION_ACTION,
                /// PREVIOUS_INVOICES_ACTION and PREVIOUS_PAYMENTS_ACTION.
                /// </summary>
                public const string MY_ACCOUNTS_ACTION = "Mis cuentas";
                /// <summary>
                /// Distinct from OPEN_INVOICE_ACTION, so viewing and opening an invoice are
                /// recorded as different taps.
                /// </summary>
                public const string SEE_INVOICE_ACTION = "Ver factura";
                public const string OPEN_INVOICE_ACTION = "Abrir factura";
                public const string PAY_ACTION = "Pagar";
                public const string E_CARD_PREVIOUS_PAYMENTS_ACTION = "E-card pagos ateriores";
                public const string ENERGY_CONSUMPTION_ACTION = "Consumo energía";
                public const string PREVIOUS_INVOICES_ACTION = "Facturas anteriores";
                public const string PREVIOUS_PAYMENTS_ACTION = "Pagos anteriores";
                public const string HOME_FAILURE_ACTION = "Falla en el hogar";
                public const string METER_READING_ACTION = "Ingresar Lectura";
                public const string PREVIOUS_CALENDAR_ACTION = "Calendario de Facturación";
            }
        }

        public struct SummaryWithoutAccountScreen
        {
            public const string NAME = "Resumen - Sin cuentas";
            public const string ID = "Resumen";

            public struct Events
            {
                /// <summary>
                /// The only action of the no-accounts variant of the summary.
                /// </summary>
                public const string ADD_CLIENT_NUMBER_ACTION = "Agregar número cliente";
            }
        }

        public struct VirtualInvoiceAccountListScreen
        {
            /// <summary>
            /// First of seven screens sharing "Factura_virtual". Enrollment and enrollment update
            /// each have a main, success and error screen.
            /// </summary>
            public const string NAME = "Factura virtual - Listado cuentas";
            public const string ID = "Factura_virtual";

            public struct Events
            {
                public const string SELECT_ACCOUNT_ACTION = "Seleccionar cuenta";
            }
        }

        public struct VirtualInvoiceEnrollmentErrorScreen
        {
            public const string NAME = "Factura virtual - Error al afiliar cuenta";
            public const string ID = "Factura_virtual";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct VirtualInvoiceEnrollmentScreen
        {
            public const string NAME = "Factura virtual - Afiliación";
            public const string ID = "Factura_virtual";

            public struct Events
            {
                /// <summary>
                /// The forward tap from enrollment. Its outcomes are the success and error screens,
                /// which offer only PREVIOUS_ACTION.
                /// </summary>
                public const string AFFILIATE_ACCOUNT_ACTION = "Afiliar cuenta";
            }
        }

        public struct VirtualInvoiceEnrollmentSuccessScreen
        {
            public const string NAME = "Factura virtual - Afiliación exitosa";
            public const string ID = "Factura_virtual";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct VirtualInvoiceUpdateEnrollmentErrorScreen
        {
            public const string NAME = "Factura virtual - Error al modificar afiliación";
            public const string ID = "Factura_virtual";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct VirtualInvoiceUpdateEnrollmentScreen
        {
            public const string NAME = "Factura virtual - Modificar afiliación";
            public const string ID = "Factura_virtual";

            public struct Events
            {
                /// <summary>
                /// The update flow's forward tap. It is a separate label from
                /// AFFILIATE_ACCOUNT_ACTION, so the two flows stay distinct even under the shared
                /// ID.
                /// </summary>
                public const string UPDATE_ENROLLMENT_ACTION = "Modificar afiliación";
            }
        }

        public struct VirtualInvoiceUpdateEnrollmentSuccessScreen
        {
            public const string NAME = "Factura virtual - Modificación exitosa";
            public const string ID = "Factura_virtual";

            public struct Events
            {
                /// <summary>
                /// Last of the repeated "Atrás" labels. Like the others, it is identified only
                /// through its enclosing screen.
                /// </summary>
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }
    }
}
