/*
 * Holds, as compile-time constants grouped into nested structs, the strings that describe screens
 * and tapped actions for analytics. Each screen struct carries NAME as readable text, ID as a
 * hand-written underscore form, and SECTION, which several screens share so they group together.
 * Most screen structs also nest an Events struct whose constants label the actions on that screen,
 * while a few, such as CaseStatusDetailScreen, have none. Callers reach a value through the full
 * type path, for example AnalitycsCommonsConstantsPE.SummaryScreen.Events.PAY_ACTION, and no
 * instance holds any data. Because const values are copied into each calling assembly at compile
 * time, changing one means rebuilding every project that reads it.
 */
namespace Common.functions
{
    public class AnalitycsCommonsConstantsPE
    {
        /// <summary>
        /// Declared once at the top level, outside every screen struct, so all screens read the
        /// same "Tap" value; the Events constants label individual actions, while this string is
        /// the only event type defined here.
        /// </summary>
        public const string TAP_EVENT_TYPE = "Tap";
        /// <summary>
        /// Shares its name with the SECTION constant of every screen struct, but the values differ:
        /// this one is "Seccion", while each screen's SECTION is a group name such as "Pago".
        /// Inside a nested struct an unqualified SECTION resolves to that struct's own constant, so
        /// write the full path to get this one.
        /// </summary>
        public const string SECTION = "Seccion";
        /// <summary>
        /// These keys and CONTACT_KEY below are writable static fields with no initializer, so they
        /// read as null until some code assigns them; any code can overwrite them, and one value is
        /// shared by every reader in the app domain.
        /// </summary>
        public static string PUBLIC_EMERGENCY_KEY;
        public static string PRIVATE_EMERGENCY_KEY;
        public static string PUBLIC_STREET_LIGHTING_KEY;
        /// <summary>
        /// Unlike the constants, this flag is a writable static bool that starts as false; because
        /// it is not const, it is read at run time instead of being copied into callers, and a
        /// change made anywhere is seen by every reader.
        /// </summary>
        public static bool DISABLE_SELF_READING = false;
        public static string CONTACT_KEY;


        /// <summary>
        /// SECTION "Convenios" ties this screen to the two other agreement screens below. Its
        /// GO_TO_SUMMARY_ACTION text ends with the screen it is tapped on, so the same go-to-start
        /// tap here stays distinguishable from the one on the no-agreements screen.
        /// </summary>
        public struct AgreementAviableScreen
        {
            public const string NAME = "Convenio - Convenio disponible";
            public const string ID = "Convenios_Convenio_disponible";
            public const string SECTION = "Convenios";

            /// <summary>
            /// Each screen that has actions nests a struct named Events, so the name alone is
            /// ambiguous; a label is always reached through its outer struct, as
            /// AgreementAviableScreen.Events.APROVE_AGREEMENT_ACTION.
            /// </summary>
            public struct Events
            {
                public const string APROVE_AGREEMENT_ACTION = "Aprobar convenio";
                public const string REJECT_AGREEMENT_ACTION = "Rechazar convenio";
                public const string GO_TO_SUMMARY_ACTION = "Ir al inicio desde convenio disponible";
                public const string HELP_TOTAL_DEBT_ACTION = "Ayuda deuda total";
                public const string HELP_ORDER_DEBT_ACTION = "Ayuda deuda encargo cobranza";
                public const string HELP_TOTAL_DEBT_TO_FINANCE_ACTION = "Ayuda deuda total a financiar";
            }
        }

        /// <summary>
        /// The text "Seleccionar suministro" under SELECT_ACTION is also used by the supply-list
        /// screens of the contact, payment, private power-outage and digital-invoice groups and by
        /// MySuppliesScreen, so a tap needs this struct's ID or NAME alongside it to show which
        /// list it came from.
        /// </summary>
        public struct AgreementListSuppliesScreen
        {
            public const string NAME = "Convenios - Listado de suministros";
            public const string ID = "Convenios_Listado_de_suministros";
            public const string SECTION = "Convenios";

            public struct Events
            {
                public const string SELECT_ACTION = "Seleccionar suministro";
            }
        }

        /// <summary>
        /// Shares SECTION "Convenios" with the two screens above while its ID stays distinct. The
        /// NAME starts with the singular "Convenio" and AgreementListSuppliesScreen's with
        /// "Convenios", so group these screens by SECTION, not by a NAME prefix.
        /// </summary>
        public struct AgreementWithOutAviableAgreementsScreen
        {
            public const string NAME = "Convenio - Sin convenios disponibles";
            public const string ID = "Convenios_Sin_convenios_disponibles";
            public const string SECTION = "Convenios";

            public struct Events
            {
                public const string GO_TO_WHATSAPP_ACTION = "Ir a Whatsapp";
                public const string PHONO_CLIENT_ACTION = "Fonocliente";
                public const string GO_TO_SUMMARY_ACTION = "Ir al inicio desde sin convenios disponibles";
            }
        }

        /// <summary>
        /// NAME, ID and SECTION are the same single string, accent included; a one-word name needs
        /// no underscore, so the ID equals the NAME here, as it does for ContactScreen and
        /// ReportsScreen.
        /// </summary>
        public struct AutenticationScreen
        {
            public const string NAME = "Autenticación";
            public const string ID = "Autenticación";
            public const string SECTION = "Autenticación";

            public struct Events
            {
                /// <summary>
                /// Same text, "Iniciar sesión", as PublicHomeScreen.Events.LOGIN_ACTION, so only
                /// the screen ID separates a login tap here from one on the public home screen.
                /// </summary>
                public const string LOGIN_ACTION = "Iniciar sesión";
                public const string RECOVER_PASSWORD_ACTION = "Recuperar contraseña";
                public const string GOOGLE_ACTION = "Ingresar con Google";
                public const string FACEBOOK_ACTION = "Ingresar con Facebook";
                public const string APPLE_ACTION = "Ingresar con Apple";
                public const string RECOVERY_USER = "Recuperar usuario";
            }
        }

        /// <summary>
        /// Has no Events struct, so no tap labels exist for this screen, only its NAME, ID and
        /// SECTION; the list screen below shares SECTION "Estado de casos", and its
        /// CASE_DETAIL_ACTION is the only case-status action defined.
        /// </summary>
        public struct CaseStatusDetailScreen
        {
            public const string NAME = "Estado de casos - Detalle";
            public const string ID = "Estado_de_casos_Detalle";
            public const string SECTION = "Estado de casos";
        }

        public struct CaseStatusListScreen
        {
            public const string NAME = "Estado de casos - Listado";
            public const string ID = "Estado_de_casos_Listado";
            public const string SECTION = "Estado de casos";

            public struct Events
            {
                public const string CASE_DETAIL_ACTION = "Detalle de caso";
            }
        }

        /// <summary>
        /// NAME and SECTION, "Cambiar contraseña", are the same text as the CHANGE_PASSWORD_ACTION
        /// label defined further down, so a plain string match can't tell the screen from that tap;
        /// the ID, written with an underscore, can.
        /// </summary>
        public struct ChanguePasswordScreen
        {
            public const string NAME = "Cambiar contraseña";
            public const string ID = "Cambiar_contraseña";
            public const string SECTION = "Cambiar contraseña";

            public struct Events
            {
                public const string UPDATE_PASSWORD_ACTION = "Actualizar contraseña";
            }
        }

        /// <summary>
        /// The "Contactar a evvanix" screens share one SECTION, so they group together, and each
        /// ID stays distinct so the outcomes can be told apart.
        /// </summary>
        public struct ContactCreateCaseErrorScreen
        {
            public const string NAME = "Contactar a evvanix - Error al crear el caso";
            public const string ID = "Contactar_a_evvanix_Error_crear_caso";
            public const string SECTION = "Contactar a evvanix";

            public struct Events
            {
                /// <summary>
                /// The text "Ir al inicio desde Error al crear el caso" is also used by the private
                /// power-outage and street-lighting error screens, so only the screen's ID or
                /// SECTION shows which flow the tap came from.
                /// </summary>
                public const string PREVIOUS_ACTION = "Ir al inicio desde Error al crear el caso";
            }
        }

        public struct ContactCreateCaseSuccessScreen
        {
            public const string NAME = "Contactar a evvanix - Caso creado correctamente";
            public const string ID = "Contactar_a_evvanix_Caso_creado_ok";
            public const string SECTION = "Contactar a evvanix";

            public struct Events
            {
                /// <summary>
                /// Same text as PREVIOUS_ACTION on the private power-outage and street-lighting
                /// success screens; the ID or SECTION tells them apart.
                /// </summary>
                public const string PREVIOUS_ACTION = "Ir al inicio desde Caso creado correctamente";
            }
        }

        public struct ContactListSuppliesScreen
        {
            public const string NAME = "Contactar a evvanix - Listado de suministros";
            public const string ID = "Contactar_a_evvanix_Lista_suministros";
            public const string SECTION = "Contactar a evvanix";

            public struct Events
            {
                public const string SELECT_SUPPLY_ACTION = "Seleccionar suministro";
            }
        }

        /// <summary>
        /// ATTENTION_AND_PAYMENT_POINTS_ACTION holds the same text as ServiceCentersScreen.NAME,
        /// "Puntos de atención y pago", so the tap label and that screen's NAME are equal strings.
        /// </summary>
        public struct ContactScreen
        {
            public const string NAME = "Contacto";
            public const string ID = "Contacto";
            public const string SECTION = "Contacto";

            public struct Events
            {
                public const string CONTACT_ACTION = "Contactar a Evvanix";
                public const string ATTENTION_AND_PAYMENT_POINTS_ACTION = "Puntos de atención y pago";
                public const string PAYMENT_METHOD_ACTION = "Otros medios de pago";
            }
        }

        /// <summary>
        /// The ID shortens the NAME: "Ingresar datos de contacto" becomes just "Datos_de_contacto",
        /// so an ID cannot be rebuilt from its NAME by swapping spaces for underscores.
        /// </summary>
        public struct ContactSetDataScreen
        {
            public const string NAME = "Contactar a evvanix - Ingresar datos de contacto";
            public const string ID = "Contactar_a_evvanix_Datos_de_contacto";
            public const string SECTION = "Contactar a evvanix";

            public struct Events
            {
                public const string NEXT_ACTION = "Continuar proceso de contacto";
            }
        }

        /// <summary>
        /// Four screens share SECTION "Recibos digitales", but the list screen's ID begins
        /// "Recibo_digital" while the others begin "Recibos_digitales", so filter this group by
        /// SECTION, not by an ID prefix.
        /// </summary>
        public struct DigitalInvoiceEnrollmentScreen
        {
            public const string NAME = "Recibo digital - Afiliación";
            public const string ID = "Recibos_digitales_Afiliación ";
            public const string SECTION = "Recibos digitales";

            public struct Events
            {
                public const string AFFILIATE_ACCOUNT_ACTION = "Afiliar suministro";
                public const string SELECT_SUPPLY_ACTION = "ASeleccionar suministro";
            }
        }

        public struct DigitalInvoiceEnrollmentSuccessScreen
        {
            public const string NAME = "Recibo digital - Afiliación exitosa";
            public const string ID = "Recibos_digitales_Afiliación_exitosa";
            public const string SECTION = "Recibos digitales";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Ir al inicio desde Afiliación exitosa";
            }
        }

        public struct DigitalInvoiceListSuppliesScreen
        {
            public const string NAME = "Recibo digital - Lista suministros";
            public const string ID = "Recibo_digital_Listado_suministros";
            public const string SECTION = "Recibos digitales";

            public struct Events
            {
                public const string SELECT_ACCOUNT_ACTION = "Seleccionar suministro";
            }
        }

        /// <summary>
        /// The success and error screens of this group each define a single PREVIOUS_ACTION whose
        /// text ends with the screen it is tapped on, "Afiliación exitosa" or "Error al afiliar
        /// cuenta".
        /// </summary>
        public struct DigitallInvoiceEnrollmentErrorScreen
        {
            public const string NAME = "Recibo digital - Error al afiliar cuenta";
            public const string ID = "Recibos_digitales_Error_al_afiliar";
            public const string SECTION = "Recibos digitales";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Ir al inicio desde Error al afiliar cuenta";
            }
        }

        /// <summary>
        /// Has no Events; its NAME "Consumo energía" is the same text as
        /// SummaryScreen.Events.ENERGY_CONSUMPTION_ACTION, while SECTION is the plural "Consumos".
        /// </summary>
        public struct EnergyConsumptionScreen
        {
            public const string NAME = "Consumo energía";
            public const string ID = "Consumo_energía";
            public const string SECTION = "Consumos";
        }

        /// <summary>
        /// The two reading screens share SECTION "Ingreso Lectura", written with a space, and the
        /// same METER_READING_ACTION text, which also equals
        /// SummaryScreen.Events.METER_READING_ACTION. Only the ID separates the regular screen,
        /// "Ingreso_Lectura", from the out-of-date one, "Ingreso_Lectura_Fuera_de_fecha".
        /// </summary>
        public struct MeterReadingEnterScreen
        {
            public const string NAME = "Ingreso de lectura";
            public const string ID = "Ingreso_Lectura";
            public const string SECTION = "Ingreso Lectura";

            public struct Events
            {
                public const string METER_READING_ACTION = "Ingresar Lectura";
            }
        }

        public struct MeterReadingOutOfReadingScreen
        {
            public const string NAME = "Ingreso de lectura - Fuera de fecha";
            public const string ID = "Ingreso_Lectura_Fuera_de_fecha";
            public const string SECTION = "Ingreso Lectura";

            public struct Events
            {
                public const string METER_READING_ACTION = "Ingresar Lectura";
            }
        }


        /// <summary>
        /// Several event texts here equal the NAME or SECTION of another screen in this class:
        /// "Cambiar contraseña" is ChanguePasswordScreen.NAME, "Estado de casos" is the SECTION of
        /// the case-status screens, and "Recibos digitales" is the digital-invoice SECTION.
        /// </summary>
        public struct MyEvvanixScreen
        {
            public const string NAME = "Mi evvanix";
            public const string ID = "Mi_evvanix";
            public const string SECTION = "Mi evvanix";

            public struct Events
            {
                public const string SEE_NOTIFICATION_ACTION = "Ver notificaciones";
            public const string DIGITAL_INVOICE_ACTION = "Recibos digitales";
            public const string CHANGE_PASSWORD_ACTION = "Cambiar contraseña";
            public const string EDITE_PERSONAL_DATA_ACTION = "Editar datos personales";
            public const string CHANGE_USER = "Cambiar usuario";
            public const string ADD_DOCUMENT_NUMBER = "Agregar numero de documento"; 

                public const string CASE_STATUS_ACTION = "Estado de casos";
                public const string CHANGE_USER_ACTION = "Cambiar usuario";
                public const string ADD_DOCUMENT_ACTION = "Agregar número de documento";
                public const string LOGOUT_ACTION = "Cerrar sesión";
            }
        }

        /// <summary>
        /// NAME and ID say "Agregar cuenta" while SECTION "Mis suministros" is shared with
        /// MySuppliesScreen. ADD_ACCOUNT_ACTION's text "Agregar suministro" is the same as
        /// MySuppliesScreen.Events.ADD_SUPPLY_ACTION and
        /// SummaryWithoutSuppliesScreen.Events.ADD_CLIENT_NUMBER_ACTION.
        /// </summary>
        public struct MySuppliesAddSupplyScreen
        {
            public const string NAME = "Agregar cuenta";
            public const string ID = "Agregar_cuenta";
            public const string SECTION = "Mis suministros";

            public struct Events
            {
                public const string ADD_ACCOUNT_ACTION = "Agregar suministro";
                public const string HELP_LAST_INVOICE_ACTION = "Ayuda último recibo";
                /// <summary>
                /// Same text, "Ayuda número cliente", as HELP_CLIENT_NUMBER_ACTION on the public
                /// power-outage client-entry screen; the screen ID separates the two help taps.
                /// </summary>
                public const string HELP_CLIENT_NUMBER_ACTION = "Ayuda número cliente";
            }
        }
        public struct MySuppliesScreen
        {
            public const string NAME = "Mis suministros";
            public const string ID = "Mis_suministros";
            public const string SECTION = "Mis suministros";

            public struct Events
            {
                public const string SELECT_SUPPLY_ACTION = "Seleccionar suministro";
                public const string ADD_SUPPLY_ACTION = "Agregar suministro";
                public const string DELETE_ACCOUNT_ACTION = "Eliminar suministro";
            }
        }

        /// <summary>
        /// Has no Events; the list screen below shares SECTION "Notificaciones" and holds both the
        /// detail and the delete labels.
        /// </summary>
        public struct NotificationDetailScreen
        {
            public const string NAME = "Notificaciones - Detalle";
            public const string ID = "Notificaciones_Detalle";
            public const string SECTION = "Notificaciones";
        }

        public struct NotificationListScreen
        {
            public const string NAME = "Notificaciones - Listado";
            public const string ID = "Notificaciones_Listado";
            public const string SECTION = "Notificaciones";

            public struct Events
            {
                public const string NOTIFICATION_DETAIL_ACTION = "Detalle de notificación";
                public const string NOTIFICATION_DELETE_ACTION = "Eliminar notificación";
            }
        }

        /// <summary>
        /// The four onboarding structs share SECTION "Onboarding" and the same START_ACTION text
        /// "Comenzar". OnboardingScreen uses plain "Onboarding" for NAME and ID, while the numbered
        /// ones differ only by their page number, with hyphens in NAME and underscores in ID, as in
        /// "Onboarding-Pantalla-1" and "Onboarding_Pantalla_1".
        /// </summary>
        public struct OnboardingFirstScreen
        {
            public const string NAME = "Onboarding-Pantalla-1";
            public const string ID = "Onboarding_Pantalla_1";
            public const string SECTION = "Onboarding";

            public struct Events
            {
                public const string START_ACTION = "Comenzar";
            }
        }

        public struct OnboardingScreen
        {
            public const string NAME = "Onboarding";
            public const string ID = "Onboarding";
            public const string SECTION = "Onboarding";

            public struct Events
            {
                public const string START_ACTION = "Comenzar";
            }
        }

        public struct OnboardingSecondScreen
        {
            public const string NAME = "Onboarding-Pantalla-2";
            public const string ID = "Onboarding_Pantalla_2";
            public const string SECTION = "Onboarding";

            public struct Events
            {
                public const string START_ACTION = "Comenzar";
            }
        }

        public struct OnboardingThirdScreen
        {
            public const string NAME = "Onboarding-Pantalla-3";
            public const string ID = "Onboarding_Pantalla_3";
            public const string SECTION = "Onboarding";

            public struct Events
            {
                public const string START_ACTION = "Comenzar";
            }
        }

        /// <summary>
        /// Has no Events, and its SECTION "Otros lugares" belongs to this screen alone, as
        /// "Recibos", "Pagos" and "Puntos de atención" each belong to a single screen below.
        /// </summary>
        public struct OtherPaymentsCentersScreen
        {
            public const string NAME = "Otros lugares de pago";
            public const string ID = "Otros_lugares_pago";
            public const string SECTION = "Otros lugares";
        }
        /// <summary>
        /// Four screens share SECTION "Pago". The failed and successful outcome screens each define
        /// a PREVIOUS_ACTION naming their outcome, and only the success screen adds
        /// SEE_PROOF_ACTION.
        /// </summary>
        public struct PaymentErrorPaymentScreen
        {
            public const string NAME = "Pago - Pago fallido";
            public const string ID = "Pago_Pago_fallido";
            public const string SECTION = "Pago";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Ir al inicio desde Pago fallido";
            }
        }

        public struct PaymentListSuppliesScreen
        {
            public const string NAME = "Pago - Listado de suministros";
            public const string ID = "Pago_Listado_de_suministros";
            public const string SECTION = "Pago";

            public struct Events
            {
                public const string SELECT_SUPPLY_ACTION = "Seleccionar suministro";
            }
        }

        /// <summary>
        /// Separate labels cover the debt choice and the payment-method choice made on this one
        /// screen. The ID uses "Selecciona" where NAME says "Seleccionar", so this ID can't be
        /// derived from NAME either.
        /// </summary>
        public struct PaymentMethodAndSelectDebtScreen
        {
            public const string NAME = "Pago - Seleccionar deuda y método de pago";
            public const string ID = "Pago_Selecciona_deuda_y_método_de_pago";
            public const string SECTION = "Pago";

            public struct Events
            {
                public const string SELECT_DEBT_ACTION = "Seleccionar deuda";
                public const string SELECT_PAYMENT_METHOD_ACTION = "Seleccionar método de pago";
            }
        }

        public struct PaymentSuccessPaymentScreen
        {
            public const string NAME = "Pago - Pago exitoso";
            public const string ID = "Pago_Pago_exitoso";
            public const string SECTION = "Pago";

            public struct Events
            {
                public const string PREVIOUS_ACTION = " Ir al inicio desde Pago exitoso";
                public const string SEE_PROOF_ACTION = "Ver comprobante";
            }
        }

        public struct PersonalDataScreen
        {
            public const string NAME = "Datos personales";
            public const string ID = "Datos_personales";
            public const string SECTION = "Datos personales";

            public struct Events
            {
                public const string UPDATE_PERSONAL_DATA_ACTION = "Actualizar datos personales";
            }
        }

        /// <summary>
        /// SEE_INVOCE_ACTION's text "Ver recibo" is the same as
        /// SummaryScreen.Events.SEE_INVOICE_ACTION, so the screen ID shows whether the invoice was
        /// opened from this list or from the summary.
        /// </summary>
        public struct PreviousInvoiceScreen
        {
            public const string NAME = "Recibos anteriores";
            public const string ID = "Recibos_anteriores";
            public const string SECTION = "Recibos";

            public struct Events
            {
                public const string SEE_INVOCE_ACTION = "Ver recibo";
            }
        }

        public struct PreviousPaymentsScreen
        {
            public const string NAME = "Pagos anteriores";
            public const string ID = "Pagos_anteriores";
            public const string SECTION = "Pagos";
        }

        /// <summary>
        /// The eight private power-outage screens share SECTION "Corte de luz privado", and their
        /// IDs shorten it to the prefix "Corte_de_luz_priv_". For example, "Corte de luz privado -
        /// Error al crear el caso" becomes "Corte_de_luz_priv_Error_al_crear_el_caso", so an ID
        /// prefix filter picks out this group.
        /// </summary>
        public struct PrivatePowerOutageCreateCaseErrorScreen
        {
            public const string NAME = "Corte de luz privado - Error al crear el caso";
            public const string ID = "Corte_de_luz_priv_Error_al_crear_el_caso";
            public const string SECTION = "Corte de luz privado";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Ir al inicio desde Error al crear el caso";
            }
        }

        public struct PrivatePowerOutageCreateCaseSuccessScreen
        {
            public const string NAME = "Corte de luz privado - Caso creado correctamente";
            public const string ID = "Corte_de_luz_priv_Caso_creado_ok";
            public const string SECTION = "Corte de luz privado";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Ir al inicio desde Caso creado correctamente";
            }
        }

        /// <summary>
        /// NAME says "Situación financiera" but the ID ends "Cliente_con_deuda", the same ending as
        /// PublicPowerOutagePreviousDebtExistsScreen's ID, so the private and public debt outcomes
        /// match by ID suffix, not by NAME.
        /// </summary>
        public struct PrivatePowerOutageFailureReportFinancialStatusScreen
        {
            public const string NAME = "Corte de luz privado - Situación financiera";
            public const string ID = "Corte_de_luz_priv_Cliente_con_deuda";
            public const string SECTION = "Corte de luz privado";

            /// <summary>
            /// Each outcome screen in this group has a single event, PREVIOUS_ACTION, whose text is
            /// "Ir al inicio desde " followed by the NAME part after the dash. For example, NAME
            /// "... - Situación financiera" gives "Ir al inicio desde Situación financiera".
            /// </summary>
            public struct Events
            {
                public const string PREVIOUS_ACTION = "Ir al inicio desde Situación financiera";
            }
        }

        public struct PrivatePowerOutageFailureReportMassiveBreakdownScreen
        {
            public const string NAME = "Corte de luz privado - Número cliente afecto a avería masiva";
            public const string ID = "Corte_de_luz_priv_Avería_masiva";
            public const string SECTION = "Corte de luz privado";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Ir al inicio desde Número cliente afecto a avería masiva";
            }
        }

        public struct PrivatePowerOutageFailureReportScheduledMaintenanceScreen
        {
            public const string NAME = "Corte de luz privado - Número cliente afecto a mantenimiento programado";
            public const string ID = "Corte_de_luz_priv_Mant_programado";
            public const string SECTION = "Corte de luz privado";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Ir al inicio desde Número cliente afecto a mantenimiento programado";
            }
        }

        public struct PrivatePowerOutageListSuppliesScreen
        {
            public const string NAME = "Corte de luz privado - Listado de suministros";
            public const string ID = "Corte_de_luz_priv_Lista_suministros";
            public const string SECTION = "Corte de luz privado";

            public struct Events
            {
                public const string SELECT_SUPPLY_ACTION = "Seleccionar suministro";
            }
        }

        public struct PrivatePowerOutagePreviousCaseExistsScreen
        {
            public const string NAME = "Corte de luz privado - Caso creado anteriormente";
            public const string ID = "Corte_de_luz_priv_Caso_previo_creado";
            public const string SECTION = "Corte de luz privado";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Ir al inicio desde Caso creado anteriormente";
            }
        }

        public struct PrivatePowerOutageSetFailureDataScreen
        {
            public const string NAME = "Corte de luz privado - Ingresar datos de falla";
            public const string ID = "Corte_de_luz_priv_Datos_de_corte";
            public const string SECTION = "Corte de luz privado";

            public struct Events
            {
                public const string NEXT_ACTION = "Continuar proceso reporte";
            }
        }

        /// <summary>
        /// SECTION "Home" belongs to this screen alone; LOGIN_ACTION repeats the
        /// AutenticationScreen login text, and SIGNUP_ACTION is the only sign-up label in the
        /// class.
        /// </summary>
        public struct PublicHomeScreen
        {
            public const string NAME = "Home público";
            public const string ID = "Home_Publico";
            public const string SECTION = "Home";

            public struct Events
            {
                public const string SIGNUP_ACTION = "Registrar";
                public const string LOGIN_ACTION = "Iniciar sesión";
                public const string HOME_POWER_OUTAGE = "Corte de Luz";
            }
        }

        /// <summary>
        /// The public power-outage screens share SECTION "Corte de luz público", and their IDs
        /// begin "Corte_de_luz_pub_". This screen and the two data-entry screens below define
        /// NEXT_ACTION with the text "Continuar proceso reporte", which
        /// PrivatePowerOutageSetFailureDataScreen also uses, so the ID tells the steps apart.
        /// </summary>
        public struct PublicPowerOutPowerOutageSetClient
        {
            public const string NAME = "Corte de luz público - Ingresar cliente";
            public const string ID = "Corte_de_luz_pub_Ingresar_cliente";
            public const string SECTION = "Corte de luz público";

            public struct Events
            {
                public const string SEARCH_CLIENT_NUMBER_ACTION = "Buscar número cliente";
                public const string HELP_CLIENT_NUMBER_ACTION = "Ayuda número cliente";
                public const string NEXT_ACTION = "Continuar proceso reporte";
            }
        }

        public struct PublicPowerOutageCreateCaseErrorScreen
        {
            public const string NAME = "Corte de luz público - Error al crear el caso";
            public const string ID = "Corte_de_luz_pub_Error_crear_caso";
            public const string SECTION = "Corte de luz público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = " Ir al inicio desde Error al crear el caso";
            }
        }

        public struct PublicPowerOutageCreateCaseSuccessScreen
        {
            public const string NAME = "Corte de luz público - Caso creado correctamente";
            public const string ID = "Corte_de_luz_pub_Caso_creado_ok";
            public const string SECTION = "Corte de luz público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = " Ir al inicio desde Caso creado correctamente";
            }
        }

        public struct PublicPowerOutageMassiveBreakdownScreen
        {
            public const string NAME = "Corte de luz público - Número cliente afecto a avería masiva";
            public const string ID = "Corte_de_luz_pub_Avería_masiva";
            public const string SECTION = "Corte de luz público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = " Ir al inicio desde Número cliente afecto a avería masiva";
            }
        }

        /// <summary>
        /// Public counterpart of PrivatePowerOutagePreviousCaseExistsScreen. Both IDs end
        /// "Caso_previo_creado", though the NAMEs word it differently: "Caso creado de forma
        /// previa" here and "Caso creado anteriormente" there.
        /// </summary>
        public struct PublicPowerOutagePreviousCaseExistsScreen
        {
            public const string NAME = "Corte de luz público - Caso creado de forma previa";
            public const string ID = "Corte_de_luz_pub_Caso_previo_creado";
            public const string SECTION = "Corte de luz público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = " Ir al inicio desde Caso creado de forma previa";
            }
        }

        public struct PublicPowerOutagePreviousDebtExistsScreen
        {
            public const string NAME = "Corte de luz público - Número cliente afecto a corte por deuda";
            public const string ID = "Corte_de_luz_pub_Cliente_con_deuda";
            public const string SECTION = "Corte de luz público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = " Ir al inicio desde Número cliente afecto a corte por deuda";
            }
        }

        public struct PublicPowerOutageScheduledMaintenanceScreen
        {
            public const string NAME = "Corte de luz público - Número cliente afecto a mantenimiento programado";
            public const string ID = "Corte_de_luz_pub_Mant_programado";
            public const string SECTION = "Corte de luz público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Ir al inicio desde Número cliente afecto a mantenimiento programado";
            }
        }

        public struct PublicPowerOutageSetFailureDataScreen
        {
            public const string NAME = "Corte de luz público - Ingresar datos de corte";
            public const string ID = "Corte_de_luz_pub_Datos_de_corte";
            public const string SECTION = "Corte de luz público";

            public struct Events
            {
                public const string NEXT_ACTION = "Continuar proceso reporte";
            }
        }

        public struct PublicPowerOutageSetPersonalDataScreen
        {
            public const string NAME = "Corte de luz público - Ingresar datos personales";
            public const string ID = "Corte_de_luz_pub_Datos_personales";
            public const string SECTION = "Corte de luz público";

            public struct Events
            {
                public const string NEXT_ACTION = "Continuar proceso reporte";
            }
        }

        /// <summary>
        /// RESEND_CODE_ACTION's text "Reenviar código" is also used by RecoverUserNewUserScreen and
        /// RegisterActivationScreen, so only the screen ID shows which flow resent a code.
        /// </summary>
        public struct RecoverPasswordNewPasswordScreen
        {
            public const string NAME = "Recuperar contraseña - Nueva contraseña";
            public const string ID = "Recupera_contraseña_Nueva_contraseña";
            public const string SECTION = "Recuperar contraseña";

            public struct Events
            {
                public const string RESEND_CODE_ACTION = "Reenviar código";
                public const string FINISH_ACTION = "Terminar recuperar contraseña";
            }
        }

        public struct RecoverPasswordSetEmailScreen
        {
            public const string NAME = "Recuperar contraseña - Ingreso correo";
            public const string ID = "Recupera_contraseña_Ingreso_correo";
            public const string SECTION = "Recuperar contraseña";

            public struct Events
            {
                public const string REQUEST_VERIFICATION_CODE_ACTION = "Solicitar código de verificación";
            }
        }

        public struct RecoverUserNewUserScreen
        {
            public const string NAME = "Recuperar usuario - Nuevo usuario";
            public const string ID = "Recuperar_usuario_Nuevo_usuario";
            public const string SECTION = "Recuperar usuario";

            public struct Events
            {
                public const string RESEND_CODE_ACTION = "Reenviar código";
                public const string VALIDATE_USER_ACTION = "Validar nuevo usuario";
                public const string RESEND_CODE_CONFIRMATION_ACTION = "Reenviar código confirmación";
                public const string FINISH_ACTION = "Terminar recuperar usuario";
            }
        }

        public struct RecoverUserSelectUserScreen
        {
            public const string NAME = "Recuperar usuario - Seleccionar usuario";
            public const string ID = "Recuperar_usuario_Seleccionar_usuario";
            public const string SECTION = "Recuperar usuario";

            public struct Events
            {
                public const string NEXT_ACTION = "Continuar proceso";
            }
        }

        public struct RecoverUserSetDocumentScreen
        {
            public const string NAME = "Recuperar usuario - Ingreso documento";
            public const string ID = "Recuperar_usuario_Ingreso_documento";
            public const string SECTION = "Recuperar usuario";

            public struct Events
            {
                public const string REQUEST_DOCUMENT_ACTION = "Solicitar documento";
            }
        }

        /// <summary>
        /// Same NAME and SECTION as RecoverUserSetDocumentScreen, but the ID is all lower case,
        /// "recuperar_usuario_ingreso_documento", so only a case-sensitive ID comparison keeps the
        /// two apart.
        /// </summary>
        public struct RecoveryUserAddDocumentScreen
        {
            public const string NAME = "Recuperar usuario - Ingreso documento";
            public const string ID = "recuperar_usuario_ingreso_documento";
            public const string SECTION = "Recuperar usuario";

            public struct Events
            {
                public const string REQUEST_DOCUMENT = "Solicitar documento";
            }
        }

        /// <summary>
        /// Same NAME and SECTION as RecoverUserNewUserScreen, with a lower-case ID. Its event texts
        /// drop the accents used there, as "Reenviar codigo" against "Reenviar código", so an
        /// ordinal comparison treats the two sets of labels as different strings.
        /// </summary>
        public struct RecoveryUserNewUserScreen
        {
            public const string NAME = "Recuperar usuario - Nuevo usuario";
            public const string ID = "recuperar_usuario_nuevo_usuario";
            public const string SECTION = "Recuperar usuario";

            public struct Events
            {
                public const string RESEND_CODE = "Reenviar codigo";
                public const string VALIDATE_NEW_USER = "Validar nuevo usuario";
                public const string RESEND_CONFIRMATION_CODE = "Reenviar codigo confirmacion";
                public const string FINISH_RECOVER_USER = "Terminar recuperar usuario";
            }
        }

        public struct RecoveryUserSelectUserScreen
        {
            public const string NAME = "Recuperar usuario - Seleccionar usuario";
            public const string ID = "recuperar_usuario_seleccionar_usuario";
            public const string SECTION = "Recuperar usuario";

            public struct Events
            {
                public const string CONTINUE_PROCESS = "Continuar proceso";
            }
        }

        public struct RegisterActivationScreen
        {
            public const string NAME = "Registro - Activación";
            public const string ID = "Registro_Activación";
            public const string SECTION = "Registro";

            public struct Events
            {
                public const string RESEND_CODE_ACTION = "Reenviar código";
                public const string ACTIVE_USER_ACTION = "Activar usuario";
            }
        }

        public struct RegisterPersonalDataFinishScreen
        {
            public const string NAME = "Registro - Activación";
            public const string ID = "Registro_Activación";
            public const string SECTION = "Registro";

            public struct Events
            {
                public const string FINISH = "Terminar proceso de activacion";
                public const string REQUEST_VERIFICATION_CODE_ACTION = "Solicitar código de verificación";
            }
        }

        /// <summary>
        /// REQUEST_VERIFICATION_CODE_ACTION here carries a "Registro-" prefix, which keeps its text
        /// different from the label of the same constant name on RecoverPasswordSetEmailScreen and
        /// RegisterPersonalDataFinishScreen.
        /// </summary>
        public struct RegisterPersonalDataScreen
        {
            public const string NAME = "Registro - Datos personales";
            public const string ID = "Registro_Datos_personales";
            public const string SECTION = "Registro";

            public struct Events
            {
                public const string REQUEST_VERIFICATION_CODE_ACTION = "Registro-Solicitar código de verificación";
                public const string RESEND_CODE = "Reenviar codigo";
                public const string ACTIVATE_USER = "Activar usuario";
            }
        }

        /// <summary>
        /// NAME, ID and SECTION are all "Avería". STREET_LIGHTING_ACTION's text "Alumbrado público"
        /// equals the SECTION of the street-lighting screens, and POWER_OUTAGE_REPORT_ACTION equals
        /// SummaryScreen.Events.HOME_POWER_OUTAGE_ACTION, "Corte de luz".
        /// </summary>
        public struct ReportsScreen
        {
            public const string NAME = "Avería";
            public const string ID = "Avería";
            public const string SECTION = "Avería";

            public struct Events
            {
                public const string POWER_OUTAGE_REPORT_ACTION = "Corte de luz";
                public const string STREET_LIGHTING_ACTION = "Alumbrado público";
            }
        }

        /// <summary>
        /// SECTION "Puntos de atención" is shorter than NAME and belongs to this screen alone; the
        /// two events separate the service-center choice from the payment-point choice made here.
        /// </summary>
        public struct ServiceCentersScreen
        {
            public const string NAME = "Puntos de atención y pago";
            public const string ID = "Puntos_de_atención_pago";
            public const string SECTION = "Puntos de atención";

            public struct Events
            {
                public const string SERVICE_CENTER_ACTION = "Centros de servicio";
                public const string PAYMENT_POINTS_ACTION = "Puntos de pago";
            }
        }

        /// <summary>
        /// Four screens share SECTION "Alumbrado público", and their IDs keep the accented
        /// "público". The map-search screen's SELECT_ACTION, "Selección dirección", is the only
        /// address-choice label in the class.
        /// </summary>
        public struct StreetLightingCreateCaseErrorScreen
        {
            public const string NAME = "Alumbrado público - Error al crear el caso";
            public const string ID = "Alumbrado_público_Error_crear_caso";
            public const string SECTION = "Alumbrado público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Ir al inicio desde Error al crear el caso";
            }
        }

        public struct StreetLightingCreateCaseSuccessScreen
        {
            public const string NAME = "Alumbrado público - Caso creado correctamente";
            public const string ID = "Alumbrado_público_Caso_creado_ok";
            public const string SECTION = "Alumbrado público";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Ir al inicio desde Caso creado correctamente";
            }
        }

        public struct StreetLightingMapSearchScreen
        {
            public const string NAME = "Alumbrado público - Búsqueda mapa";
            public const string ID = "Alumbrado_público_Búsqueda_mapa";
            public const string SECTION = "Alumbrado público";

            public struct Events
            {
                public const string SELECT_ACTION = "Selección dirección";
            }
        }

        public struct StreetLightingSetDataScreen
        {
            public const string NAME = "Alumbrado público - Ingresar datos del alumbrado público";
            public const string ID = "Alumbrado_público_Datos_de_corte";
            public const string SECTION = "Alumbrado público";

            public struct Events
            {
                public const string NEXT_ACTION = "Continuar proceso de reporte";
            }
        }

        /// <summary>
        /// Several event texts equal the NAME of another screen: MY_SUPPLIES_ACTION is
        /// MySuppliesScreen.NAME, PREVIOUS_INVOICES_ACTION is PreviousInvoiceScreen.NAME and
        /// PREVIOUS_PAYMENTS_ACTION is PreviousPaymentsScreen.NAME. SEE_AGREMENT_ACTION's text
        /// "Convenios" equals the agreement screens' SECTION.
        /// </summary>
        public struct SummaryScreen
        {
            public const string NAME = "Resumen";
            public const string ID = "Resumen";
            public const string SECTION = "Resumen";

            public struct Events
            {
                public const string MY_SUPPLIES_ACTION = "Mis suministros";
                public const string SEE_INVOICE_ACTION = "Ver recibo";
                public const string PAY_ACTION = "Pagar";
                public const string SEE_AGREMENT_ACTION = "Convenios";
                public const string JOIN_DIGITAL_INVOICE_ACTION = "Afiliar al recibo digital";
                public const string ENERGY_CONSUMPTION_ACTION = "Consumo energía";
                public const string PREVIOUS_INVOICES_ACTION = "Recibos anteriores";
                public const string PREVIOUS_PAYMENTS_ACTION = "Pagos anteriores";
                public const string METER_READING_ACTION = "Ingresar Lectura";
                public const string HOME_POWER_OUTAGE_ACTION = "Corte de luz";
        }
        }

        /// <summary>
        /// Shares SECTION "Resumen" with SummaryScreen, so both summary states group together,
        /// while ID "Resumen_Sin_suministros" marks the no-supplies state; its only event reuses
        /// the "Agregar suministro" text.
        /// </summary>
        public struct SummaryWithoutSuppliesScreen
        {
            public const string NAME = "Resumen - Sin suministros";
            public const string ID = "Resumen_Sin_suministros";
            public const string SECTION = "Resumen";

            public struct Events
            {
                public const string ADD_CLIENT_NUMBER_ACTION = "Agregar suministro";
            }
        }
    }
}
