/*
 * Wraps five lookups against one remote service, and each follows the same sequence: check
 * connectivity, pick the environment registered for this class's runtime type, get a token, POST
 * the request as JSON to the retrieve path, and map the reply onto a ServiceResponse. A reply
 * counts as a success only when the HTTP status is 200 and the JSON field Body.CodigoResultado
 * equals "0". In that case the same text is deserialized again into the method's response model.
 * On a 401 the cached token for this type is cleared and the same method is handed to
 * RetryUnauthorized, except in GetClientInfo, which has no 401 branch. Exceptions raised inside
 * the try, including timeout cancellations, become responses through PrepareReponseException
 * instead of escaping.
 */
using System;
using Data.models.Environment;
using Data.models.Request.Client;
using Data.models.Response.Client;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Data.services.Delegate
{
    /// <summary>
    /// Sealed with a private constructor, so callers do not construct it; the code reaches the
    /// object through the inherited Instance member, whose runtime type keys the environment and
    /// token lookups.
    /// </summary>
    public sealed class ClientServiceDelegate : ServiceBase<ClientServiceDelegate>
    {
        private ClientServiceDelegate()
        {

        }

        /// <summary>
        /// Posts an AddressesByComunaRequest and, on success, stores an AddressesByComunaResponse
        /// in ResponseBody.
        /// </summary>
        public async Task<ServiceResponse> GetAddressByComuna(AddressesByComunaRequest request)
        {
            // If the token below comes back null or empty, this fresh object is returned as is,
            // with none of its fields set by this method.
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                // Connectivity is checked before any token or HTTP work, so an offline device gets
                // PrepareNoInternetResponse without attempting a request.
                Boolean networkStatus = GetNetworkStatus();

                if (networkStatus)
                {
                    // Two dictionary lookups: the runtime type maps to a service type, and that
                    // maps to the environment holding the URLs. A type missing from either
                    // dictionary throws KeyNotFoundException, which the catch turns into an error
                    // response.
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    String token = await CallToken(modelEnvironment);

                    if (!String.IsNullOrEmpty(token))
                    {
                        // Receives the token before the POST and works on the shared HttpClient
                        // property, so it has to run before each request.
                        PrepareClient(token);

                        ObjetctModelEnvironment uriPath = ObjetctModelEnvironment.RETRIEVE_PATH;

                        // The request object is serialized with Newtonsoft defaults and sent as
                        // UTF-8 JSON.
                        StringContent requestBody = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // A new CancellationTokenSource caps this POST at 10 seconds. When it
                        // fires, the await throws an OperationCanceledException-derived exception
                        // that the catch handles.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, uriPath), requestBody, new CancellationTokenSource(new TimeSpan(0, 0, 10)).Token);

                        // The body is read before the status is checked, so the parse below can
                        // use the same string.
                        String responseContent = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            // Parsed as a generic JObject only to read the result code. Text that
                            // is not JSON makes Parse throw into the catch.
                            JObject jObjectValidation = JObject.Parse(responseContent);

                            // Business errors arrive inside a 200 reply, so only a CodigoResultado
                            // of "0" counts as success. If Body or CodigoResultado is absent, the
                            // chained indexer dereferences null and the resulting exception lands
                            // in the catch.
                            if (jObjectValidation["Body"]["CodigoResultado"].ToString() == "0")
                            {

                                // The same response string is deserialized a second time, now into
                                // the typed model.
                                AddressesByComunaResponse response = JsonConvert.DeserializeObject<AddressesByComunaResponse>(responseContent);

                                // Message gets the enum name, "OK" for a 200, while StatusCode is
                                // set to 0 rather than the HTTP code.
                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // A nonzero result code is passed to PrepareErrorResponse with the
                                // parsed JSON.
                                serviceResponse = PrepareErrorResponse(serviceResponse, jObjectValidation);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Emptying the cached token for this type keeps the retry from reusing
                            // the rejected value when it calls CallToken again.
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The lambda re-runs this same method with the same request, so the
                            // retry repeats the full flow, including the connectivity check and
                            // the token call.
                            serviceResponse = await RetryUnauthorized(() => GetAddressByComuna(request), serviceResponse, requestClientRetrieve);
                        }

                        else
                        {
                            // Any status other than 200 or 401 goes to PrepareHttpError with the
                            // raw message.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }

                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

            }
            catch (Exception ex)
            {

                // Catches failures from the token call, the HTTP call, the timeout, JSON parsing
                // and the dictionary lookups alike.
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }
        /// <summary>
        /// Obtiene el numero de cliente al que se le opera
        /// </summary>
        public async Task<ServiceResponse> GetClientNumber(ClientNumberRequest request)
        {
            // Same flow and 10-second limit as GetAddressByComuna. On success ResponseBody holds a
            // ClientNumberResponse.
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                Boolean networkStatus = GetNetworkStatus();

                if (networkStatus)
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    String token = await CallToken(modelEnvironment);

                    if (!String.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);

                        ObjetctModelEnvironment uriPath = ObjetctModelEnvironment.RETRIEVE_PATH;

                        StringContent requestBody = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // Each call creates its own 10-second CancellationTokenSource, so a retry
                        // gets a fresh time limit.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, uriPath), requestBody, new CancellationTokenSource(new TimeSpan(0, 0, 10)).Token);

                        String responseContent = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            JObject jObjectValidation = JObject.Parse(responseContent);

                            // Only "0" is success here too; a missing Body or CodigoResultado
                            // throws into the catch.
                            if (jObjectValidation["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                ClientNumberResponse response = JsonConvert.DeserializeObject<ClientNumberResponse>(responseContent);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, jObjectValidation);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // The token is cleared before the retry so that CallToken fetches a
                            // new one.
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The retry re-invokes GetClientNumber with the same request object.
                            serviceResponse = await RetryUnauthorized(() => GetClientNumber(request), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }
        /// <summary>
        /// Obtiene los municipios
        /// </summary>
        public async Task<ServiceResponse> GetMunicipalities(MunicipalitiesRequest request)
        {
            // Same flow, but the POST below passes no cancellation token, so the 10-second limit
            // used elsewhere does not apply. How long it waits depends on the HttpClient's own
            // settings.
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                Boolean networkStatus = GetNetworkStatus();

                if (networkStatus)
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    String token = await CallToken(modelEnvironment);

                    if (!String.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);

                        ObjetctModelEnvironment uriPath = ObjetctModelEnvironment.RETRIEVE_PATH;

                        StringContent requestBody = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // No CancellationToken here, unlike the address, client-number and
                        // locality calls.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, uriPath), requestBody);

                        String responseContent = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            JObject jObjectValidation = JObject.Parse(responseContent);

                            if (jObjectValidation["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                // On success ResponseBody holds a MunicipalitiesResponse.
                                MunicipalitiesResponse response = JsonConvert.DeserializeObject<MunicipalitiesResponse>(responseContent);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, jObjectValidation);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Clears the cached token for this type before retrying, as the other
                            // lookups do.
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The retry repeats GetMunicipalities in full, again without a time
                            // limit on the POST.
                            serviceResponse = await RetryUnauthorized(() => GetMunicipalities(request), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

            }
            catch (Exception ex)
            {
                    serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }
        /// <summary>
        /// Obtiene las localidades de un municipio
        /// </summary>
        public async Task<ServiceResponse> GetLocalityByMunicipality(LocalityByMunicipalityRequest request)
        {
            // Same flow as the other lookups, keyed by municipality. The whole reply is stored in
            // ResponseBody, as no locality model exists.
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                Boolean networkStatus = GetNetworkStatus();

                if (networkStatus)
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    String token = await CallToken(modelEnvironment);

                    if (!String.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);

                        ObjetctModelEnvironment uriPath = ObjetctModelEnvironment.RETRIEVE_PATH;

                        StringContent requestBody = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // This call carries the 10-second limit, like GetAddressByComuna.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, uriPath), requestBody, new CancellationTokenSource(new TimeSpan(0, 0, 10)).Token);

                        String responseContent = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            JObject jObjectValidation = JObject.Parse(responseContent);

                            if (jObjectValidation["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                // Deserializing into JObject gives a document with the same
                                // content as jObjectValidation, Body included, so callers have to
                                // navigate the JSON themselves.
                                JObject response = JsonConvert.DeserializeObject<JObject>(responseContent);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, jObjectValidation);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Emptying the cached token makes the retried call request a new one.
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The retry re-invokes GetLocalityByMunicipality with the same
                            // request.
                            serviceResponse = await RetryUnauthorized(() => GetLocalityByMunicipality(request), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

            }
            catch (Exception ex)
            {
                    serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }
        /// <summary>
        /// Información de un cliente, si este existe.
        /// </summary>
        public async Task<ServiceResponse> GetClientInfo(ClientInfoRequest request)
        {
            // Same flow as the others, but with no time limit on the POST and no separate handling
            // for 401.
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                Boolean networkStatus = GetNetworkStatus();

                if (networkStatus)
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    String token = await CallToken(modelEnvironment);

                    if (!String.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);

                        ObjetctModelEnvironment uriPath = ObjetctModelEnvironment.RETRIEVE_PATH;

                        StringContent requestBody = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // No CancellationToken, so a slow server is bounded only by the
                        // HttpClient's own settings.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, uriPath), requestBody);

                        String responseContent = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            JObject jObjectValidation = JObject.Parse(responseContent);

                            if (jObjectValidation["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                // On success ResponseBody holds a ClientInfoResponse.
                                ClientInfoResponse response = JsonConvert.DeserializeObject<ClientInfoResponse>(responseContent);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, jObjectValidation);
                            }
                        }
                        else
                        {
                            // A 401 is not retried here. It falls to PrepareHttpError like any
                            // other status other than 200, and the cached token for this type is
                            // left in place.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

            }
            catch (Exception ex)
            {
                // Exceptions, including a failed JSON parse or a missing Body field, are turned
                // into a response here.
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            // Always returns a ServiceResponse. It is still unpopulated when the token came back
            // null or empty.
            return serviceResponse;
        }
    }
}
