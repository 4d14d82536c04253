/*
 * Shared machinery for the service delegates; because static members of a generic class exist once
 * per closed type, each ServiceBase<T> keeps its own lazy singleton, HttpClient and retry flag. A
 * call gets a client-credentials token, cached per delegate type or per shared identity key. It
 * rebuilds HttpClient through a Prepare* method with that token and any extra headers, builds the
 * URL by reflecting an enum name onto an environment model, and sends the request. Replies become
 * ServiceResponse objects: HTTP failures through PrepareHttpError, business failures through
 * PrepareErrorResponse, and a 401 through one retry in RetryUnauthorized after the caller clears
 * its cached token.
 */
using Data.models.Environment;
using Data.models.Security;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Data.services.Base
{
    /// <summary>
    /// Base de los Delegate: una única instancia por servicio, el cliente HTTP, los tokens y el
    /// tratamiento estándar de las respuestas de error.
    /// </summary>
    public abstract class ServiceBase<T> : MasterBase where T : class
    {
        /// <summary>
        /// CreateInstance with nonPublic true can call the private constructor each delegate
        /// declares; Lazy's default mode builds the instance once even when several threads ask at
        /// the same time.
        /// </summary>
        private static readonly Lazy<T> sInstance = new Lazy<T>(() => Activator.CreateInstance(typeof(T), true) as T);

        public static T Instance { get { return sInstance.Value; } }

        /// <summary>
        /// Cliente del servicio; cada Prepare* lo vuelve a crear con sus cabeceras.
        /// </summary>
        public static HttpClient HttpClient { get; private set; } = ServicePointConfiguration.config(null);

        /// <summary>
        /// A plain HttpClient built once per T; unlike HttpClient it is not rebuilt by the Prepare*
        /// methods and does not go through ServicePointConfiguration.
        /// </summary>
        public static HttpClient HttpClientWithoutSSLPinning { get; } = new HttpClient();

        /// <summary>
        /// Llave del token de identidad de cada servicio, la misma que se limpia ante un 401.
        /// </summary>
        private static readonly Dictionary<Type, string> tokenKeysUID = new Dictionary<Type, string>
        {
            { typeof(Delegate.RegisterAccountServiceDelegate), "registration" },
            { typeof(Delegate.RegisterConsentServiceDelegate), "registration" },
            { typeof(Delegate.RegisterOTPServiceDelegate), "registration" },
            { typeof(Delegate.MigrationAccountServiceDelegate), "migration" },
            { typeof(Delegate.MigrationAccountEvvanixIdServiceDelegate), "migration" },
            { typeof(Delegate.MigrationLegacyServiceDelegate), "migration" },
            { typeof(Delegate.ProfileServiceDelegate), "profile" },
            { typeof(Delegate.ProvisioningChangeServiceDelegate), "provisioning" },
            { typeof(Delegate.ProvisioningResetServiceDelegate), "provisioning" },
            { typeof(Delegate.ChangeStatusServiceDelegate), "changeStatus" },
        };

        /// <summary>
        /// Stores the list in a static of ServicePointConfiguration that PrepareClient and
        /// PrepareClientLogin read when they rebuild HttpClient; the client built at type load used
        /// null, so new values take effect at the next Prepare* call.
        /// </summary>
        public void SetSSLValues(List<SSLPinningKeys.DomainList> values) => ServicePointConfiguration.iSSLValues = values;

        #region Token

        /// <summary>
        /// The environment argument is not read: every caller of this method uses the single
        /// AccessTokenURL, and the token is cached under typeof(T).
        /// </summary>
        public async Task<string> CallToken(ModelEnvironment environment)
        {
            // A null or empty cache entry triggers a request; since RequestToken returns empty on
            // failure, a failed request stores empty and the next call asks again.
            if (string.IsNullOrEmpty(ServiceDataManager.tokensServices[typeof(T)]))
                ServiceDataManager.tokensServices[typeof(T)] = await RequestToken(ServiceDataManager.AccessTokenURL);
            return ServiceDataManager.tokensServices[typeof(T)];
        }

        public async Task<string> CallTokenUID(ModelEnvironmentUID environment)
        {
            // Several delegates share a key (the three Register delegates all use registration),
            // so one cached token serves all of them; a T with no entry makes this lookup throw
            // KeyNotFoundException.
            string key = tokenKeysUID[typeof(T)];
            if (string.IsNullOrEmpty(ServiceDataManager.tokensServicesUniqueId[key]))
            {
                // PRD picks the production or the UAT token URL table, both indexed by the same
                // key.
                var urls = environment.PRD ? ServiceDataManager.AccessTokenURLs : ServiceDataManager.AccessTokenUATURLs;
                ServiceDataManager.tokensServicesUniqueId[key] = await RequestToken(urls[key]);
            }
            return ServiceDataManager.tokensServicesUniqueId[key];
        }

        /// <summary>
        /// Passes null because CallToken ignores its environment, so the self-reading token is
        /// fetched and cached like any console token, under typeof(T).
        /// </summary>
        public Task<string> CallTokenSelfReading(ModelEnvironmentSelfReading environment) => CallToken(null);

        /// <summary>
        /// Pide un token con las credenciales de la aplicación (client_credentials); devuelve
        /// vacío si el servidor no lo entrega.
        /// </summary>
        private static async Task<string> RequestToken(string url)
        {
            // A short-lived client separate from the static HttpClient, so fetching a token does
            // not touch the headers of the client being prepared.
            using (var client = new HttpClient())
            {
                // The Basic value is base64 of CLIENT_ID:CLIENT_SECRET in UTF-8, the usual form
                // for an OAuth client_credentials grant.
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                    Convert.ToBase64String(Encoding.UTF8.GetBytes(ServicesConstants.CLIENT_ID + ":" + ServicesConstants.CLIENT_SECRET)));
                var content = new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("grant_type", "client_credentials") });
                var response = await client.PostAsync(url, content);
                // A non-2xx status gives empty rather than throwing; a 2xx body without
                // access_token also gives empty, but a body that is not JSON makes JObject.Parse
                // throw to the caller.
                if (!response.IsSuccessStatusCode)
                    return string.Empty;
                return JObject.Parse(await response.Content.ReadAsStringAsync())["access_token"]?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// Index 0 of the country's pair is the id and index 1 the secret (GetSecretId below); the
        /// environment is not read, and a country missing from LOGIN_CLIENTS throws
        /// KeyNotFoundException.
        /// </summary>
        public string GetClientId(string country, ModelEnvironmentUID environment) => ServicesConstants.LOGIN_CLIENTS[country][0];

        public string GetSecretId(string country, ModelEnvironmentUID environment) => ServicesConstants.LOGIN_CLIENTS[country][1];

        #endregion

        #region Client

        /// <summary>
        /// Replaces the static client with a fresh one, so headers from an earlier Prepare* call
        /// are dropped; concurrent calls on the same delegate share this property, and the later
        /// Prepare* call wins.
        /// </summary>
        public void PrepareClient(string token)
        {
            HttpClient = ServicePointConfiguration.config(ServicePointConfiguration.iSSLValues);
            HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }

        public void PrepareClientUniqueId(string token, ModelEnvironmentUID environment)
        {
            PrepareClient(token);
            // Must come after PrepareClient: a header added before it would be lost with the
            // replaced client.
            if (!string.IsNullOrEmpty(environment.SOURCE_CHANNEL))
                HttpClient.DefaultRequestHeaders.Add("SOURCE_CHANNEL", environment.SOURCE_CHANNEL);
        }

        /// <summary>
        /// The header is added after the fresh client is built; Add throws for an invalid name or
        /// for a content header such as Content-Type.
        /// </summary>
        public void PrepareClientExtraHeader(string token, string name, string value, ModelEnvironmentUID environment)
        {
            PrepareClientUniqueId(token, environment);
            HttpClient.DefaultRequestHeaders.Add(name, value);
        }

        /// <summary>
        /// Takes credentials already base64-encoded, unlike PrepareEmergencies, which encodes the
        /// plain text it is given.
        /// </summary>
        public void PrepareClientLogin(string basicCredentials)
        {
            HttpClient = ServicePointConfiguration.config(ServicePointConfiguration.iSSLValues);
            HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", basicCredentials);
        }

        /// <summary>
        /// Changes only the client passed in, not the static HttpClient, and overwrites any
        /// Authorization header it had.
        /// </summary>
        public void PrepareEmergencies(string credentials, HttpClient client)
        {
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials)));
        }

        #endregion

        #region URL

        /// <summary>
        /// Reflection maps the enum name to a ModelEnvironment property: for the address
        /// environment, RETRIEVE_PATH gives BACKEND_URL plus /console/address/retrieve. A name with
        /// no matching property makes GetProperty return null and the call throw
        /// NullReferenceException.
        /// </summary>
        public string getURLServices(ModelEnvironment environment, ObjetctModelEnvironment path) =>
            (environment.PRD ? environment.BASE_PATH_PRD : environment.BASE_PATH_UAT) + typeof(ModelEnvironment).GetProperty(path.ToString()).GetValue(environment);

        /// <summary>
        /// BASE_PATH is handled apart so the base is not appended to itself; LOGIN_PATH on the
        /// login environment gives BACKEND_URL plus /identity/login/token.
        /// </summary>
        public string getURLServicesUID(ModelEnvironmentUID environment, ObjetctModelEnvironmentUID path) =>
            path == ObjetctModelEnvironmentUID.BASE_PATH ? environment.BASE_PATH : environment.BASE_PATH + typeof(ModelEnvironmentUID).GetProperty(path.ToString()).GetValue(environment);

        /// <summary>
        /// Same pattern as getURLServices: on the self-reading environment, GET1_PATH gives
        /// BACKEND_URL plus /selfreading/tasks.
        /// </summary>
        public string getURLServicesSelfReading(ModelEnvironmentSelfReading environment, ObjetctModelEnvironmentSelfReading path) =>
            (environment.PRD ? environment.BASE_PATH_PRD : environment.BASE_PATH_UAT) + typeof(ModelEnvironmentSelfReading).GetProperty(path.ToString()).GetValue(environment);

        /// <summary>
        /// Fuera de producción los valores de consulta viajan cifrados (AES, llave derivada del
        /// país y la llave dada) y codificados para URL.
        /// </summary>
        public string EncryptAndEncode(string value, string country, string key, ModelEnvironmentUID environment)
        {
            // The key is SHA-256 of country followed by key, 32 bytes, so AES-256 is used; the IV
            // is a new fixed 16-byte array, so equal inputs always give equal output.
            using (var aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(country + key));
                aes.IV = new byte[16];
                // CBC with the default PKCS7 padding: a 5-byte value fills one 16-byte block,
                // whose base64 is 24 characters before URL encoding escapes +, / and =. A null
                // value is encrypted as the empty string, which still gives one full padding
                // block.
                var encrypted = aes.EncryptCbc(Encoding.UTF8.GetBytes(value ?? string.Empty), aes.IV);
                return WebUtility.UrlEncode(Convert.ToBase64String(encrypted));
            }
        }

        /// <summary>
        /// Fixes the country to BR and uses the region as the key, so the AES key is SHA-256 of BR
        /// followed by the region.
        /// </summary>
        public string EncryptAndEncodeForBrazilRegions(string value, string region, ModelEnvironmentUID environment) =>
            EncryptAndEncode(value, "BR", region, environment);

        #endregion

        #region Errors

        /// <summary>
        /// A per-T flag that flows with the async call chain: a value set here is seen inside the
        /// awaited retry but not by unrelated calls running in parallel.
        /// </summary>
        private static readonly System.Threading.AsyncLocal<bool> unauthorizedRetry = new System.Threading.AsyncLocal<bool>();

        /// <summary>
        /// Vuelve a hacer la llamada una sola vez tras un 401; otro 401 dentro de ella vuelve como
        /// error HTTP.
        /// </summary>
        protected async Task<ServiceResponse> RetryUnauthorized(Func<Task<ServiceResponse>> call, ServiceResponse serviceResponse, HttpResponseMessage response)
        {
            // Already inside a retry, so a second 401 is reported as an HTTP error and a call runs
            // at most twice. The caller must clear its cached token first, or the retry reuses the
            // rejected one.
            if (unauthorizedRetry.Value)
                return PrepareHttpError(serviceResponse, response);
            unauthorizedRetry.Value = true;
            try
            {
                return await call();
            }
            finally
            {
                // Reset in finally so that an exception thrown by the retry does not leave the
                // flag set for later calls in the same flow.
                unauthorizedRetry.Value = false;
            }
        }

        public ServiceResponse PrepareHttpError(ServiceResponse serviceResponse, HttpResponseMessage response)
        {
            PrepareHttpError(ref serviceResponse, response);
            return serviceResponse;
        }

        /// <summary>
        /// Message gets the status name and StatusCode its number, for example NotFound and 404;
        /// .Result reads the body synchronously, blocking the thread until it arrives.
        /// </summary>
        public void PrepareHttpError(ref ServiceResponse serviceResponse, HttpResponseMessage response)
        {
            serviceResponse.Message = response.StatusCode.ToString();
            serviceResponse.ResponseBody = response.Content.ReadAsStringAsync().Result;
            serviceResponse.StatusCode = (int)response.StatusCode;
            serviceResponse.Success = false;
        }

        /// <summary>
        /// Respuesta de negocio con un CodigoResultado que no es de éxito: el código queda en
        /// Message (y en StatusCode si es numérico) y la descripción en ResponseBody.
        /// </summary>
        public ServiceResponse PrepareErrorResponse(ServiceResponse serviceResponse, JObject json)
        {
            // Codes are read from a Body object when there is one, else from the top level. For a
            // Body with CodigoResultado 15 and DescripcionResultado x, Message is 15, StatusCode
            // 15 and ResponseBody x; a non-numeric code such as OPI015# leaves StatusCode as it
            // was.
            var body = json[ServicesConstants.BODY] ?? json;
            serviceResponse.Message = body[ServicesConstants.CODIGO_RESULTADO]?.ToString();
            serviceResponse.ResponseBody = body[ServicesConstants.DESCRIPCION_RESULTADO]?.ToString();
            if (int.TryParse(body[ServicesConstants.CODIGO_RESULTADO]?.ToString(), out int code))
                serviceResponse.StatusCode = code;
            serviceResponse.Success = false;
            return serviceResponse;
        }

        /// <summary>
        /// This and each variant below pass straight to PrepareErrorResponse, so all of them shape
        /// the response the same way.
        /// </summary>
        public ServiceResponse PrepareErrorResponseALP(ServiceResponse serviceResponse, JObject json) => PrepareErrorResponse(serviceResponse, json);

        public ServiceResponse PrepareErrorResponseConsumption(ServiceResponse serviceResponse, JObject json) => PrepareErrorResponse(serviceResponse, json);

        public ServiceResponse PrepareErrorTicketResponse(ServiceResponse serviceResponse, JObject json) => PrepareErrorResponse(serviceResponse, json);

        public ServiceResponse PrepareErrorNumberSupplyResponse(ServiceResponse serviceResponse, JObject json) => PrepareErrorResponse(serviceResponse, json);

        public ServiceResponse PrepareErrorExistingSupplyResponse(ServiceResponse serviceResponse, JObject json) => PrepareErrorResponse(serviceResponse, json);

        public ServiceResponse PrepareNotRegisteredResponse(ServiceResponse serviceResponse, JObject json) => PrepareErrorResponse(serviceResponse, json);

        #endregion
    }
}
