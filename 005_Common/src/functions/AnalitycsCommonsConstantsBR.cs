/*
 * Holds the fixed strings for labelling analytics records: two event type values, then one nested
 * struct per screen with its display NAME, its ID and, inside a nested Events struct, a label for
 * each action on that screen. Nothing is computed or stored at run time. Every member is a const
 * string, so a caller picks a type, a screen and a label by full path, for example
 * AnalitycsCommonsConstantsBR.LoginScreen.Events.LOGIN_ACTION. Many labels repeat across screens
 * with identical text, so only the screen ID tells two such records apart.
 */
namespace Common.functions
{
    /// <summary>
    /// The struct has no instance fields and serves only as a container for constants. C# copies
    /// const values into calling code at compile time, so a changed string reaches another assembly
    /// only after that assembly is rebuilt. Because they are const, the values can also appear in
    /// switch case labels and attribute arguments.
    /// </summary>
    public struct AnalitycsCommonsConstantsBR
    {
        /// <summary>
        /// These are the only two event type values here, and nothing in this struct ties any
        /// Events label to one type or the other.
        /// </summary>
        public const string TAP_EVENT_TYPE = "Tap";
        public const string FAIL_EVENT_TYPE = "Fail";

        /// <summary>
        /// Most IDs follow NAME with the " - " separator dropped, spaces turned into underscores
        /// and later words lower-cased: "Consultar Protocolo - Listado Cuentas" becomes
        /// "Consultar_protocolo_listado_cuentas". Several screens below depart from this pattern,
        /// so copy an ID from its constant and never rebuild it from NAME.
        /// </summary>
        public struct ConsultProtocolAccountListScreen
        {
            public const string NAME = "Consultar Protocolo - Listado Cuentas";
            public const string ID = "Consultar_protocolo_listado_cuentas";

            public struct Events
            {
                /// <summary>
                /// Same value as MySuppliesScreen.Events.SELECT_ACTION, so the two taps differ only
                /// by screen ID.
                /// </summary>
                public const string SELECT_ACTION = "Seleccionar cuenta";
            }
        }

        public struct ConsultProtocolListProtocolsScreen
        {
            public const string NAME = "Consultar Protocolo - Listado Protocolos";
            public const string ID = "Consultar_protocolo_listado_protocolos";

            public struct Events
            {
                /// <summary>
                /// Labels and IDs keep non-ASCII characters such as "°" and accented letters, so
                /// they must be carried as Unicode text end to end.
                /// </summary>
                public const string SEARCH_ACTION = "Buscar N° Protocolo";
                public const string DETAIL_ACTION = "Detalle Protocolo";
            }
        }

        public struct EnergyScreen
        {
            public const string NAME = "Energia";
            /// <summary>
            /// The ID has no accent, while TabBarScreen and PublicHomeScreen use "Energía" for
            /// their ENERGY_ACTION, so an exact comparison treats these as different strings.
            /// </summary>
            public const string ID = "Energia";

            public struct Events
            {
                /// <summary>
                /// Same value as SummaryScreen.Events.REPORT_LACK_OF_LIGHT_ACTION, so screen ID is
                /// needed to separate the two.
                /// </summary>
                public const string Lack_Of_Light = "Informar falta de luz";
                public const string Reconnection = "Solicitar reconexión";
            }
        }

        public struct ErrorScreen
        {
            public const string NAME = "Sentimos Muito";
            /// <summary>
            /// Unlike most IDs, this one keeps the capital letter of its second word.
            /// </summary>
            public const string ID = "Sentimos_Muito";

            public struct Events
            {
                /// <summary>
                /// Three of these labels reuse wording from other flows: METER_READING is "Ingresar
                /// lectura", the prefix of every MeterReading screen NAME, while TAP_RETRY_BUTTON
                /// is the one label for a button on this screen.
                /// </summary>
                public const string RESUME_GET_SUPPLY = "Resumen - Obtener Suministros";
                public const string RESUME_GET_PROFILE = "Resumen - Obtener Perfil";
                public const string METER_READING = "Ingresar lectura";
                public const string TAP_RETRY_BUTTON = "Tentar Novamente";
            }
        }

        public struct HistoricalConsumptionScreen
        {
            public const string NAME = "Histórico Consumo";
            /// <summary>
            /// The ID is plural ("Históricos") while NAME is singular, one of the cases where ID
            /// cannot be derived from NAME.
            /// </summary>
            public const string ID = "Históricos_consumo";

            public struct Events
            {
                /// <summary>
                /// "Seleccionar año" is the SELECT_YEAR_ACTION value on three screens: this one,
                /// HistoricalPaymentsScreen and SecondWayScreen.
                /// </summary>
                public const string SELECT_YEAR_ACTION = "Seleccionar año";
            }
        }

        public struct HistoricalPaymentsScreen
        {
            public const string NAME = "Histórico de Pagos";
            /// <summary>
            /// The ID drops the "de" that NAME contains.
            /// </summary>
            public const string ID = "Históricos_pagos";

            public struct Events
            {
                public const string SELECT_YEAR_ACTION = "Seleccionar año";
                public const string DETAIL_ACTION = "Ver Detalle (+)";
            }
        }

        public struct InstallmentInProgressScreen
        {
            /// <summary>
            /// All Installment screens share the "Parcelamento - " NAME prefix and the
            /// "Parcelamento_" ID prefix, so the whole flow can be selected by prefix.
            /// </summary>
            public const string NAME = "Parcelamento - Parcelamento en curso";
            public const string ID = "Parcelamento_parcelamento_en_curso";

            public struct Events
            {
                /// <summary>
                /// Equals SecondWayScreen.NAME exactly. PREVIOUS_ACTION "Atrás" below is shared
                /// with many other screens.
                /// </summary>
                public const string SECOND_WAY_ACTION = "Segunda Vía";
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct InstallmentListInvoicesScreen
        {
            public const string NAME = "Parcelamento - Listado Facturas";
            public const string ID = "Parcelamento_listado_facturas";

            public struct Events
            {
                /// <summary>
                /// Same value as InstallmentListInvoicesScreen's counterpart on no other screen;
                /// PaymentSelectInvoiceScreen and PublicPaymentWithMoreThanOneDedtScreen use
                /// different invoice-selection labels.
                /// </summary>
                public const string SELECT_INVOICE_ACTION = "Seleccionar factura";
            }
        }

        public struct InstallmentListSupplyScreen
        {
            public const string NAME = "Parcelamento - Listado Instalaciones";
            public const string ID = "Parcelamento_listado_instalaciones";

            public struct Events
            {
                public const string SELECT_SUPPLY_ACTION = "Seleccionar instalación";
            }
        }

        public struct InstallmentModifyDataScreen
        {
            public const string NAME = "Parcelamento - Modificar Datos";
            public const string ID = "Parcelamento_modificar_datos";

            public struct Events
            {
                public const string EDIT_PAYMENTS_ACTION = "Editar tipo de pago";
                public const string EDIT_DUES_ACTION = "Editar cuotas";
                public const string ACCEPT_NEGOTIATION_ACTION = "Aceptar negociación";
                public const string ACCEPT_TERMS_ACTION = "Aceptar Terminos y condiciones";
                /// <summary>
                /// "Voltar" here and "Volver" in InstallmentSummaryScreen.Events.BACK_ACTION are
                /// different strings despite the shared constant name, so the two back taps are
                /// recorded under different labels.
                /// </summary>
                public const string BACK_ACTION = "Voltar";
            }
        }

        public struct InstallmentNoCorrespondingProfileScreen
        {
            public const string NAME = "Parcelamento - Sin Perfil correspondiente";
            public const string ID = "Parcelamento_sin_perfil_correspondiente";

            public struct Events
            {
                /// <summary>
                /// Same "Atrás" value as InstallmentNoOverdueInvoicesScreen and
                /// InstallmentInProgressScreen, so only the ID says which dead end was left.
                /// </summary>
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct InstallmentNoOverdueInvoicesScreen
        {
            public const string NAME = "Parcelamento - Sin Facturas vencidas";
            public const string ID = "Parcelamento_sin_facturas_vencidas";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct InstallmentSelectDuesScreen
        {
            public const string NAME = "Parcelamento - Seleccionar Cuotas";
            public const string ID = "Parcelamento_seleccionar_cuotas";

            public struct Events
            {
                /// <summary>
                /// Same value as InstallmentSelectPaymentsScreen.Events.CONTINUE_ACTION, so the two
                /// continue taps are told apart only by screen ID.
                /// </summary>
                public const string CONTINUE_ACTION = "Continuar Parcelamento";
            }
        }

        public struct InstallmentSelectOptionScreen
        {
            public const string NAME = "Parcelamento - Seleccionar opción";
            /// <summary>
            /// The ID keeps the accent in "opción", as PaymentSelectOptionScreen and
            /// PublicPaymentSelectOptionScreen do.
            /// </summary>
            public const string ID = "Parcelamento_seleccionar_opción";

            public struct Events
            {
                /// <summary>
                /// "Seleccion opción menu" is shared with LackOfLightScreen and
                /// PaymentSelectOptionScreen, whereas PublicPaymentSelectOptionScreen uses
                /// "Selecciónar opción" and PaymentSelectAccountScreen "Seleccion cuenta".
                /// </summary>
                public const string SELECT_OPTION_ACTION = "Seleccion opción menu";
            }
        }

        public struct InstallmentSelectPaymentsScreen
        {
            public const string NAME = "Parcelamento - Seleccionar Tipo Pago";
            public const string ID = "Parcelamento_seleccionar_tipo_pago";

            public struct Events
            {
                public const string CONTINUE_ACTION = "Continuar Parcelamento";
            }
        }

        public struct InstallmentSuccessfulScreen
        {
            public const string NAME = "Parcelamento - Exitoso";
            public const string ID = "Parcelamento_exitoso";

            public struct Events
            {
                /// <summary>
                /// Each of these three labels appears on no other screen, so the label alone
                /// identifies which output of a finished installment was requested.
                /// </summary>
                public const string TERMS_PDF_ACTION = "Ver Termo PDF";
                public const string INVOICE_PDF_ACTION = "Factura en PDF";
                public const string COPY_BARCODE_ACTION = "Copiar Codigo de Barra";
            }
        }

        public struct InstallmentSummaryScreen
        {
            public const string NAME = "Parcelamento - Resumen Parcelamento";
            public const string ID = "Parcelamento_resumen_parcelamento";

            public struct Events
            {
                public const string ACCEPT_ACTION = "Aceptar Propuesta";
                /// <summary>
                /// See InstallmentModifyDataScreen.Events.BACK_ACTION for the other back label in
                /// this flow.
                /// </summary>
                public const string BACK_ACTION = "Volver";
            }
        }

        public struct LackOfLightScreen
        {
            public const string NAME = "Falta de luz privado";
            public const string ID = "Falta_de_luz_privado";

            public struct Events
            {
                /// <summary>
                /// The first two values match labels used in the Installment and Payment flows.
                /// From REQUEST_ATTENTION_SEND_ACTION down, every value equals a
                /// PublicLackOfLightScreen label: the send action matches REQUEST_ATTENTION_ACTION
                /// there under a different constant name, and the rest match same-named constants.
                /// </summary>
                public const string SELECT_OPTION_ACTION = "Seleccion opción menu";
                public const string SELECT_SUPPLY_ACTION = "Seleccionar instalación";
                public const string REQUEST_ATTENTION_SEND_ACTION = "Solicitar atendimiento - Enviar";
                public const string ERROR_ON_CREATE_BACK_ACTION = "Error al crear el caso - Atrás";
                public const string CREATE_SUCCESSFUL_BACK_ACTION = "Caso creado éxitoso - Atrás";
                public const string ALREADY_EXISTS_BACK_ACTION = "Caso creado anteriormente - Atrás";
                public const string SCHEDULED_MAINTENANCE_BACK_ACTION = "Mantención Programada - Atrás";
                /// <summary>
                /// The value itself contains "/" and " - ", so any consumer splitting labels on
                /// those characters would break it apart.
                /// </summary>
                public const string UNABLE_TO_CONTINUE_BACK_ACTION = "Home/Menu - No es posible continuar con su caso - Atrás";
                public const string ALERT_OK_ACTION = "Alerte OK";
            }
        }

        public struct LoginScreen
        {
            public const string NAME = "Login";
            public const string ID = "Login";

            public struct Events
            {
                /// <summary>
                /// Same value as PublicHomeScreen.Events.LOGIN_ACTION.
                /// </summary>
                public const string LOGIN_ACTION = "Iniciar sesión";
                public const string FORGOT_ACTION = "Olvido Contraseña";
            }
        }

        public struct LogoutScreen
        {
            /// <summary>
            /// The NAME differs from the action label "Sair" and from
            /// MyEvvanixScreen.LOGOUT_ACTION, so logouts are recorded under more than one action
            /// string.
            /// </summary>
            public const string NAME = "Cerrar sesión";
            public const string ID = "Cerrar_sesión";

            public struct Events
            {
                public const string LOGOUT_ACTION = "Sair";
            }
        }

        public struct MeterReadingButtonScreen
        {
            public const string NAME = "Ingresar lectura - Boton";
            public const string ID = "Ingresar_lectura_boton";

            public struct Events
            {
                /// <summary>
                /// Capital "L" makes this differ from ErrorScreen.Events.METER_READING under an
                /// exact, case-sensitive comparison.
                /// </summary>
                public const string SEND_ACTION = "Ingresar Lectura";
            }
        }

        public struct MeterReadingConfirmReadingAboveScreen
        {
            public const string NAME = "Ingresar lectura - Confirmar Lectura por encima";
            public const string ID = "Ingresar_lectura_confirmar_lectura_por_encima";

            public struct Events
            {
                /// <summary>
                /// "Atras" without an accent differs from the "Atrás" used elsewhere, so exact
                /// grouping keeps these back taps separate from the other screens' back taps.
                /// </summary>
                public const string PREVIOUS_ACTION = "Atras";
                public const string ACCEPT_ACTION = "Aceitar";
            }
        }

        public struct MeterReadingConfirmReadingBelowScreen
        {
            public const string NAME = "Ingresar lectura - Confirmar Lectura por debajo";
            /// <summary>
            /// The ID capitalises "Confirmar", while the matching ID of
            /// MeterReadingConfirmReadingAboveScreen lower-cases it. Both screens use identical
            /// Events values, so only the ID separates above from below.
            /// </summary>
            public const string ID = "Ingresar_lectura_Confirmar_lectura_por_debajo";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atras";
                public const string ACCEPT_ACTION = "Aceitar";
            }
        }

        public struct MeterReadingHelpScreen
        {
            public const string NAME = "Ingresar lectura - Ayuda";
            public const string ID = "Ingresar_lectura_ayuda";

            public struct Events
            {
                /// <summary>
                /// The recorded value is "Ayuda", not an OK label, so any lookup must use the value
                /// and not the constant name.
                /// </summary>
                public const string OK_ACTION = "Ayuda";
            }
        }

        public struct MeterReadingOutOfPeriodScreen
        {
            public const string NAME = "Ingresar lectura - Fuera de Periodo";
            public const string ID = "Ingresar_lectura_fuera_de_periodo";

            public struct Events
            {
                /// <summary>
                /// Same value as MeterReadingSuccessfulCaseScreen.Events.SEND_ACTION, so the ID
                /// says which of the two screens was left.
                /// </summary>
                public const string SEND_ACTION = "Ir a Resumo";
            }
        }

        public struct MeterReadingSuccessfulCaseScreen
        {
            public const string NAME = "Ingresar lectura - Caso Existoso";
            public const string ID = "Ingresar_lectura_caso_existoso";

            public struct Events
            {
                public const string SEND_ACTION = "Ir a Resumo";
            }
        }

        public struct MyEvvanixScreen
        {
            public const string NAME = "Mi evvanix";
            public const string ID = "Mi_evvanix";

            public struct Events
            {
                public const string NOTIFICATIONS_ACTION = "Ver notificaciones";
                /// <summary>
                /// Equals MySuppliesScreen.NAME, while SummaryScreen.Events.MY_SUPPLIES_ACTION uses
                /// "Mis cuentas" instead.
                /// </summary>
                public const string MY_SUPPLIES_ACTION = "Minhas contas";
                public const string CASES_ACTION = "Consultar protocolo";
                public const string SUSCRIBE_SUPPLY_BY_EMAIL_ACTION = "Cadastrar em Conta por e-mail";
                public const string EDIT_PERSONAL_DATA_ACTION = "Editar dados pessoais";
                public const string CHANGE_PASSWORD_ACTION = "Alterar senha";
                public const string LOGOUT_ACTION = "Encerrar sessao";
            }
        }

        public struct MySuppliesScreen
        {
            /// <summary>
            /// NAME and ID here use "Minhas contas", a different string from SummaryScreen's "Mis
            /// cuentas".
            /// </summary>
            public const string NAME = "Minhas contas";
            public const string ID = "Minhas_contas";

            public struct Events
            {
                public const string SELECT_ACTION = "Seleccionar cuenta";
            }
        }

        public struct NotificationListScreen
        {
            public const string NAME = "Notificaciones - Listado";
            public const string ID = "Notificaciones_listado";

            public struct Events
            {
                /// <summary>
                /// Each of the three notification labels is unique to this screen.
                /// </summary>
                public const string DETAIL_ACTION = "Detalle de notificación";
                public const string SEARCH_ACTION = "Buscar notificación";
                public const string DELETE_ACTION = "Eliminar notificación";
            }
        }

        public struct OnboardingScreen
        {
            public const string NAME = "Onboarding";
            public const string ID = "Onboarding";

            public struct Events
            {
                public const string START_ACTION = "Comenzar";
            }
        }

        public struct PaymentConfirmPayScreen
        {
            /// <summary>
            /// Private payment screens use the "Pago privado - " prefix, and their public
            /// counterparts below use "Pago público - " with matching suffixes. CONFIRM_ACTION,
            /// COPY_ACTION, CONFIRM_PAY_ACTION, PREVIOUS_ACTION and VOUCHER_ACTION hold identical
            /// values in both flows, so private and public differ only in screen ID.
            /// </summary>
            public const string NAME = "Pago privado - Confirmar Pago";
            public const string ID = "Pago_privado_confirmar_pago";

            public struct Events
            {
                public const string CONFIRM_ACTION = "Confirmar Pago";
            }
        }

        public struct PaymentCopyCodeScreen
        {
            public const string NAME = "Pago privado - Codigo";
            public const string ID = "Pago_privado_codigo";

            public struct Events
            {
                public const string COPY_ACTION = "Copiar Codigo";
            }
        }

        public struct PaymentErrorPaymentScreen
        {
            public const string NAME = "Pago privado - Pago fallido";
            public const string ID = "Pago_privado_pago_fallido";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct PaymentOptionPayScreen
        {
            public const string NAME = "Pago privado - Opcion Pagar";
            public const string ID = "Pago_privado_opcion_pagar";

            public struct Events
            {
                /// <summary>
                /// No space follows the dash, and exact matching depends on that spacing.
                /// PublicPaymentOptionPayScreen uses the same value.
                /// </summary>
                public const string CONFIRM_PAY_ACTION = "Continuar con Pago -Pagar";
            }
        }

        public struct PaymentSeePDFcreen
        {
            /// <summary>
            /// This ID keeps "PDF" in capitals rather than lower-casing it.
            /// </summary>
            public const string NAME = "Pago privado - Ver PDF";
            public const string ID = "Pago_privado_ver_PDF";

            public struct Events
            {
                public const string PDF_ACTION = "Ver PDF";
            }
        }

        public struct PaymentSelectAccountScreen
        {
            public const string NAME = "Pago privado - Seleccionar cuenta";
            public const string ID = "Pago_privado_seleccionar_cuenta";

            public struct Events
            {
                public const string SELECT_OPTION_ACTION = "Seleccion cuenta";
            }
        }

        public struct PaymentSelectInvoiceScreen
        {
            /// <summary>
            /// NAME contains "dívida", which the ID leaves out.
            /// </summary>
            public const string NAME = "Pago privado dívida - Seleccionar Factura";
            public const string ID = "Pago_privado_seleccionar_factura";

            public struct Events
            {
                /// <summary>
                /// This differs from PublicPaymentWithMoreThanOneDedtScreen's "Seleccionar Factura
                /// a Pagar", so private and public invoice selections also differ by label.
                /// </summary>
                public const string SELECT_INVOICE_ACTION = "Selecciona factura a Pagar";
            }
        }

        public struct PaymentSelectOptionScreen
        {
            public const string NAME = "Pago privado - Seleccionar opción";
            public const string ID = "Pago_privado_seleccionar_opción";

            public struct Events
            {
                public const string SELECT_OPTION_ACTION = "Seleccion opción menu";
            }
        }

        public struct PaymentSuccessPaymentScreen
        {
            public const string NAME = "Pago privado - Pago exitoso";
            public const string ID = "Pago_privado_pago_exitoso";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
                public const string VOUCHER_ACTION = "Ver comprobante";
            }
        }

        public struct PaymentWithoutDebtScreen
        {
            public const string NAME = "Pago privado - Sin deuda";
            public const string ID = "Pago_privado_sin_deuda";

            public struct Events
            {
                /// <summary>
                /// The value names the payment-history option rather than a generic next step.
                /// </summary>
                public const string NEXT_ACTION = "Opcion Historico de Pagos";
            }
        }

        public struct PublicHomeScreen
        {
            public const string NAME = "Home público";
            /// <summary>
            /// The ID keeps "ú", like every other public screen ID.
            /// </summary>
            public const string ID = "Home_público";

            public struct Events
            {
                public const string SIGNUP_ACTION = "Registrar";
                public const string LOGIN_ACTION = "Iniciar sesión";
                public const string PAY_ACTION = "Realizar pago";
                /// <summary>
                /// "Energía" with an accent, unlike EnergyScreen.ID "Energia".
                /// </summary>
                public const string ENERGY_ACTION = "Energía";
            }
        }

        public struct PublicLackOfLightFindSupplyScreen
        {
            public const string NAME = "Falta de luz público - Buscar Número Instalación";
            public const string ID = "Falta_de_luz_público_buscar_número_instalación";

            public struct Events
            {
                public const string RESULT_ACTION = "Resultado de Búsqueda";
                public const string CONFIRM_ACTION = "Confirmar Búsqueda";
            }
        }

        public struct PublicLackOfLightScreen
        {
            public const string NAME = "Falta de luz público";
            public const string ID = "Falta_de_luz_público";

            public struct Events
            {
                /// <summary>
                /// The "/" is part of the label text.
                /// </summary>
                public const string ENTER_CPF_CNPJ_ACTION = "Ingresar CPF/CNPJ";
                public const string ENTER_SUPPLY_ACTION = "Ingresar N° Instalación";
                public const string HELP_CLIENT_NUMBER_ACTION = "Ayuda número cliente";
                public const string SEARCH_SUPPLY_ACTION = "Buscar N° de Instalación";
                /// <summary>
                /// This and the four labels above it have no counterpart in LackOfLightScreen. From
                /// the next line down the values repeat that screen's labels.
                /// </summary>
                public const string MAINTENANCE_ALREADY_EXISTS_GO_OUT_ACTION = "Mantención ya existente - Salir";
                public const string REQUEST_ATTENTION_ACTION = "Solicitar atendimiento - Enviar";
                public const string ERROR_ON_CREATE_BACK_ACTION = "Error al crear el caso - Atrás";
                public const string CREATE_SUCCESSFUL_BACK_ACTION = "Caso creado éxitoso - Atrás";
                public const string ALREADY_EXISTS_BACK_ACTION = "Caso creado anteriormente - Atrás";
                public const string SCHEDULED_MAINTENANCE_BACK_ACTION = "Mantención Programada - Atrás";
                public const string UNABLE_TO_CONTINUE_BACK_ACTION = "Home/Menu - No es posible continuar con su caso - Atrás";
                public const string ALERT_OK_ACTION = "Alerte OK";
            }
        }

        public struct PublicPaymentCodeScreen
        {
            public const string NAME = "Pago público - Codigo";
            public const string ID = "Pago_público_codigo";

            public struct Events
            {
                public const string COPY_ACTION = "Copiar Codigo";
            }
        }

        public struct PublicPaymentConfirmPayScreen
        {
            public const string NAME = "Pago público - Confirmar Pago";
            public const string ID = "Pago_público_confirmar_pago";

            public struct Events
            {
                public const string CONFIRM_ACTION = "Confirmar Pago";
            }
        }

        public struct PublicPaymentErrorPaymentScreen
        {
            public const string NAME = "Pago público - Pago fallido";
            public const string ID = "Pago_público_pago_fallido";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct PublicPaymentOptionPayScreen
        {
            public const string NAME = "Pago público - Opcion Pagar";
            public const string ID = "Pago_público_opcion_pagar";

            public struct Events
            {
                public const string CONFIRM_PAY_ACTION = "Continuar con Pago -Pagar";
            }
        }

        public struct PublicPaymentScreen
        {
            public const string NAME = "Pago público";
            public const string ID = "Pago_público";

            public struct Events
            {
                /// <summary>
                /// "Búsqueda" here versus "Buscar" in
                /// PublicLackOfLightScreen.Events.SEARCH_SUPPLY_ACTION, so the two supply searches
                /// carry different labels.
                /// </summary>
                public const string SEARCH_SUPPLY_ACTION = "Búsqueda N° de Instalación";
                /// <summary>
                /// Same value as PublicLackOfLightScreen.Events.HELP_CLIENT_NUMBER_ACTION.
                /// </summary>
                public const string HELP_CLIENT_NUMBER_ACTION = "Ayuda número cliente";
                public const string NEXT_ACTION = "Continuar proceso pago";
            }
        }

        public struct PublicPaymentSeeMoreScreen
        {
            public const string NAME = "Pago público - Ver mais";
            public const string ID = "Pago_público_ver_mais";

            public struct Events
            {
                public const string MORE_ACTION = "Ver mais";
            }
        }

        public struct PublicPaymentSelectOptionScreen
        {
            /// <summary>
            /// NAME capitalises "Público", unlike the other public payment names, while the ID
            /// stays lower-case.
            /// </summary>
            public const string NAME = "Pago Público - Seleccionar opción";
            public const string ID = "Pago_público_seleccionar_opción";

            public struct Events
            {
                public const string SELECT_OPTION_ACTION = "Selecciónar opción";
            }
        }

        public struct PublicPaymentSuccessPaymentScreen
        {
            public const string NAME = "Pago público - Pago exitoso";
            public const string ID = "Pago_público_pago_exitoso";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
                public const string VOUCHER_ACTION = "Ver comprobante";
            }
        }

        public struct PublicPaymentWithMoreThanOneDedtScreen
        {
            public const string NAME = "Pago público - Con mas de una Deuda";
            public const string ID = "Pago_público_con_mas_de_una_deuda";

            public struct Events
            {
                /// <summary>
                /// This is the only Events label on this screen, so it marks choosing one invoice
                /// when more than one is owed.
                /// </summary>
                public const string SELECT_INVOICE_ACTION = "Seleccionar Factura a Pagar";
            }
        }

        public struct PublicPaymentWithoutDebtScreen
        {
            public const string NAME = "Pago público - Sin deuda";
            public const string ID = "Pago_público_sin_deuda";

            public struct Events
            {
                public const string PREVIOUS_ACTION = "Atrás";
            }
        }

        public struct RewiringScreen
        {
            /// <summary>
            /// NAME and ID are identical and carry no accents.
            /// </summary>
            public const string NAME = "Religacao";
            public const string ID = "Religacao";

            public struct Events
            {
                /// <summary>
                /// Events mixes tap labels with outcome labels such as SUCCESSFUL_ACTION and the
                /// two ERROR_ values. Nothing here ties any of them to TAP_EVENT_TYPE or
                /// FAIL_EVENT_TYPE.
                /// </summary>
                public const string SELECT_MENU_ACTION = "Seleccionar menu";
                public const string SELECT_TYPE_ACTION = "Selección tipo religacao";
                public const string REQUEST_ACTION = "Solicitar religacao";
                public const string CONFIRM_ACTION = "Confirmar religacao";
                public const string SUCCESSFUL_ACTION = "religacao exitosa";
                public const string BACK_TO_SUMMARY_ACTION = "volver al resumen";
                public const string ERROR_SUSPENDED_FOR_DEBT_ACTION = "Error - suspendido por deuda";
                public const string ERROR_ALREADY_OPEN_CASE_ACTION = "Error - ya existe un caso abierto";
            }
        }

        public struct SecondWayScreen
        {
            public const string NAME = "Segunda Vía";
            /// <summary>
            /// The ID starts with "Históricos_", grouping it with HistoricalConsumptionScreen and
            /// HistoricalPaymentsScreen by prefix, though NAME is just "Segunda Vía".
            /// </summary>
            public const string ID = "Históricos_segunda_vía";

            public struct Events
            {
                public const string SELECT_YEAR_ACTION = "Seleccionar año";
                /// <summary>
                /// "Ver Mais" differs in case from PublicPaymentSeeMoreScreen's "Ver mais".
                /// </summary>
                public const string MORE_ACTION = "Ver Mais";
                /// <summary>
                /// The invoice status sits inside the label, so a PDF view of a paid invoice and
                /// one of a pending invoice are separate values, and counting all PDF views means
                /// summing both.
                /// </summary>
                public const string PDF_STATUS_PAID_ACTION = "Ver PDF (status pago)";
                public const string PDF_STATUS_PENDING_ACTION =  "Ver PDF (status pendiente)";
                public const string COPY_CODE_STATUS_PENDING_ACTION = "Copiar Codigo (status pendiente)";
                public const string PAY_STATUS_PENDING_ACTION = "Pagar (status pendiente)";
            }
        }

        public struct SummaryScreen
        {
            public const string NAME = "Resumen";
            public const string ID = "Resumen";

            public struct Events
            {
                public const string MY_SUPPLIES_ACTION = "Mis cuentas";
                public const string PAYMENT_HISTORY_ACTION = "Historico de Pagamento";
                public const string SUBSCRIBE_INVOICE_ACTION = "Suscribir Factura";
                public const string PAY_ACTION = "Pagar";
                public const string CONSUMPTION_HISTORY_ACTION = "Histórico de Consumo";
                /// <summary>
                /// This differs from InstallmentInProgressScreen.Events.SECOND_WAY_ACTION ("Segunda
                /// Vía"), though both lead toward second copies.
                /// </summary>
                public const string SECOUND_WAY_ACTION = "Segunda via de conta";
                public const string REPORT_LACK_OF_LIGHT_ACTION = "Informar falta de luz";
                public const string REPORT_READING_ACTION = "Informar leitura";
                /// <summary>
                /// LGPD_MY_DATA and MY_DATA_ACTION differ only in the case of "d": equal under a
                /// case-insensitive comparison, separate under an exact one.
                /// </summary>
                public const string LGPD_MY_DATA = "Meus dados";
                public const string INSTALLMENT_ACTION = "Parcelamento";
                public const string MY_DATA_ACTION = "Meus Dados";
            }
        }

        public struct TabBarScreen
        {
            public const string NAME = "Menú inferior";
            public const string ID = "Menú_inferior";

            public struct Events
            {
                /// <summary>
                /// Equals both SummaryScreen.NAME and SummaryScreen.ID, so a consumer reading a
                /// value must know which field it came from.
                /// </summary>
                public const string SUMMARY_ACTION = "Resumen";
                public const string PAYMENT_ACTION = "Pagamento";
                public const string ENERGY_ACTION = "Energía";
                public const string SERVICES_ACTION = "Servicios";
                /// <summary>
                /// "Minha Evvanix" is a different string from MyEvvanixScreen.NAME "Mi evvanix".
                /// </summary>
                public const string MY_EVVANIX_ACTION = "Minha Evvanix";
            }
        }

        public struct VirtualInvoiceAccountListScreen
        {
            public const string NAME = "Factura virtual - Listado Cuentas";
            public const string ID = "Factura_virtual_listado_cuentas";

            public struct Events
            {
                /// <summary>
                /// These three values reappear as the suffixes of the NAMEs of
                /// VirtualInvoiceRegisterScreen, VirtualInvoiceChangeScreen and
                /// VirtualInvoiceDeleteScreen, the screens each tap leads to.
                /// </summary>
                public const string ADD_ACTION = "Cadastrar";
                public const string UPDATE_ACTION = "Alterar";
                public const string DELETE_ACTION = "Excluir";
            }
        }

        public struct VirtualInvoiceChangeScreen
        {
            public const string NAME = "Factura virtual - Alterar";
            public const string ID = "Factura_virtual_alterar";

            public struct Events
            {
                public const string UPDATE_ACTION = "Modificar afiliación";
                /// <summary>
                /// Outcome labels end in "- Atrás", so they are recorded when the user leaves the
                /// result message, not when the result arrives.
                /// </summary>
                public const string UPDATING_SUCCESSFUL_ACTION = "Modificación Cadastrar exitosa - Atrás";
                public const string UPDATING_ERROR_ACTION = "Error al modificar Cadastrar - Atrás";
            }
        }

        public struct VirtualInvoiceDeleteScreen
        {
            public const string NAME = "Factura virtual - Excluir";
            public const string ID = "Factura_virtual_excluir";

            public struct Events
            {
                /// <summary>
                /// One label covers both answers, so "Si" and "No" are not told apart by this
                /// value.
                /// </summary>
                public const string CONFIRM_ACTION = "Confirmación de Exclisión (Si/No)";
            }
        }

        public struct VirtualInvoiceRegisterScreen
        {
            public const string NAME = "Factura virtual - Cadastrar";
            public const string ID = "Factura_virtual_cadastrar";

            public struct Events
            {
                public const string ADD_ACTION = "Cadastrar cuenta";
                public const string ADDING_SUCCESSFUL_ACTION = "Cadastrar Cta exitosa - Atrás";
                /// <summary>
                /// The same success/error pairing as VirtualInvoiceChangeScreen, with "Cadastrar"
                /// in place of the modification wording.
                /// </summary>
                public const string ADDING_ERROR_ACTION = "Error al Cadastrar - Atrás";
                public const string TERMS_AND_CONDITIONS_ACTION = "Terminos y Condiciones";
                public const string IMPORTANT_INFORMATION_ACTION = "Información Importante";
            }
        }
    }
}
