/*
 * Posts consumption queries as JSON to a remote retrieve endpoint and wraps every outcome, success
 * or failure, in a ServiceResponse rather than letting exceptions escape. Each public method
 * follows the same path: check connectivity, look up the environment for this service type, get an
 * access token, prepare the client, POST the serialized request, then map the HTTP status and the
 * body's Body.CodigoResultado code to a result. The historical methods choose the response model
 * from the origin system named in the request's Header.SistemaOrigen; the date-range,
 * minimum/maximum, smart-meter and hourly-range methods accept success only for district "CO". The
 * monthly, weekly, hourly and goal methods treat any HTTP 200 as success. Every method shares the
 * per-type token cache in ServiceDataManager.tokensServices, which a 401 reply blanks.
 */
using Data.models.Environment;
using Data.models.Request.Consumption.Retrieve;
using Data.models.Request.SmartMeter.GoalConsumption;
using Data.models.Request.SmartMeter.HourlyConsumption;
using Data.models.Request.SmartMeter.MonthlyConsumption;
using Data.models.Request.SmartMeter.WeeklyConsumption;
using Data.models.Response.Consumption.Retrieve;
using Data.models.Response.SmartMeter.GoalConsumption;
using Data.models.Response.SmartMeter.HourlyConsumption;
using Data.models.Response.SmartMeter.MonthlyConsumption;
using Data.models.Response.SmartMeter.WeeklyConsumption;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Data.services.Delegate
{
    /// <summary>
    /// Sealed delegate that passes itself as the type argument to ServiceBase; because it is
    /// sealed, every this.GetType() below yields exactly ConsumptionServiceDelegate, so the
    /// environment lookup and the token-cache entry are always the ones keyed by this class.
    /// </summary>
    public sealed class ConsumptionServiceDelegate : ServiceBase<ConsumptionServiceDelegate>
    {
        /// <summary>
        /// Private, so code outside this class cannot create instances with new; any instance has
        /// to come from code that can reach a private constructor.
        /// </summary>
        private ConsumptionServiceDelegate()
        {
        }

        /// <summary>
        /// Serializes the standard historical request and hands the JSON to
        /// CallServiceHistoricalConsumptions. The district that steers parsing is read later from
        /// the JSON's Header.SistemaOrigen, not from the districtCode argument, which is not passed
        /// on.
        /// </summary>
        public async Task<ServiceResponse> HistoricalConsumptions(GetHistoricalConsumptionsRequest request, string districtCode = "UNDEFINED")
        {
            String jsonObjRequest = JsonConvert.SerializeObject(request);
            // The literal "UNDEFINED" is passed, so downstream code sees the same districtCode
            // whatever the caller supplied; only the retry lambda inside the callee ever uses that
            // value.
            return await this.CallServiceHistoricalConsumptions(jsonObjRequest, "UNDEFINED");
        }        
        /// <summary>
        /// Same as the overload above for the Faro request model; whatever JSON it produces must
        /// still carry Header.SistemaOrigen, or reading that field in the callee throws and the
        /// call ends in PrepareReponseException.
        /// </summary>
        public async Task<ServiceResponse> HistoricalConsumptions(GetHistoricalConsumptionsRequestFaro request, string districtCode = "UNDEFINED")
        {
            String jsonObjRequest = JsonConvert.SerializeObject(request);
            return await this.CallServiceHistoricalConsumptions(jsonObjRequest, "UNDEFINED");
        }

        /// <summary>
        /// Shared worker for both HistoricalConsumptions overloads; it takes already-serialized
        /// JSON so the same body can be parsed for its header and posted again unchanged on a 401
        /// retry. Every failure path returns a ServiceResponse instead of throwing.
        /// </summary>
        public async Task<ServiceResponse> CallServiceHistoricalConsumptions(String jsonObjRequest, string districtCode = "UNDEFINED")
        {
            // Created up front so each branch, including the catch, has an object to fill or pass
            // to a Prepare helper; if the token comes back null or empty, nothing is sent and this
            // object is returned as constructed.
            ServiceResponse serviceResponse = new ServiceResponse();


            try
            {
                // With no network the request is never built, and the result comes from
                // PrepareNoInternetResponse in the else branch.
                if (this.GetNetworkStatus())
                {
                    String accessToken;
                    ModelEnvironment modelEnvironment;
                    // Two lookups: the runtime type maps to a service key in TYPE_SERVICE, and
                    // that key maps to a ModelEnvironment in SERVICE_URL. A missing key in either
                    // dictionary throws KeyNotFoundException, which the catch turns into an
                    // exception response.
                    modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[this.GetType()]];
                    // The token is fetched for this environment on every call; an entry blanked by
                    // an earlier 401 is what the cache-clearing lines in this class rely on for
                    // the next call here.
                    accessToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(accessToken))
                    {
                        // Runs just before the post so the client state it sets from this token is
                        // in place for this request.
                        PrepareClient(accessToken);

                        StringContent byteContentRetrieve = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                        // Every method in this class posts to the same RETRIEVE_PATH of the
                        // environment; only the JSON body and the parsing of the reply differ
                        // between operations.
                        HttpResponseMessage requestConsumptionRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), byteContentRetrieve);
                        // Read before the status check so the text is ready for the 200 branch; on
                        // other statuses the response message itself goes to PrepareHttpError.
                        String requestRetrieveResult = await requestConsumptionRetrieve.Content.ReadAsStringAsync();
                        #region BodyView

                        // HTTP 200 only means the call reached the service; success is decided
                        // below from the body's result code combined with the origin system.
                        if (requestConsumptionRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            bool status = false;
                            // The origin system comes from the outgoing request, not the reply. A
                            // missing Header object makes the indexer return null, and indexing
                            // that null throws NullReferenceException, which ends in
                            // PrepareReponseException. Comparisons below are ordinal and
                            // case-sensitive, so "ch" matches no branch.
                            var districtCodeHeader = System.Convert.ToString(JObject.Parse(jsonObjRequest)["Header"]["SistemaOrigen"]);

                            // Parsing fails for a non-JSON body such as an HTML error page; the
                            // exception is caught and reported through PrepareReponseException.
                            JObject bodyViewRoot = JObject.Parse(requestRetrieveResult);
                            // Result codes are compared as text, so "0" and "000" are different
                            // values; a JSON number 0 converts to "0". A reply without Body or
                            // CodigoResultado throws and lands in the catch.
                            string result = bodyViewRoot["Body"]["CodigoResultado"].ToString();
                            // Each district has its own success code. Example: SistemaOrigen "CH"
                            // with CodigoResultado "000" sets status to true and stores a
                            // GetHistoricalConsumptionsResponse; "CH" with "100" matches nothing,
                            // leaves status false and goes to PrepareErrorResponseConsumption.
                            if (districtCodeHeader== "CH")
                            {
                                if (result == "0" || result == "000")
                                {
                                    status = true;
                                    GetHistoricalConsumptionsResponse httpResponse = JsonConvert.DeserializeObject<GetHistoricalConsumptionsResponse>(requestRetrieveResult);
                                    serviceResponse.ResponseBody = httpResponse;
                                }
                            }
                            // "100" counts as success only when the origin is EDEL; for any other
                            // origin it leads to the error path unless another branch also
                            // matches.
                            if (districtCodeHeader == "EDEL" && result == "100")
                            {
                                status = true;
                                GetHistoricalConsumptionsResponse httpResponse = JsonConvert.DeserializeObject<GetHistoricalConsumptionsResponse>(requestRetrieveResult);
                                serviceResponse.ResponseBody = httpResponse;
                            }
                            if (districtCodeHeader == "COD" && result == "0")
                            {
                                status = true;
                                GetHistoricalConsumptionsResponse httpResponse = JsonConvert.DeserializeObject<GetHistoricalConsumptionsResponse>(requestRetrieveResult);
                                serviceResponse.ResponseBody = httpResponse;
                            }
                            // APP uses an alphanumeric success code, so a numeric "0" from this
                            // origin is treated as a failure.
                            if (districtCodeHeader == "APP" && result == "SUC001")
                            {
                                status = true;
                                GetHistoricalConsumptionsResponse httpResponse = JsonConvert.DeserializeObject<GetHistoricalConsumptionsResponse>(requestRetrieveResult);
                                serviceResponse.ResponseBody = httpResponse;
                            }
                            // For COE, the caller receives the Tornero-specific response type.
                            // Consumers must cast ResponseBody to
                            // GetHistoricalConsumptionsResponseBR_TORNERO for this district.
                            if (districtCodeHeader == "COE" && result == "0")
                            {
                                status = true;
                                GetHistoricalConsumptionsResponse httpResponse = JsonConvert.DeserializeObject<GetHistoricalConsumptionsResponse>(requestRetrieveResult);
                                GetHistoricalConsumptionsResponseBR_TORNERO httpResponseCE = JsonConvert.DeserializeObject<GetHistoricalConsumptionsResponseBR_TORNERO>(requestRetrieveResult);
                                serviceResponse.ResponseBody = httpResponseCE;
                            }

                            // AMP and BR share one rule: code "0" stores the
                            // GetHistoricalConsumptionsResponseBR_RIO model, so callers for these
                            // origins must cast ResponseBody to that type and not to the base
                            // response.
                            if (districtCodeHeader == "AMP" || districtCodeHeader == "BR")
                            {
                                if (result == "0")
                                {
                                    status = true;
                                    GetHistoricalConsumptionsResponse httpResponse = JsonConvert.DeserializeObject<GetHistoricalConsumptionsResponse>(requestRetrieveResult);

                                    GetHistoricalConsumptionsResponseBR_RIO httpResponseRio = JsonConvert.DeserializeObject<GetHistoricalConsumptionsResponseBR_RIO>(requestRetrieveResult);
                                    serviceResponse.ResponseBody = httpResponseRio;
                                }
                            }
                            // OH succeeds only on "000" and gets the Faro response model; OH with
                            // "0" falls through to the error path.
                            if (districtCodeHeader == "OH" && result == "000")
                            {
                                status = true;
                                GetHistoricalConsumptionsResponseFaro httpResponse = JsonConvert.DeserializeObject<GetHistoricalConsumptionsResponseFaro>(requestRetrieveResult);
                                serviceResponse.ResponseBody = httpResponse;
                            }
                            // Checked after the district branches and for any origin, including
                            // unknown ones. "009" returns at once with StatusCode -100, the code
                            // in Message and the service's DescripcionResultado text, a string
                            // rather than a model, in ResponseBody, skipping the status logic
                            // below.
                            if (result == "009")
                            {
                                serviceResponse.Message = bodyViewRoot["Body"]["CodigoResultado"].ToString();
                                serviceResponse.ResponseBody = bodyViewRoot["Body"]["DescripcionResultado"].ToString();
                                serviceResponse.StatusCode = -100;
                                serviceResponse.Success = false;
                                return serviceResponse;
                            }
                            // Reached only if no early return happened; status is true exactly
                            // when one district branch above matched its success code.
                            if (status)
                            {
                                if (districtCodeHeader == "OH")
                                {
                                    GetHistoricalConsumptionsResponseFaro httpResponse = JsonConvert.DeserializeObject<GetHistoricalConsumptionsResponseFaro>(requestRetrieveResult);
                                    serviceResponse.ResponseBody = httpResponse;
                                }
                                // Message holds the HTTP status name, "OK" on this path, not the
                                // service's result code.
                                serviceResponse.Message = requestConsumptionRetrieve.StatusCode.ToString();
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Any origin without a matching rule, or a matching origin with a
                                // non-success code, ends here; this method uses the Consumption
                                // variant of the error helper, unlike the CO-only methods below.
                                serviceResponse = PrepareErrorResponseConsumption(serviceResponse, bodyViewRoot);
                            }
                        }
                        else if (requestConsumptionRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Clearing the cached token for this service type makes the next
                            // CallToken obtain a new one. The same JSON is then posted again
                            // once through a recursive call, and its result replaces this response.
                            ServiceDataManager.tokensServices[this.GetType()] = string.Empty;
                            // The lambda captures the same JSON and districtCode, so the repeated
                            // call follows the same district rules; RetryUnauthorized also
                            // receives the current response and the 401 message to build its
                            // result.
                            serviceResponse = await RetryUnauthorized(() => this.CallServiceHistoricalConsumptions(jsonObjRequest, districtCode), serviceResponse, requestConsumptionRetrieve);
                        }
                        else
                        {
                            // Any status other than 200 or 401, such as 404 or 500, is turned into
                            // an error response from the HTTP message.
                            serviceResponse = PrepareHttpError(serviceResponse, requestConsumptionRetrieve);
                        }
                        #endregion
                    }
                }
                else
                {
                    // No token fetch and no request happen on this path.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from any step above: dictionary lookups, token fetch, the
                // network call, JSON parsing and deserialization, so callers always receive a
                // ServiceResponse.
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }


            // Single exit for all paths except the "009" early return.
            return serviceResponse;
        }

        /// <summary>
        /// Posts a date-range consumption query. Success requires the caller's districtCode to be
        /// "CO" and a body code of "000", "E000" or "E001"; unlike the historical flow, the
        /// district comes from the argument, not from the request JSON.
        /// </summary>
        public async Task<ServiceResponse> ConsumptionsDateRange(GetConsumptionDateRangeRequest request, string districtCode)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    String accessToken;
                    ModelEnvironment modelEnvironment;
                    modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[this.GetType()]];
                    accessToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(accessToken))
                    {
                        PrepareClient(accessToken);

                        // The request object is serialized directly; nothing else in this method
                        // reads the JSON, so it is not kept in a variable.
                        StringContent byteContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestConsumptionRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), byteContentRetrieve);
                        String requestRetrieveResult = await requestConsumptionRetrieve.Content.ReadAsStringAsync();
                        #region BodyView

                        if (requestConsumptionRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            bool status = false;

                            JObject bodyViewRoot = JObject.Parse(requestRetrieveResult);
                            string result = bodyViewRoot["Body"]["CodigoResultado"].ToString();

                            // Any districtCode other than "CO", including null, leaves status
                            // false and sends the response to PrepareErrorResponse even when the
                            // body code is "000".
                            if (districtCode == "CO")
                            {
                                // "E000" and "E001" are accepted here next to "000"; the body is
                                // deserialized into GetConsumptionDateRangeResponse in all three
                                // cases.
                                if (result == "000" || result == "E000" || result == "E001")
                                {
                                    status = true;
                                    GetConsumptionDateRangeResponse httpResponse = JsonConvert.DeserializeObject<GetConsumptionDateRangeResponse>(requestRetrieveResult);
                                    serviceResponse.ResponseBody = httpResponse;
                                }
                            }

                            if (status)
                            {
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                                serviceResponse.Message = requestConsumptionRetrieve.StatusCode.ToString();
                            }
                            else
                            {
                                // Uses PrepareErrorResponse rather than the Consumption variant
                                // used for historical data.
                                serviceResponse = PrepareErrorResponse(serviceResponse, bodyViewRoot);
                            }
                        }
                        else if (requestConsumptionRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // The cached token is blanked but the request is not resent here; the
                            // caller gets an HTTP error response and a later call fetches a token
                            // again.
                            ServiceDataManager.tokensServices[this.GetType()] = string.Empty;
                            serviceResponse = PrepareHttpError(serviceResponse, requestConsumptionRetrieve);
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestConsumptionRetrieve);
                        }
                        #endregion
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
        /// Posts a minimum/maximum consumption query with the same flow and the same "CO" rule as
        /// ConsumptionsDateRange: codes "000", "E000" and "E001" yield a
        /// GetMinimumMaximumConsumptionResponse, and everything else goes through
        /// PrepareErrorResponse.
        /// </summary>
        public async Task<ServiceResponse> MinimumMaximumConsumption(GetMinimumMaximumConsumptionRequest request, string districtCode)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    String accessToken;
                    ModelEnvironment modelEnvironment;
                    modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[this.GetType()]];
                    accessToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(accessToken))
                    {
                        PrepareClient(accessToken);

                        StringContent byteContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestConsumptionRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), byteContentRetrieve);
                        String requestRetrieveResult = await requestConsumptionRetrieve.Content.ReadAsStringAsync();
                        #region BodyView

                        if (requestConsumptionRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            bool status = false;

                            JObject bodyViewRoot = JObject.Parse(requestRetrieveResult);
                            string result = bodyViewRoot["Body"]["CodigoResultado"].ToString();

                            if (districtCode == "CO")
                            {
                                if (result == "000" || result == "E000" || result == "E001")
                                {
                                    status = true;
                                    GetMinimumMaximumConsumptionResponse httpResponse = JsonConvert.DeserializeObject<GetMinimumMaximumConsumptionResponse>(requestRetrieveResult);
                                    serviceResponse.ResponseBody = httpResponse;
                                }
                            }

                            if (status)
                            {
                                serviceResponse.Message = requestConsumptionRetrieve.StatusCode.ToString();
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Reached for a non-"CO" district or any other code, for example
                                // "CO" with "E002".
                                serviceResponse = PrepareErrorResponse(serviceResponse, bodyViewRoot);
                            }
                        }
                        else if (requestConsumptionRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // As in ConsumptionsDateRange, a 401 clears this type's cached token
                            // and returns an HTTP error without retrying.
                            ServiceDataManager.tokensServices[this.GetType()] = string.Empty;
                            serviceResponse = PrepareHttpError(serviceResponse, requestConsumptionRetrieve);
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestConsumptionRetrieve);
                        }
                        #endregion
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
        /// Posts a smart-meter query; it has the same structure as the other CO-only methods but a
        /// different success code.
        /// </summary>
        public async Task<ServiceResponse> MedidorInteligente(GetMedidorInteligenteRequest request, string districtCode)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    String accessToken;
                    ModelEnvironment modelEnvironment;
                    modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[this.GetType()]];
                    accessToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(accessToken))
                    {
                        PrepareClient(accessToken);

                        StringContent byteContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestConsumptionRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), byteContentRetrieve);
                        String requestRetrieveResult = await requestConsumptionRetrieve.Content.ReadAsStringAsync();
                        #region BodyView

                        if (requestConsumptionRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            bool status = false;

                            JObject bodyViewRoot = JObject.Parse(requestRetrieveResult);
                            string result = bodyViewRoot["Body"]["CodigoResultado"].ToString();

                            if (districtCode == "CO")
                            {
                                // The only success code for this operation is "ERR000"; "000" or
                                // "E000", which count as success elsewhere in this class, are
                                // errors here.
                                if (result == "ERR000")
                                {
                                    status = true;
                                    GetMedidoInteligenteResponse httpResponse = JsonConvert.DeserializeObject<GetMedidoInteligenteResponse>(requestRetrieveResult);
                                    serviceResponse.ResponseBody = httpResponse;
                                }
                            }

                            if (status)
                            {
                                serviceResponse.Message = requestConsumptionRetrieve.StatusCode.ToString();
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Any reply other than "CO" with "ERR000" ends up here.
                                serviceResponse = PrepareErrorResponse(serviceResponse, bodyViewRoot);
                            }
                        }
                        else if (requestConsumptionRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // A 401 clears the cached token and returns an HTTP error; the caller
                            // has to call again.
                            ServiceDataManager.tokensServices[this.GetType()] = string.Empty;
                            serviceResponse = PrepareHttpError(serviceResponse, requestConsumptionRetrieve);
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestConsumptionRetrieve);
                        }
                        #endregion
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
        /// Posts an hourly range query; same CO-only rule and accepted codes as
        /// ConsumptionsDateRange, with the body deserialized into
        /// GetHourlyRangeConsumptionResponse.
        /// </summary>
        public async Task<ServiceResponse> HourlyRangeConsumptions(GetHourlyRangeConsumptionRequest request, string districtCode)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    String accessToken;
                    ModelEnvironment modelEnvironment;
                    modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[this.GetType()]];
                    accessToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(accessToken))
                    {
                        PrepareClient(accessToken);

                        StringContent byteContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestConsumptionRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), byteContentRetrieve);
                        String requestRetrieveResult = await requestConsumptionRetrieve.Content.ReadAsStringAsync();
                        #region BodyView

                        if (requestConsumptionRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            bool status = false;

                            JObject bodyViewRoot = JObject.Parse(requestRetrieveResult);
                            string result = bodyViewRoot["Body"]["CodigoResultado"].ToString();

                            // The district must be exactly "CO"; the comparison is case-sensitive,
                            // so "co" falls to the error path.
                            if (districtCode == "CO")
                            {
                                if (result == "000" || result == "E000" || result == "E001")
                                {
                                    status = true;
                                    GetHourlyRangeConsumptionResponse httpResponse = JsonConvert.DeserializeObject<GetHourlyRangeConsumptionResponse>(requestRetrieveResult);
                                    serviceResponse.ResponseBody = httpResponse;
                                }
                            }

                            if (status)
                            {
                                serviceResponse.Message = requestConsumptionRetrieve.StatusCode.ToString();
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, bodyViewRoot);
                            }
                        }
                        else if (requestConsumptionRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Same 401 handling as the other CO-only methods: cache cleared, HTTP
                            // error returned, no retry.
                            ServiceDataManager.tokensServices[this.GetType()] = string.Empty;
                            serviceResponse = PrepareHttpError(serviceResponse, requestConsumptionRetrieve);
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestConsumptionRetrieve);
                        }
                        #endregion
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
        /// Posts a monthly consumption query. There is no district argument and no check of
        /// CodigoResultado, so any HTTP 200 body is deserialized and reported as success.
        /// </summary>
        public async Task<ServiceResponse> MonthlyConsumption(GetMonthlyConsumptionsRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    String accessToken;
                    ModelEnvironment modelEnvironment;
                    modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[this.GetType()]];
                    accessToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(accessToken))
                    {
                        PrepareClient(accessToken);

                        StringContent byteContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestCall = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), byteContentRetrieve);
                        String requestRetrieveResult = await requestCall.Content.ReadAsStringAsync();
                        #region BodyView

                        // Success depends on the HTTP status alone; a 200 whose body carries a
                        // service-level error code is still returned with Success set to true.
                        if (requestCall.StatusCode == HttpStatusCode.OK)
                        {
                            // The whole body is deserialized into the monthly response model; a
                            // body that does not fit that model throws and is handled by the
                            // catch.
                            GetMonthlyConsumptionsResponse httpResponse = JsonConvert.DeserializeObject<GetMonthlyConsumptionsResponse>(requestRetrieveResult);

                            serviceResponse.Message = requestCall.StatusCode.ToString();
                            serviceResponse.ResponseBody = httpResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (requestCall.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Only the cached token is cleared on this path; no helper fills
                            // serviceResponse, so it is returned as constructed at the start of
                            // the method.
                            ServiceDataManager.tokensServices[this.GetType()] = string.Empty;
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestCall);
                        }
                        #endregion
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
        /// Posts a weekly consumption query; it follows the same HTTP-status-only flow as
        /// MonthlyConsumption and uses the weekly response model.
        /// </summary>
        public async Task<ServiceResponse> WeeklyConsumption(GetWeeklyConsumptionsRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    String accessToken;
                    ModelEnvironment modelEnvironment;
                    modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[this.GetType()]];
                    accessToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(accessToken))
                    {
                        PrepareClient(accessToken);

                        StringContent byteContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestCall = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), byteContentRetrieve);
                        String requestRetrieveResult = await requestCall.Content.ReadAsStringAsync();
                        #region BodyView

                        // As in MonthlyConsumption, the body's result code is not read, so a 200
                        // always counts as success.
                        if (requestCall.StatusCode == HttpStatusCode.OK)
                        {
                            GetWeeklyConsumptionsResponse httpResponse = JsonConvert.DeserializeObject<GetWeeklyConsumptionsResponse>(requestRetrieveResult);

                            serviceResponse.Message = requestCall.StatusCode.ToString();
                            serviceResponse.ResponseBody = httpResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (requestCall.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Clears this type's cached token; the response object is left as
                            // constructed, and the next call to any method of this class fetches a
                            // token again.
                            ServiceDataManager.tokensServices[this.GetType()] = string.Empty;
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestCall);
                        }
                        #endregion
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
        /// Posts an hourly consumption query with the same HTTP-status-only handling as
        /// MonthlyConsumption, deserializing into GetHourlyConsumptionsResponse.
        /// </summary>
        public async Task<ServiceResponse> HourlyConsumption(GetHourlyConsumptionRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    String accessToken;
                    ModelEnvironment modelEnvironment;
                    modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[this.GetType()]];
                    accessToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(accessToken))
                    {
                        PrepareClient(accessToken);

                        StringContent byteContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestCall = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), byteContentRetrieve);
                        String requestRetrieveResult = await requestCall.Content.ReadAsStringAsync();
                        #region BodyView

                        // Any 200 reply is treated as success without looking at
                        // Body.CodigoResultado.
                        if (requestCall.StatusCode == HttpStatusCode.OK)
                        {
                            GetHourlyConsumptionsResponse httpResponse = JsonConvert.DeserializeObject<GetHourlyConsumptionsResponse>(requestRetrieveResult);

                            serviceResponse.Message = requestCall.StatusCode.ToString();
                            serviceResponse.ResponseBody = httpResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (requestCall.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // A 401 only blanks the token entry shared by every method of this
                            // class; serviceResponse keeps its initial state.
                            ServiceDataManager.tokensServices[this.GetType()] = string.Empty;
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestCall);
                        }
                        #endregion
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
        /// Posts a goal consumption query; same flow as MonthlyConsumption, with a 200 reply
        /// deserialized into GetGoalConsumptionsResponse and marked successful.
        /// </summary>
        public async Task<ServiceResponse> GoalConsumption(GetGoalConsumptionsRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    String accessToken;
                    ModelEnvironment modelEnvironment;
                    modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[this.GetType()]];
                    accessToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(accessToken))
                    {
                        PrepareClient(accessToken);

                        StringContent byteContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestCall = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), byteContentRetrieve);
                        String requestRetrieveResult = await requestCall.Content.ReadAsStringAsync();
                        #region BodyView

                        if (requestCall.StatusCode == HttpStatusCode.OK)
                        {
                            // The body is used as is; there is no result-code or district check
                            // before it is accepted.
                            GetGoalConsumptionsResponse httpResponse = JsonConvert.DeserializeObject<GetGoalConsumptionsResponse>(requestRetrieveResult);

                            serviceResponse.Message = requestCall.StatusCode.ToString();
                            serviceResponse.ResponseBody = httpResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (requestCall.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Same as the other smart-meter methods: the cached token is cleared
                            // and the initial response is returned.
                            ServiceDataManager.tokensServices[this.GetType()] = string.Empty;
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestCall);
                        }
                        #endregion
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
            // Returns the response filled on whichever path ran: success, HTTP error, no network,
            // exception, or unchanged after a 401 or an empty token.
            return serviceResponse;
        }
    }
}
