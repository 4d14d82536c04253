/*
 * Sends supply, case and credit-card requests to a remote service and turns each reply into a
 * ServiceResponse for callers. Each public call follows the same path. It checks connectivity,
 * looks up the environment for this service type and obtains a token. It then configures the
 * shared HttpClient with that token and posts the request as JSON to a create, retrieve, update or
 * delete path. Finally it reads Body.CodigoResultado from the reply to choose between a typed
 * success body and one of the inherited error builders. Where a method handles a 401 reply, it
 * clears the token cached for this type in ServiceDataManager, and most of those methods then pass
 * RetryUnauthorized a lambda that repeats the same call. Several lookups decide success by the
 * request's origin system and by a district code, so one reply code can be success for one caller
 * and an error for another.
 */
namespace Data.services.Delegate
{
    using Data.models.Environment;
    using Data.models.Request.CreditCard;
    using Data.models.Request.Supply.Create;
    using Data.models.Request.Supply.Delete;
    using Data.models.Request.Supply.Retrieve;
    using Data.models.Request.Supply.Update;
    using Data.models.Response.CreditCard;
    using Data.models.Response.Supply.Create;
    using Data.models.Response.Supply.Delete;
    using Data.models.Response.Supply.Retrive;
    using Data.models.Response.Supply.Retrive.SupplyGeneralDataPE.Response;
    using Data.models.Response.Supply.Update;
    using Data.services.Base;
    using Data.services.Caching;
    using Data.services.Properties;
    using Data.services.Result;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;

    /// <summary>
    /// Derives from ServiceBase parameterised with its own type. Instance, HttpClient, CallToken,
    /// PrepareClient, GetNetworkStatus, getURLServices, RetryUnauthorized and the Prepare…Response
    /// builders used below are not declared here and come from that base class chain.
    /// </summary>
    public sealed class SupplyServiceDelegate : ServiceBase<SupplyServiceDelegate>
    {
        /// <summary>
        /// The constructor is private, so no code outside this class can create an instance with
        /// new. The methods key their environment and token lookups on Instance.GetType().
        /// </summary>
        private SupplyServiceDelegate()
        {
        }

        /// <summary>
        /// Creates a supply from an AddSupplyRequest by posting it to the create path. Result code
        /// "0" yields an AddSupplyResponse body with Success true and StatusCode 0. Codes "31",
        /// "04" and "22" each go to their own error builder, and any other code goes to the generic
        /// one. Codes are compared as exact strings, so a reply of "4" falls to the generic builder
        /// rather than the "04" one.
        /// </summary>
        public async Task<ServiceResponse> AddSupply(AddSupplyRequest request)
        {
            // Starts as a fresh response. If the network is up but CallToken returns null or
            // empty, no branch below assigns to it, and it is returned as constructed.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                // Connectivity is checked before anything else, so no token request or post is
                // attempted while offline. The outer else reports that case.
                if (this.GetNetworkStatus())
                {
                    // Two chained lookups. The runtime type of Instance selects a service key in
                    // TYPE_SERVICE, and that key selects the ModelEnvironment in SERVICE_URL. If
                    // either lookup throws, the catch below turns the exception into a response.
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    // CallToken is invoked on every call for this environment. Whether it reuses a
                    // stored token is decided inside CallToken.
                    var obj_token = await this.CallToken(modelEnvironment);
                    if (!string.IsNullOrEmpty(obj_token))
                    {
                        // PrepareClient receives the token before HttpClient is used for the post,
                        // so this call must stay ahead of PostAsync.
                        PrepareClient(obj_token);
                        // The request is serialized with Json.NET default settings and sent as
                        // UTF-8 application/json.
                        StringContent jsonPostContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // The target address comes from getURLServices with this environment and
                        // CREATE_PATH.
                        var requestSupplyCreate = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), jsonPostContentRetrieve);
                        // The body is read before the status is checked so the OK branch can parse
                        // it. ConfigureAwait(false) lets the rest of the method continue on any
                        // thread rather than the calling context.
                        var responseBodyCreate = await requestSupplyCreate.Content.ReadAsStringAsync().ConfigureAwait(false);
                        if (requestSupplyCreate.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // Parsing throws on a body that is not a JSON object. If Body is
                            // absent, the first indexer returns null and the second throws; both
                            // cases end in the catch.
                            JObject jResponse = JObject.Parse(responseBodyCreate);
                            // The code is taken as text via ToString, so a JSON number 0 and a
                            // JSON string "0" both produce "0", while "000" stays distinct from
                            // "0".
                            var cod_result = jResponse["Body"]["CodigoResultado"].ToString();
                            if (cod_result == "0")
                            {
                                // The whole reply text, not only its Body, is deserialized into
                                // the typed model returned to the caller.
                                AddSupplyResponse modelResponse = JsonConvert.DeserializeObject<AddSupplyResponse>(responseBodyCreate);
                                // On success, Message holds the HTTP status name, "OK".
                                serviceResponse.Message = requestSupplyCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = modelResponse;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (cod_result == "31")
                            {
                                serviceResponse = PrepareErrorExistingSupplyResponse(serviceResponse, jResponse);
                            }
                            else if (cod_result == "04")
                            {
                                serviceResponse = PrepareErrorNumberSupplyResponse(serviceResponse, jResponse);
                            }
                            else if (cod_result == "22")
                            {
                                serviceResponse = PrepareErrorTicketResponse(serviceResponse, jResponse);
                            }
                            else
                            {
                                // Any code not matched above, including an empty one, goes to the
                                // generic builder together with the parsed reply.
                                serviceResponse = this.PrepareErrorResponse(serviceResponse, jResponse);
                            }
                        }
                        else if (requestSupplyCreate.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // Blanks the token stored for this service type in the shared
                            // ServiceDataManager map before the retry, so that entry no longer
                            // holds the token the server just rejected.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The lambda re-runs this same overload with the same request, so a
                            // retry repeats the connectivity check, token fetch and post.
                            // RetryUnauthorized decides whether and how to invoke it, and its
                            // result replaces the current response.
                            serviceResponse = await RetryUnauthorized(() => this.AddSupply(request), serviceResponse, requestSupplyCreate);
                        }
                        else
                        {
                            // Any status other than 200 and 401 is mapped from the HTTP response
                            // object itself, without parsing the body.
                            serviceResponse = this.PrepareHttpError(serviceResponse, requestSupplyCreate);
                        }
                    }
                }
                else
                {
                    // Offline calls return the no-internet response without contacting the
                    // service.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lookups, the token call, the post or JSON parsing are caught
                // here and turned into a response, so callers receive a ServiceResponse instead of
                // an exception.
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Same flow as the AddSupplyRequest overload. Only the serialized request type differs;
        /// the create path, code handling and AddSupplyResponse model are identical.
        /// </summary>
        public async Task<ServiceResponse> AddSupply(AddSupplyRequestCL request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (this.GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var obj_token = await this.CallToken(modelEnvironment);
                    if (!string.IsNullOrEmpty(obj_token))
                    {
                        PrepareClient(obj_token);
                        StringContent jsonPostContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        var requestSupplyCreate = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), jsonPostContentRetrieve);
                        var responseBodyCreate = await requestSupplyCreate.Content.ReadAsStringAsync().ConfigureAwait(false);
                        if (requestSupplyCreate.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject jResponse = JObject.Parse(responseBodyCreate);
                            // The same string codes apply here as in the other overload: "0",
                            // "31", "04" and "22" are matched exactly.
                            var cod_result = jResponse["Body"]["CodigoResultado"].ToString();
                            if (cod_result == "0")
                            {
                                AddSupplyResponse modelResponse = JsonConvert.DeserializeObject<AddSupplyResponse>(responseBodyCreate);
                                serviceResponse.Message = requestSupplyCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = modelResponse;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (cod_result == "31")
                            {
                                serviceResponse = PrepareErrorExistingSupplyResponse(serviceResponse, jResponse);
                            }
                            else if (cod_result == "04")
                            {
                                serviceResponse = PrepareErrorNumberSupplyResponse(serviceResponse, jResponse);
                            }
                            else if (cod_result == "22")
                            {
                                serviceResponse = PrepareErrorTicketResponse(serviceResponse, jResponse);
                            }
                            else
                            {
                                serviceResponse = this.PrepareErrorResponse(serviceResponse, jResponse);
                            }
                        }
                        else if (requestSupplyCreate.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // Because request has the static type AddSupplyRequestCL, this retry
                            // lambda binds to this overload again, not to the AddSupplyRequest
                            // one.
                            serviceResponse = await RetryUnauthorized(() => this.AddSupply(request), serviceResponse, requestSupplyCreate);
                        }
                        else
                        {
                            serviceResponse = this.PrepareHttpError(serviceResponse, requestSupplyCreate);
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
        /// Lists supplies. For the "TORNERO" district, only code "0" is handled. Any other code from
        /// that district skips the generic error mapping used for other districts.
        /// </summary>
        public async Task<ServiceResponse> GetSupply(SuppliesRequest request, string districtCode = "UNDEFINED")
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (this.GetNetworkStatus())
                {
                    // The environment and token are resolved per call in the same way as for
                    // creation. The district code plays no part until the reply is parsed.
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var obj_token = await this.CallToken(modelEnvironment);
                    if (!string.IsNullOrEmpty(obj_token))
                    {
                        PrepareClient(obj_token);
                        StringContent jsonPostContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // Uses RETRIEVE_PATH, as do the detail, info, general-data, credit-card
                        // and case lookups. Those calls go to the same target and differ only in
                        // the serialized request body.
                        var requestSupplyRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), jsonPostContentRetrieve);
                        var responseBodyRetrieve = await requestSupplyRetrieve.Content.ReadAsStringAsync().ConfigureAwait(false);
                        if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject jResponse = JObject.Parse(responseBodyRetrieve);
                            var cod_result = jResponse["Body"]["CodigoResultado"].ToString();
                            // districtCode defaults to "UNDEFINED", so callers that omit it always
                            // take the generic branch below.
                            if (districtCode == "TORNERO")
                            {
                                if (cod_result == "0")
                                {
                                    // Under "TORNERO", code "0" produces exactly the same
                                    // SuppliesResponse result as the generic branch.
                                    SuppliesResponse modelResponse = JsonConvert.DeserializeObject<SuppliesResponse>(responseBodyRetrieve);
                                    serviceResponse.Message = requestSupplyRetrieve.StatusCode.ToString();
                                    serviceResponse.ResponseBody = modelResponse;
                                    serviceResponse.StatusCode = 0;
                                    serviceResponse.Success = true;
                                }
                            }
                            else if (cod_result == "0")
                            {
                                SuppliesResponse modelResponse = JsonConvert.DeserializeObject<SuppliesResponse>(responseBodyRetrieve);
                                serviceResponse.Message = requestSupplyRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = modelResponse;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Outside "TORNERO", a non-zero code goes to the generic error
                                // builder with the parsed reply.
                                serviceResponse = this.PrepareErrorResponse(serviceResponse, jResponse);
                            }
                        }
                        else if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // districtCode is passed into the retry so the repeated call applies
                            // the same district rule.
                            serviceResponse = await RetryUnauthorized(() => this.GetSupply(request, districtCode), serviceResponse, requestSupplyRetrieve);
                        }
                        else
                        {
                            serviceResponse = this.PrepareHttpError(serviceResponse, requestSupplyRetrieve);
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
        /// Fetches supply detail and decides acceptance by the origin system in
        /// request.Header.SistemaOrigen. Each origin has its own accepted code, and some also
        /// change StatusCode and Success. An origin not listed here is never accepted, unless the
        /// district check below accepts code "0".
        /// </summary>
        public async Task<ServiceResponse> GetDetailSuppy(SupplyDetailRequest request, string districtCode = "UNDEFINED")
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (this.GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var obj_token = await this.CallToken(modelEnvironment);
                    if (!string.IsNullOrEmpty(obj_token))
                    {
                        PrepareClient(obj_token);
                        StringContent jsonPostContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        var requestSupplyRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), jsonPostContentRetrieve);
                        var responseBodyRetrieve = await requestSupplyRetrieve.Content.ReadAsStringAsync().ConfigureAwait(false);
                        if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject jResponse = JObject.Parse(responseBodyRetrieve);
                            var cod_result = jResponse["Body"]["CodigoResultado"].ToString();
                            // Deserialized before acceptance is decided because the CELG rule
                            // reads Body.EstadoSuministro. For a CELG request whose reply has no
                            // Body, that read throws into the catch.
                            SupplyDetailResponse modelResponse = JsonConvert.DeserializeObject<SupplyDetailResponse>(responseBodyRetrieve);
                            // Defaults are: not accepted, Success true and StatusCode 0. Each
                            // origin rule below adjusts these.
                            bool validationResult = false;
                            bool successResult = true;
                            int statusCode = 0;

                            // Every check reads request.Header.SistemaOrigen, so a request without
                            // a Header throws into the catch. For CH, "0" is plain success, while
                            // "8" is accepted with StatusCode 8 and Success false. The caller then
                            // gets the detail body together with a failed flag.
                            if (request.Header.SistemaOrigen == "CH")
                            {
                                if (cod_result == "0")
                                {
                                    validationResult = true;
                                }

                                if (cod_result == "8")
                                {
                                    validationResult = true;
                                    statusCode = 8;
                                    successResult = false;
                                }
                            }

                            // EDEL treats "100", not "0", as its accepted code.
                            if (request.Header.SistemaOrigen == "EDEL" && cod_result == "100")
                            {
                                validationResult = true;
                            }

                            // COD accepts only "0" here, unlike the general-data lookup, which
                            // also takes "000" for one system code.
                            if (request.Header.SistemaOrigen == "COD" && cod_result == "0")
                            {
                                validationResult = true;
                            }

                            // CELG ignores the result code, and any non-null EstadoSuministro is
                            // accepted. "SEM FORNECIMENTO" gives StatusCode 0 and any other state
                            // gives StatusCode 1, with Success true in both. A reply that omits
                            // the state is rejected.
                            if (request.Header.SistemaOrigen == "CELG" && modelResponse.Body.EstadoSuministro != null)
                            {
                                validationResult = true;
                                if (modelResponse.Body.EstadoSuministro == "SEM FORNECIMENTO")
                                {
                                    statusCode = 0;
                                    successResult = true;
                                }
                                else
                                {
                                    statusCode = 1;
                                    successResult = true;
                                }

                            }

                            // AMP assigns the comparison directly, so a non-zero code leaves the
                            // result unaccepted.
                            if (request.Header.SistemaOrigen == "AMP")
                            {
                                validationResult = cod_result == "0";
                            }

                            // This check runs last, so for the "TORNERO" district only code "0"
                            // counts as success, whatever the origin system decided. StatusCode
                            // and Success keep the values set above.
                            if (districtCode == "TORNERO")
                            {
                                validationResult = cod_result == "0";
                            }

                            // Accepted replies carry the StatusCode and Success chosen above
                            // rather than a fixed 0 and true. Rejected replies go to the generic
                            // builder with the parsed reply.
                            if (validationResult)
                            {
                                SupplyDetailResponse modelResponseSuccess = JsonConvert.DeserializeObject<SupplyDetailResponse>(responseBodyRetrieve);
                                serviceResponse.Message = requestSupplyRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = modelResponseSuccess;
                                serviceResponse.StatusCode = statusCode;
                                serviceResponse.Success = successResult;
                            }
                            else
                            {
                                serviceResponse = this.PrepareErrorResponse(serviceResponse, jResponse);
                            }
                        }
                        else if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The retry keeps districtCode, so the district override still applies
                            // to the repeated call.
                            serviceResponse = await RetryUnauthorized(() => this.GetDetailSuppy(request, districtCode), serviceResponse, requestSupplyRetrieve);
                        }
                        else
                        {
                            serviceResponse = this.PrepareHttpError(serviceResponse, requestSupplyRetrieve);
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
        /// Fetches supply information. Only code "0" is accepted, giving a SupplyInfoResponse with
        /// StatusCode 0. Any other code goes to the generic builder.
        /// </summary>
        public async Task<ServiceResponse> GetSupplyInfo(SupplyInfoRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (this.GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var obj_token = await this.CallToken(modelEnvironment);
                    if (!string.IsNullOrEmpty(obj_token))
                    {
                        PrepareClient(obj_token);
                        StringContent jsonPostContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        var requestSupplyRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), jsonPostContentRetrieve);
                        var responseBodyRetrieve = await requestSupplyRetrieve.Content.ReadAsStringAsync().ConfigureAwait(false);
                        if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject jResponse = JObject.Parse(responseBodyRetrieve);

                            // A reply without Body.CodigoResultado makes this read throw, which
                            // ends in the catch.
                            if (jResponse["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                var modelResponse = JsonConvert.DeserializeObject<SupplyInfoResponse>(responseBodyRetrieve);
                                serviceResponse.Message = requestSupplyRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = modelResponse;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = this.PrepareErrorResponse(serviceResponse, jResponse);
                            }
                        }
                        else if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The retry repeats this info lookup with the same request object.
                            serviceResponse = await RetryUnauthorized(() => this.GetSupplyInfo(request), serviceResponse, requestSupplyRetrieve);
                        }
                        else
                        {
                            serviceResponse = this.PrepareHttpError(serviceResponse, requestSupplyRetrieve);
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
        /// Serializes the standard general-data request to JSON and hands the text to
        /// CallServiceGetGeneralData. That method picks the reply model from the Header fields
        /// inside this JSON.
        /// </summary>
        public async Task<ServiceResponse> GetGeneralData(SupplyGeneralDataRequest request, string districtCode = "UNDEFINED")
        {
            var jsonPostContentRetrieve = JsonConvert.SerializeObject(request);
            return await this.CallServiceGetGeneralData(jsonPostContentRetrieve, districtCode);
        }

        /// <summary>
        /// The Faro request variant takes the same path. Its serialized Header.SistemaOrigen and
        /// Header.CodSistema still drive the model choice.
        /// </summary>
        public async Task<ServiceResponse> GetGeneralData(SupplyGeneralDataRequestFaro request, string districtCode = "UNDEFINED")
        {
            var jsonPostContentRetrieve = JsonConvert.SerializeObject(request);
            return await this.CallServiceGetGeneralData(jsonPostContentRetrieve, districtCode);
        }

        /// <summary>
        /// Takes pre-serialized JSON so both GetGeneralData overloads share one set of routing
        /// rules. The reply model depends on origin system, system code, district and result code.
        /// For example, origin "COD" with CodSistema "COLFIC" and code "000" gives
        /// SupplyGeneralDataResponseFaro. Origin "COD" with any other system code needs exactly "0"
        /// and gives SupplyGeneralDataResponse.
        /// </summary>
        public async Task<ServiceResponse> CallServiceGetGeneralData(string jsonObjRequest, string districtCode)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (this.GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var obj_token = await this.CallToken(modelEnvironment);
                    if (!string.IsNullOrEmpty(obj_token))
                    {
                        PrepareClient(obj_token);
                        // The caller's JSON text is sent as given, with no further serialization.
                        StringContent jsonPostContentRetrieve = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                        var requestSupplyRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), jsonPostContentRetrieve);
                        var responseBodyRetrieve = await requestSupplyRetrieve.Content.ReadAsStringAsync().ConfigureAwait(false);
                        if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // The request text is parsed again here to recover SistemaOrigen and
                            // CodSistema from its Header. A missing Header throws into the catch.
                            // A missing field yields a value that matches none of the origins
                            // below.
                            var jRequest = JObject.Parse(jsonObjRequest);
                            var sistemaOrigen = Convert.ToString(jRequest["Header"]["SistemaOrigen"]);
                            var codSistema = Convert.ToString(jRequest["Header"]["CodSistema"]);
                            JObject jResponse = JObject.Parse(responseBodyRetrieve);
                            var cod_result = jResponse["Body"]["CodigoResultado"].ToString();
                            bool validationResult = false;

                            // For COD, "0" or "000" with COLFIC selects the Faro model, and "0"
                            // without COLFIC selects the standard model. The two checks can never
                            // both match because the second excludes COLFIC. A "000" reply for a
                            // non-COLFIC COD request is not accepted.
                            if (sistemaOrigen == "COD")
                            {
                                if (cod_result == "0" || cod_result == "000")
                                {
                                    if (codSistema == "COLFIC")
                                    {
                                        validationResult = true;
                                        serviceResponse.ResponseBody = JsonConvert.DeserializeObject<Data.models.Response.Supply.Retrive.SupplyGeneralDataResponseFaro>(responseBodyRetrieve);
                                    }
                                }
                                if (cod_result == "0" && codSistema != "COLFIC")
                                {
                                    validationResult = true;
                                    serviceResponse.ResponseBody = JsonConvert.DeserializeObject<Data.models.Response.Supply.Retrive.SupplyGeneralDataResponse>(responseBodyRetrieve);
                                }
                            }

                            // CELG's accepted code is "SUC001", which selects the BRZendetor
                            // model.
                            if (sistemaOrigen == "CELG" && cod_result == "SUC001")
                            {
                                validationResult = true;
                                serviceResponse.ResponseBody = JsonConvert.DeserializeObject<Data.models.Response.Supply.Retrive.SupplyGeneralDataResponseBRZendetor>(responseBodyRetrieve);
                            }

                            // For the "TORNERO" district, "000" replaces any body set above with the
                            // TORNERO model, and the EDEL, OH and APP checks are skipped. A result
                            // already accepted above stays accepted even if this code does not
                            // match.
                            if (districtCode == "TORNERO")
                            {
                                if (cod_result == "000")
                                {
                                    validationResult = true;
                                    serviceResponse.ResponseBody = JsonConvert.DeserializeObject<Data.models.Response.Supply.Retrive.SupplyGeneralDataResponseBR_TORNERO>(responseBodyRetrieve);
                                }
                            }
                            else
                            {
                                // Outside "TORNERO", EDEL accepts "100" and gets the PE model.
                                if (sistemaOrigen == "EDEL")
                                {
                                    if (cod_result == "100")
                                    {
                                        validationResult = true;
                                        serviceResponse.ResponseBody = JsonConvert.DeserializeObject<Data.models.Response.Supply.Retrive.SupplyGeneralDataPE.Response.SupplyGeneralDataResponsePE>(responseBodyRetrieve);
                                    }
                                }

                                // OH and APP both accept "000" and both deserialize into the
                                // BR_RIO model.
                                if (sistemaOrigen == "OH")
                                {
                                    if (cod_result == "000")
                                    {
                                        validationResult = true;
                                        serviceResponse.ResponseBody = JsonConvert.DeserializeObject<Data.models.Response.Supply.Retrive.SupplyGeneralDataResponseBR_RIO>(responseBodyRetrieve);
                                    }
                                }
                                if (sistemaOrigen == "APP")
                                {
                                    if (cod_result == "000")
                                    {
                                        validationResult = true;
                                        serviceResponse.ResponseBody = JsonConvert.DeserializeObject<Data.models.Response.Supply.Retrive.SupplyGeneralDataResponseBR_RIO>(responseBodyRetrieve);
                                    }
                                }
                            }

                            // Every assignment of true above is paired with setting ResponseBody,
                            // so an accepted result always carries a body. Success is copied from
                            // validationResult, which is true in this branch.
                            if (validationResult)
                            {
                                serviceResponse.Message = requestSupplyRetrieve.StatusCode.ToString();
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = validationResult;
                            }
                            else
                            {
                                // When nothing matched, ResponseBody was never assigned, and the
                                // generic builder receives the response in its constructed state
                                // plus the parsed reply.
                                serviceResponse = PrepareErrorResponse(serviceResponse, jResponse);
                            }
                        }
                        else if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The retry passes the original JSON text and district, so the same
                            // routing rules are applied to the repeated call.
                            serviceResponse = await RetryUnauthorized(() => this.CallServiceGetGeneralData(jsonObjRequest, districtCode), serviceResponse, requestSupplyRetrieve);
                        }
                        else
                        {
                            serviceResponse = this.PrepareHttpError(serviceResponse, requestSupplyRetrieve);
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
        /// Retrieves credit-card detail through the retrieve path. Code "0" gives a
        /// DetailCreditCardResponse with StatusCode 0 and Success true. Any other code goes to the
        /// generic builder.
        /// </summary>
        public async Task<ServiceResponse> GetCreditCard(DetailCreditCardRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (this.GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var obj_token = await this.CallToken(modelEnvironment);
                    if (!string.IsNullOrEmpty(obj_token))
                    {
                        PrepareClient(obj_token);
                        StringContent jsonPostContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        var requestCreditCardRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), jsonPostContentRetrieve);
                        var responseBodyRetrieve = await requestCreditCardRetrieve.Content.ReadAsStringAsync().ConfigureAwait(false);
                        if (requestCreditCardRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject jResponse = JObject.Parse(responseBodyRetrieve);

                            if (jResponse["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                DetailCreditCardResponse modelResponse = JsonConvert.DeserializeObject<DetailCreditCardResponse>(responseBodyRetrieve);
                                serviceResponse.Message = requestCreditCardRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = modelResponse;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = this.PrepareErrorResponse(serviceResponse, jResponse);
                            }
                        }
                        else if (requestCreditCardRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            serviceResponse = this.PrepareHttpError(serviceResponse, requestCreditCardRetrieve);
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
        /// Removes a supply. Code "0" gives a RemoveSupplyResponse with Success true; other codes
        /// go to the generic builder.
        /// </summary>
        public async Task<ServiceResponse> DeleteSupply(RemoveSupplyRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (this.GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var obj_token = await this.CallToken(modelEnvironment);
                    if (!string.IsNullOrEmpty(obj_token))
                    {
                        PrepareClient(obj_token);
                        StringContent jsonPostContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // The removal is sent as an HTTP POST to DELETE_PATH, not as an HTTP
                        // DELETE request.
                        var requestSupplyRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.DELETE_PATH), jsonPostContentRetrieve);
                        var responseBodyRetrieve = await requestSupplyRetrieve.Content.ReadAsStringAsync().ConfigureAwait(false);
                        if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject jResponse = JObject.Parse(responseBodyRetrieve);

                            if (jResponse["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                RemoveSupplyResponse modelResponse = JsonConvert.DeserializeObject<RemoveSupplyResponse>(responseBodyRetrieve);
                                serviceResponse.Message = requestSupplyRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = modelResponse;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = this.PrepareErrorResponse(serviceResponse, jResponse);
                            }
                        }
                        else if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The retry repeats the removal with the same request object.
                            serviceResponse = await RetryUnauthorized(() => this.DeleteSupply(request), serviceResponse, requestSupplyRetrieve);
                        }
                        else
                        {
                            serviceResponse = this.PrepareHttpError(serviceResponse, requestSupplyRetrieve);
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
        /// Looks up a case through the retrieve path and returns a CaseSearchToDetailResponse from
        /// the Case models. Both CodigoResultado and EstadoTicket are read from the reply Body.
        /// </summary>
        public async Task<ServiceResponse> GetSupply(SupplyCaseRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (this.GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var obj_token = await this.CallToken(modelEnvironment);
                    if (!string.IsNullOrEmpty(obj_token))
                    {
                        PrepareClient(obj_token);
                        // The full serialized request is written to standard output before the
                        // post.
                        Console.WriteLine("request " + JsonConvert.SerializeObject(request));
                        StringContent jsonPostContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        var requestSupplyRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), jsonPostContentRetrieve);
                        var responseBodyRetrieve = await requestSupplyRetrieve.Content.ReadAsStringAsync().ConfigureAwait(false);
                        if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject jResponse = JObject.Parse(responseBodyRetrieve);
                            var cod_result = jResponse["Body"]["CodigoResultado"].ToString();
                            var cod_estado = jResponse["Body"]["EstadoTicket"].ToString();

                            if (cod_result == "0")
                            {
                                if (cod_estado != null)
                                {
                                    // On code "0", the whole reply is deserialized into the
                                    // case-detail model and returned with StatusCode 0 and Success
                                    // true.
                                    Data.models.Response.Case.Retrieve.CaseSearchToDetailResponse modelResponse = JsonConvert.DeserializeObject<Data.models.Response.Case.Retrieve.CaseSearchToDetailResponse>(responseBodyRetrieve);
                                    serviceResponse.Message = requestSupplyRetrieve.StatusCode.ToString();
                                    serviceResponse.ResponseBody = modelResponse;
                                    serviceResponse.StatusCode = 0;
                                    serviceResponse.Success = true;
                                }
                                else
                                {
                                    serviceResponse.StatusCode = 0;
                                    serviceResponse.Success = false;
                                }
                            }
                            else
                            {
                                // Non-zero codes go to the generic builder with the parsed reply.
                                serviceResponse = this.PrepareErrorResponse(serviceResponse, jResponse);
                            }
                        }
                        else if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // Because request has the static type SupplyCaseRequest, this retry
                            // lambda binds to this overload of GetSupply, not the listing one.
                            serviceResponse = await RetryUnauthorized(() => this.GetSupply(request), serviceResponse, requestSupplyRetrieve);
                        }
                        else
                        {
                            serviceResponse = this.PrepareHttpError(serviceResponse, requestSupplyRetrieve);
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
        /// Changes the owner of a supply by posting to UPDATE_PATH. A 200 reply with code "0" gives
        /// a ChangeSupplyOwnerResponse with Success true. Other codes go to the generic builder.
        /// </summary>
        public async Task<ServiceResponse> ChangeSupplyOwner(ChangeSupplyOwnerRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (this.GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var obj_token = await this.CallToken(modelEnvironment);
                    if (!string.IsNullOrEmpty(obj_token))
                    {
                        PrepareClient(obj_token);
                        StringContent jsonPostContentRetrieve = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // This is the only call in the class that uses UPDATE_PATH.
                        var requestSupplyRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), jsonPostContentRetrieve);
                        var responseBodyRetrieve = await requestSupplyRetrieve.Content.ReadAsStringAsync().ConfigureAwait(false);
                        if (requestSupplyRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject jResponse = JObject.Parse(responseBodyRetrieve);
                            if (jResponse["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                ChangeSupplyOwnerResponse modelResponse = JsonConvert.DeserializeObject<ChangeSupplyOwnerResponse>(responseBodyRetrieve);
                                serviceResponse.Message = requestSupplyRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = modelResponse;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = this.PrepareErrorResponse(serviceResponse, jResponse);
                            }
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
    }
}
