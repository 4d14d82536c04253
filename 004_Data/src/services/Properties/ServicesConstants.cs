/*
 * Builds every service URL from one base address, BACKEND_URL, and holds the response keys, status
 * codes and application credentials the delegates read. Delegate types map to integer indexes
 * (TYPE_SERVICE, TYPE_SERVICE_UID), and those indexes map to environment models built by Console
 * and Identity, so a delegate's routes come from two lookups. Static field initializers run in
 * textual order, so BACKEND_URL must stay above the tables that use it. The static constructor
 * then points ServiceDataManager's token URL at the console OAuth endpoint.
 */
using Data.models.Environment;
using Data.services.Caching;
using Data.services.Delegate;
using System;
using System.Collections.Generic;

namespace Data.services.Properties
{
    /// <summary>
    /// Direcciones de los servicios. Todas parten de una sola configuración, la variable de
    /// entorno BRADELIA_BACKEND_URL (por defecto el backend de esta máquina).
    /// </summary>
    public static class ServicesConstants
    {
        /// <summary>
        /// TrimEnd removes trailing slashes so that base plus /console/user has a single slash
        /// between them. Only an unset variable falls back to the default; a variable set to an
        /// empty string gives an empty base.
        /// </summary>
        public static readonly string BACKEND_URL = (Environment.GetEnvironmentVariable("BRADELIA_BACKEND_URL") ?? "http://127.0.0.1:5080").TrimEnd('/');

        #region Llaves de las respuestas
        /// <summary>
        /// PrepareErrorResponse looks up Body first, then the code and description keys inside it
        /// or at the top level.
        /// </summary>
        public const string BODY = "Body";
        public const string CODIGO_RESULTADO = "CodigoResultado";
        public const string DESCRIPCION_RESULTADO = "DescripcionResultado";
        public const string RESULT = "result";

        /// <summary>
        /// StatusCode de la búsqueda de cliente: 0 encontrado, 1 proceso aún en curso.
        /// </summary>
        public const int USER_PASS_CODE = 0;
        public const int STILL_GOING_CODE = 1;

        /// <summary>
        /// Códigos de sistema de Rio, en el mismo orden que BusinessConstants.SYSTEM_CODES.
        /// </summary>
        public static readonly List<string> BR_COD_SYSTEM_RIO = new List<string> { "SFDC", "AMPSYN", "FICARIO", "RIOSAPSYN", "RIOSYN" };
        #endregion

        #region Credenciales de la aplicación
        /// <summary>
        /// RequestToken sends these as the Basic credentials of every client-credentials token
        /// request.
        /// </summary>
        public const string CLIENT_ID = "bradelia-app";
        public const string CLIENT_SECRET = "bradelia-app-secret";

        /// <summary>
        /// Cliente del login (id y secreto) por país.
        /// </summary>
        public static readonly Dictionary<string, string[]> LOGIN_CLIENTS = new Dictionary<string, string[]>
        {
            { "BR", new[] { "bradelia-login-br", "bradelia-login-br-secret" } },
        };
        #endregion

        #region Consola
        /// <summary>
        /// Index into SERVICE_URL; a delegate type missing here makes the TYPE_SERVICE lookup throw
        /// KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<Type, int> TYPE_SERVICE = new Dictionary<Type, int>
        {
            { typeof(UserServiceDelegate), 0 },
            { typeof(SupplyServiceDelegate), 1 },
            { typeof(InvoiceServiceDelegate), 2 },
            { typeof(CaseServiceDelegate), 3 },
            { typeof(ClientServiceDelegate), 4 },
            { typeof(ConsumptionServiceDelegate), 5 },
            { typeof(DebtServiceDelegate), 6 },
            { typeof(PaymentServiceDelegate), 7 },
            { typeof(PaymentMethodServiceDelegate), 8 },
            { typeof(NotificationsServicesDelegate), 9 },
            { typeof(EmergencyServiceDelegate), 10 },
            { typeof(DocumentServiceDelegate), 11 },
            { typeof(EmailServicesDelegate), 12 },
            { typeof(GetClientInfoDelegate), 13 },
            { typeof(RegistrationFastServiceDelegate), 14 },
            { typeof(SelfReadingServiceDelegate), 15 },
            { typeof(UniqueServiceDelegate), 16 },
            { typeof(AddressServiceDelegate), 17 },
        };

        /// <summary>
        /// Keys 0 to 17 match TYPE_SERVICE, and each entry comes from Console, so every console
        /// service has the same route names under its own area.
        /// </summary>
        public static readonly Dictionary<int, ModelEnvironment> SERVICE_URL = new Dictionary<int, ModelEnvironment>
        {
            { 0, Console("user") },
            { 1, Console("supply") },
            { 2, Console("invoice") },
            { 3, Console("case") },
            { 4, Console("client") },
            { 5, Console("consumption") },
            { 6, Console("debt") },
            { 7, Console("payment") },
            { 8, Console("paymentmethod") },
            { 9, Console("notification") },
            { 10, Console("emergency") },
            { 11, Console("document") },
            { 12, Console("email") },
            { 13, Console("clientinfo") },
            { 14, Console("registrationfast") },
            { 15, Console("selfreading") },
            { 16, Console("unique") },
            { 17, Console("address") },
        };

        /// <summary>
        /// Key 15 is the index TYPE_SERVICE gives SelfReadingServiceDelegate; this model has GET,
        /// PUT and POST routes instead of Console's create, retrieve, update and delete.
        /// </summary>
        public static readonly Dictionary<int, ModelEnvironmentSelfReading> SERVICE_URL_SELFREADING = new Dictionary<int, ModelEnvironmentSelfReading>
        {
            {
                15, new ModelEnvironmentSelfReading
                {
                    BASE_PATH_PRD = BACKEND_URL + "/selfreading",
                    BASE_PATH_UAT = BACKEND_URL + "/selfreading",
                    GET1_PATH = "/tasks",
                    GET2_PATH = "/image",
                    PUT1_PATH = "/upload",
                    PUT2_PATH = "/process",
                    POST_PATH = "/task",
                    PRD = true
                }
            },
        };
        #endregion

        #region Identidad
        /// <summary>
        /// Indexes 0 to 10 of SERVICE_URL_UID; 11 and 12 have no type here. Entry 5 alone passes
        /// the separator /, so its create, notify and associate routes end in a slash (/create/,
        /// /notify/, /associate/). Every Identity environment has PRD true, so CallTokenUID uses
        /// the production token URLs. Each also has a non-empty SOURCE_CHANNEL, so
        /// PrepareClientUniqueId adds that header.
        /// </summary>
        public static readonly Dictionary<Type, int> TYPE_SERVICE_UID = new Dictionary<Type, int>
        {
            { typeof(LoginServiceDelegate), 0 },
            { typeof(RegisterAccountServiceDelegate), 1 },
            { typeof(RegisterConsentServiceDelegate), 2 },
            { typeof(RegisterOTPServiceDelegate), 3 },
            { typeof(MigrationAccountServiceDelegate), 4 },
            { typeof(MigrationAccountEvvanixIdServiceDelegate), 5 },
            { typeof(MigrationLegacyServiceDelegate), 6 },
            { typeof(ProfileServiceDelegate), 7 },
            { typeof(ProvisioningChangeServiceDelegate), 8 },
            { typeof(ProvisioningResetServiceDelegate), 9 },
            { typeof(ChangeStatusServiceDelegate), 10 },
        };

        /// <summary>
        /// 11 es la búsqueda de cuentas por key id y 12 el envío de OTP por key id.
        /// </summary>
        public static readonly Dictionary<int, ModelEnvironmentUID> SERVICE_URL_UID = new Dictionary<int, ModelEnvironmentUID>
        {
            { 0, Identity("login") },
            { 1, Identity("account") },
            { 2, Identity("consent") },
            { 3, Identity("otp") },
            { 4, Identity("migration") },
            { 5, Identity("migration/evvanixid", "/") },
            { 6, Identity("migration/legacy") },
            { 7, Identity("profile") },
            { 8, Identity("provisioning/change") },
            { 9, Identity("provisioning/reset") },
            { 10, Identity("status") },
            { 11, Identity("keyid/migration") },
            { 12, Identity("keyid/otp") },
        };
        #endregion

        /// <summary>
        /// Runs after all field initializers above and before the first use of any
        /// ServicesConstants member, so AccessTokenURL stays unset until this class is touched;
        /// AddressServiceDelegate.Find reads SERVICE_URL before CallToken, which sets it in time.
        /// </summary>
        static ServicesConstants()
        {
            ServiceDataManager.AccessTokenURL = BACKEND_URL + "/console/oauth2/token";
        }

        /// <summary>
        /// Redirección del login social en Android.
        /// </summary>
        public static string GetFBRedirect(bool prd, string country) => BACKEND_URL + "/oauth2/callback/" + country.ToLower();

        /// <summary>
        /// Both base paths are equal and PRD is true, so getURLServices gives the same URL either
        /// way; area user with CREATE_PATH yields BACKEND_URL plus /console/user/create.
        /// </summary>
        private static ModelEnvironment Console(string area) => new ModelEnvironment
        {
            BASE_PATH_PRD = BACKEND_URL + "/console/" + area,
            BASE_PATH_UAT = BACKEND_URL + "/console/" + area,
            CREATE_PATH = "/create",
            RETRIEVE_PATH = "/retrieve",
            UPDATE_PATH = "/update",
            DELETE_PATH = "/delete",
            PRD = true
        };

        /// <summary>
        /// Rutas de un servicio de identidad; idSeparator va delante del id que el servicio
        /// agrega a las rutas de alta, aviso y asociación.
        /// </summary>
        private static ModelEnvironmentUID Identity(string area, string idSeparator = "") => new ModelEnvironmentUID
        {
            BASE_PATH = BACKEND_URL + "/identity/" + area,
            CREATE_PATH = "/create" + idSeparator,
            RETRIEVE_PATH = "/retrieve",
            RETRIEVE_ENELID_PATH = "/retrieve/",
            UPDATE_PATH = "/update/",
            UPDATE_PASSWORD_PATH = "/password/",
            UPDATE_USERNAME_PATH = "/username/",
            DELETE_PATH = "/delete/",
            REQUEST_PATH = "/request",
            VERIFY_PATH = "/verify",
            AUTOLOGIN_PATH = "/autologin",
            NOTIFY_PATH = "/notify" + idSeparator,
            ASSOCIATE_PATH = "/associate" + idSeparator,
            LOGIN_PATH = "/token",
            CHECK_ACCOUNT_PATH = "/check",
            PRD = true,
            SOURCE_CHANNEL = "EVVANIX_RJO_APP_BRA"
        };
    }
}
