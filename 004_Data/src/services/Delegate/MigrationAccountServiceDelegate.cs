/*
 * Sends account requests to a remote service over HTTP and turns each reply into a
 * ServiceResponse: creating (migrating) an account, looking up accounts by business, personal or
 * username identifiers, autologin, and reverse merge. Every public method follows the same path:
 * check the network, pick a ModelEnvironmentUID, await a token from CallTokenUID, prepare the
 * shared HttpClient with PrepareClientUniqueId, send the request, then map the HTTP status and
 * JSON body. The shared state is that HttpClient and the
 * ServiceDataManager.tokensServicesUniqueId["migration"] entry, which most methods blank on a 401
 * before retrying. Any exception inside a method is caught and converted by
 * PrepareReponseException, so callers receive a ServiceResponse instead of an exception.
 */
using Data.models.Request.User.Create;
using Data.models.Request.User.Retrieve;
using Data.models.Response.User.Create;
using Data.services.Base;
using Data.services.Caching;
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
    /// Derives from ServiceBase&lt;MigrationAccountServiceDelegate&gt;, whose inherited members
    /// (Instance, HttpClient, the token and network helpers and the Prepare... response builders)
    /// carry all the transport and error handling used below.
    /// </summary>
    public sealed class MigrationAccountServiceDelegate : ServiceBase<MigrationAccountServiceDelegate>
    {
        /// <summary>
        /// Private, so code outside this class cannot create it with new; callers go through
        /// Instance.
        /// </summary>
        private MigrationAccountServiceDelegate() { }

        /// <summary>
        /// POSTs the serialized request to the environment's CREATE_PATH. It is the only method
        /// here that maps 409 Conflict to an error payload.
        /// </summary>
        public async Task<ServiceResponse> MigrationAccount(MigrationAccountBody request)
        {
            // Starts empty and is returned as is in two cases: when CallTokenUID yields a null or
            // empty token, or when HTTP 200 comes with a body code other than "200". None of its
            // fields are set here in either case.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                // When offline, no token is requested and nothing is sent; the result comes
                // straight from PrepareNoInternetResponse.
                if (GetNetworkStatus())
                {
                    Instance.GetType();
                    // The environment is found in two steps: TYPE_SERVICE_UID maps this runtime
                    // type to a key, and SERVICE_URL_UID maps that key to the ModelEnvironmentUID
                    // that supplies the URLs and the PRD flag.
                    models.Environment.ModelEnvironmentUID modelEnvironment = services.Properties.ServicesConstants.SERVICE_URL_UID[services.Properties.ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    // The token is awaited before anything is built or sent. An empty result skips
                    // the whole request.
                    string token = await CallTokenUID(modelEnvironment);
                    if (!string.IsNullOrEmpty(token))
                    {
                        // Sets up the shared HttpClient with the token and environment. Every send
                        // in this class is preceded by this call.
                        PrepareClientUniqueId(token, modelEnvironment);
                        // Body is the request serialized by Newtonsoft.Json, sent as UTF-8 with
                        // content type application/json.
                        var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // Target URL comes from getURLServicesUID with the CREATE_PATH entry of
                        // the chosen environment.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(modelEnvironment, models.Environment.ObjetctModelEnvironmentUID.CREATE_PATH), content);
                        // The body is read as text before the status is checked, because both the
                        // success branch and the error branches parse it.
                        var responseBody = await requestClientRetrieve.Content.ReadAsStringAsync();

                        // HTTP 200 alone does not mean success: the JSON body's own "code" field
                        // must also read "200". If the body has no "code" property, the JObject
                        // indexer yields null and ToString throws. A body that is not JSON makes
                        // JObject.Parse throw. Both cases end in the catch below.
                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            if (JObject.Parse(responseBody)["code"].ToString() == "200")
                            {
                                // ResponseDTT carries data, message and code. Data goes to
                                // ResponseBody, and the body's code, not the HTTP status, goes to
                                // StatusCode.
                                ResponseDTT responseDTT = JsonConvert.DeserializeObject<ResponseDTT>(responseBody);
                                serviceResponse.ResponseBody = responseDTT.data;
                                serviceResponse.Message = responseDTT.message;
                                serviceResponse.StatusCode = responseDTT.code;
                                serviceResponse.Success = true;
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Conflict)
                        {
                            // A 409 body is read as ResponseDTTError. Its errors collection
                            // becomes ResponseBody, and its message and code are copied with
                            // Success false.
                            ResponseDTTError responseDTT = JsonConvert.DeserializeObject<ResponseDTTError>(responseBody);
                            serviceResponse.ResponseBody = responseDTT.errors;
                            serviceResponse.Message = responseDTT.message;
                            serviceResponse.StatusCode = responseDTT.code;
                            serviceResponse.Success = false;
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                        {
                            // A 400 body has the same ResponseDTTError shape as a 409 and is
                            // mapped the same way.
                            ResponseDTTError responseDTT = JsonConvert.DeserializeObject<ResponseDTTError>(responseBody);
                            serviceResponse.ResponseBody = responseDTT.errors;
                            serviceResponse.Message = responseDTT.message;
                            serviceResponse.StatusCode = responseDTT.code;
                            serviceResponse.Success = false;
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // A 401 clears the cached "migration" token so that CallTokenUID
                            // fetches a new one, then the same request is sent again, once; a
                            // second 401 comes back as an HTTP error.
                            ServiceDataManager.tokensServicesUniqueId["migration"] = string.Empty;
                            // The lambda re-enters MigrationAccount with the same request, so the
                            // retry runs the network check, environment lookup and CallTokenUID
                            // again. The current response and the 401 message are passed along
                            // too.
                            serviceResponse = await RetryUnauthorized(() => MigrationAccount(request), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            // Every other status, for example 404 or 500, is built by
                            // PrepareHttpError from the HttpResponseMessage, not from a parsed
                            // body.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                // Covers everything thrown in the try, including HttpClient failures and JSON
                // parse errors. The response is then built from the exception.
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Issues a GET on RETRIEVE_PATH with a hand-built query string. The identifiers that are
        /// filled in decide which parameters are sent. country and key are used only in the non-PRD
        /// branches, where they go to EncryptAndEncode, plus the PRD businessId branch, where
        /// country chooses URL encoding. key defaults to "".
        /// </summary>
        public async Task<ServiceResponse> GetUserAccounts(GetUserAccountsRequest request, string country, string key = "")
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    Instance.GetType();
                    models.Environment.ModelEnvironmentUID modelEnvironment = services.Properties.ServicesConstants.SERVICE_URL_UID[services.Properties.ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    string token = await CallTokenUID(modelEnvironment);
                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClientUniqueId(token, modelEnvironment);
                        var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // Base URL for the lookup; each branch below appends its own query string
                        // to it.
                        string getRetrieveURL = getURLServicesUID(modelEnvironment, models.Environment.ObjetctModelEnvironmentUID.RETRIEVE_PATH);
                        HttpResponseMessage requestNewRequest;
                        // Branch order decides the query. A non-empty businessId always wins.
                        // Otherwise username == "" selects the personalId pair. Otherwise
                        // personalId == "" selects username alone. Otherwise username and
                        // personalId are sent together. Example: businessId null, username "" and
                        // personalId "123" give ?personalId=123&personalIdCountry=... . The tests
                        // compare with "", so a null username does not match the second test and
                        // falls through.
                        if (!string.IsNullOrEmpty(request.businessId))
                        {
                            // In PRD the values go into the query mostly as given. Outside PRD
                            // each value is replaced by the result of EncryptAndEncode with the
                            // same country, key and environment.
                            if (modelEnvironment.PRD)
                            {
                                // In this branch only "CO" URL-encodes the username with
                                // WebUtility.UrlEncode, so "a b+c" becomes "a+b%2Bc". For other
                                // countries the username is appended unencoded. businessId and
                                // businessIdCountry are never encoded here.
                                if (country == "CO")
                                {
                                    requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?businessId=" + request.businessId + "&businessIdCountry=" + request.businessIdCountry + "&username=" + WebUtility.UrlEncode(request.username));
                                }
                                else
                                {
                                    requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?businessId=" + request.businessId + "&businessIdCountry=" + request.businessIdCountry + "&username=" + request.username);
                                }
                            }
                            else
                            {
                                // Three separate EncryptAndEncode calls, one per parameter, each
                                // using the same country, key and environment.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?businessId=" + EncryptAndEncode(request.businessId, country, key, modelEnvironment) + "&businessIdCountry=" + EncryptAndEncode(request.businessIdCountry, country, key, modelEnvironment) + "&username=" + EncryptAndEncode(request.username, country, key, modelEnvironment));
                            }
                        }
                        else if (request.username == "")
                        {
                            if (modelEnvironment.PRD)
                            {
                                // PRD personal lookup appends personalId and personalIdCountry
                                // exactly as given.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?personalId=" + request.personalId + "&personalIdCountry=" + request.personalIdCountry);
                            }
                            else
                            {
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?personalId=" + EncryptAndEncode(request.personalId, country, key, modelEnvironment) + "&personalIdCountry=" + EncryptAndEncode(request.personalIdCountry, country, key, modelEnvironment));
                            }
                        }
                        else if (request.personalId == "")
                        {
                            if (modelEnvironment.PRD)
                            {
                                // Only the username is sent, URL-encoded so characters such as '@'
                                // or '+' survive; for example '@' becomes "%40".
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?username=" + WebUtility.UrlEncode(request.username));
                            }
                            else
                            {
                                // Outside PRD the username is passed through EncryptAndEncode
                                // instead of UrlEncode.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?username=" + EncryptAndEncode(request.username, country, key, modelEnvironment));
                            }
                        }
                        else
                        {
                            if (modelEnvironment.PRD)
                            {
                                // Combined lookup: the username is URL-encoded, but personalId and
                                // personalIdCountry are appended raw.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?username=" + WebUtility.UrlEncode(request.username) + "&personalId=" + request.personalId + "&personalIdCountry=" + request.personalIdCountry);
                            }
                            else
                            {
                                // All three values go through EncryptAndEncode, in the same order
                                // as the PRD query.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?username=" + EncryptAndEncode(request.username, country, key, modelEnvironment) + "&personalId=" + EncryptAndEncode(request.personalId, country, key, modelEnvironment) + "&personalIdCountry=" + EncryptAndEncode(request.personalIdCountry, country, key, modelEnvironment));
                            }
                        }

                        // Reads the body of whichever branch's response was assigned above. Every
                        // branch assigns requestNewRequest, so it is always set here.
                        var responseBody = await requestNewRequest.Content.ReadAsStringAsync();
                        // Same mapping as MigrationAccount except there is no 409 case. A Conflict
                        // here falls to PrepareHttpError.
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            if (JObject.Parse(responseBody)["code"].ToString() == "200")
                            {
                                ResponseDTT responseDTT = JsonConvert.DeserializeObject<ResponseDTT>(responseBody);
                                serviceResponse.ResponseBody = responseDTT.data;
                                serviceResponse.Message = responseDTT.message;
                                serviceResponse.StatusCode = responseDTT.code;
                                serviceResponse.Success = true;
                            }
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.BadRequest)
                        {
                            ResponseDTTError responseDTT = JsonConvert.DeserializeObject<ResponseDTTError>(responseBody);
                            serviceResponse.ResponseBody = responseDTT.errors;
                            serviceResponse.Message = responseDTT.message;
                            serviceResponse.StatusCode = responseDTT.code;
                            serviceResponse.Success = false;
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServicesUniqueId["migration"] = string.Empty;
                            // Retries with the same request, country and key, so the rebuilt query
                            // matches the first attempt.
                            serviceResponse = await RetryUnauthorized(() => GetUserAccounts(request, country, key), serviceResponse, requestNewRequest);
                        }
                        else
                        {
                            // Any status other than 200, 400 or 401 is built by PrepareHttpError.
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Same query rules as GetUserAccounts, but the environment is chosen by a fixed index and
        /// encryption is applied in fewer branches. See the branch comments for the differences.
        /// </summary>
        public async Task<ServiceResponse> GetUserKeyIdAccounts(GetUserAccountsRequest request, string country, string key = "")
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    // The environment comes from a fixed index, 11, into SERVICE_URL_UID rather
                    // than through TYPE_SERVICE_UID for this type. It can therefore differ from
                    // the one the other methods use.
                    models.Environment.ModelEnvironmentUID modelEnvironment = services.Properties.ServicesConstants.SERVICE_URL_UID[11];
                    string token = await CallTokenUID(modelEnvironment);
                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClientUniqueId(token, modelEnvironment);
                        var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        string getRetrieveURL = getURLServicesUID(modelEnvironment, models.Environment.ObjetctModelEnvironmentUID.RETRIEVE_PATH);
                        HttpResponseMessage requestNewRequest;
                        if (!string.IsNullOrEmpty(request.businessId))
                        {
                            if (modelEnvironment.PRD)
                            {
                                // Unlike GetUserAccounts, the PRD businessId query never
                                // URL-encodes the username and ignores country.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?businessId=" + request.businessId + "&businessIdCountry=" + request.businessIdCountry + "&username=" + request.username);
                            }
                            else
                            {
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?businessId=" + EncryptAndEncode(request.businessId, country, key, modelEnvironment) + "&businessIdCountry=" + EncryptAndEncode(request.businessIdCountry, country, key, modelEnvironment) + "&username=" + EncryptAndEncode(request.username, country, key, modelEnvironment));
                            }
                        }
                        else if (request.username == "")
                        {
                            if (modelEnvironment.PRD)
                            {
                                // Both the PRD and non-PRD branches append personalId and
                                // personalIdCountry as given. No EncryptAndEncode is applied here,
                                // unlike in GetUserAccounts.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?personalId=" + request.personalId + "&personalIdCountry=" + request.personalIdCountry);
                            }
                            else
                            {
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?personalId=" + request.personalId + "&personalIdCountry=" + request.personalIdCountry);
                            }
                        }
                        else if (request.personalId == "")
                        {
                            if (modelEnvironment.PRD)
                            {
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?username=" + WebUtility.UrlEncode(request.username));
                            }
                            else
                            {
                                // A lone username is still encrypted outside PRD.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?username=" + EncryptAndEncode(request.username, country, key, modelEnvironment));
                            }
                        }
                        else
                        {
                            if (modelEnvironment.PRD)
                            {
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?username=" + WebUtility.UrlEncode(request.username) + "&personalId=" + request.personalId + "&personalIdCountry=" + request.personalIdCountry);
                            }
                            else
                            {
                                // Outside PRD all three values of the combined query are
                                // encrypted, as in GetUserAccounts.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?username=" + EncryptAndEncode(request.username, country, key, modelEnvironment) + "&personalId=" + EncryptAndEncode(request.personalId, country, key, modelEnvironment) + "&personalIdCountry=" + EncryptAndEncode(request.personalIdCountry, country, key, modelEnvironment));
                            }
                        }

                        var responseBody = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            // Body code must be "200" for success; any other body code under HTTP
                            // 200 leaves the response untouched.
                            if (JObject.Parse(responseBody)["code"].ToString() == "200")
                            {
                                ResponseDTT responseDTT = JsonConvert.DeserializeObject<ResponseDTT>(responseBody);
                                serviceResponse.ResponseBody = responseDTT.data;
                                serviceResponse.Message = responseDTT.message;
                                serviceResponse.StatusCode = responseDTT.code;
                                serviceResponse.Success = true;
                            }
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.BadRequest)
                        {
                            ResponseDTTError responseDTT = JsonConvert.DeserializeObject<ResponseDTTError>(responseBody);
                            serviceResponse.ResponseBody = responseDTT.errors;
                            serviceResponse.Message = responseDTT.message;
                            serviceResponse.StatusCode = responseDTT.code;
                            serviceResponse.Success = false;
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Blanks the same "migration" token entry as the other methods, even
                            // though this method's environment comes from the fixed index.
                            ServiceDataManager.tokensServicesUniqueId["migration"] = string.Empty;
                            // The retry re-enters this method, so the fixed-index environment and
                            // the same query branch are used again.
                            serviceResponse = await RetryUnauthorized(() => GetUserKeyIdAccounts(request, country, key), serviceResponse, requestNewRequest);
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Same lookup as GetUserAccounts, but it takes a region instead of country and key.
        /// Non-PRD encryption goes through EncryptAndEncodeForBrazilRegions(value, region,
        /// environment), and only in the businessId and personalId-only branches.
        /// </summary>
        public async Task<ServiceResponse> GetUserAccountsForBrazilRegions(GetUserAccountsRequest request, string region)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    Instance.GetType();
                    models.Environment.ModelEnvironmentUID modelEnvironment = services.Properties.ServicesConstants.SERVICE_URL_UID[services.Properties.ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    string token = await CallTokenUID(modelEnvironment);
                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClientUniqueId(token, modelEnvironment);
                        var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        string getRetrieveURL = getURLServicesUID(modelEnvironment, models.Environment.ObjetctModelEnvironmentUID.RETRIEVE_PATH);
                        HttpResponseMessage requestNewRequest;
                        if (!string.IsNullOrEmpty(request.businessId))
                        {
                            if (modelEnvironment.PRD)
                            {
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?businessId=" + request.businessId + "&businessIdCountry=" + request.businessIdCountry + "&username=" + request.username);
                            }
                            else
                            {
                                // Outside PRD, businessId, businessIdCountry and username are each
                                // encrypted with the region and environment.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?businessId=" + EncryptAndEncodeForBrazilRegions(request.businessId, region, modelEnvironment) + "&businessIdCountry=" + EncryptAndEncodeForBrazilRegions(request.businessIdCountry, region, modelEnvironment) + "&username=" + EncryptAndEncodeForBrazilRegions(request.username, region, modelEnvironment));
                            }
                        }
                        else if (request.username == "")
                        {
                            if (modelEnvironment.PRD)
                            {
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?personalId=" + request.personalId + "&personalIdCountry=" + request.personalIdCountry);
                            }
                            else
                            {
                                // Outside PRD, the personalId pair is encrypted with the region.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?personalId=" + EncryptAndEncodeForBrazilRegions(request.personalId, region, modelEnvironment) + "&personalIdCountry=" + EncryptAndEncodeForBrazilRegions(request.personalIdCountry, region, modelEnvironment));
                            }
                        }
                        else if (request.personalId == "")
                        {
                            if (modelEnvironment.PRD)
                            {
                                // Both environments send the username URL-encoded and unencrypted;
                                // this branch and the next are identical.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?username=" + WebUtility.UrlEncode(request.username));
                            }
                            else
                            {
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?username=" + WebUtility.UrlEncode(request.username));
                            }
                        }
                        else
                        {
                            if (modelEnvironment.PRD)
                            {
                                // Combined query is the same in both environments: only the
                                // username is URL-encoded, and the personal values are appended
                                // raw.
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?username=" + WebUtility.UrlEncode(request.username) + "&personalId=" + request.personalId + "&personalIdCountry=" + request.personalIdCountry);
                            }
                            else
                            {
                                requestNewRequest = await HttpClient.GetAsync(getRetrieveURL + "?username=" + WebUtility.UrlEncode(request.username) + "&personalId=" + request.personalId + "&personalIdCountry=" + request.personalIdCountry);
                            }
                        }

                        var responseBody = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            // As above, HTTP 200 counts only when the body code is "200".
                            if (JObject.Parse(responseBody)["code"].ToString() == "200")
                            {
                                ResponseDTT responseDTT = JsonConvert.DeserializeObject<ResponseDTT>(responseBody);
                                serviceResponse.ResponseBody = responseDTT.data;
                                serviceResponse.Message = responseDTT.message;
                                serviceResponse.StatusCode = responseDTT.code;
                                serviceResponse.Success = true;
                            }
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.BadRequest)
                        {
                            ResponseDTTError responseDTT = JsonConvert.DeserializeObject<ResponseDTTError>(responseBody);
                            serviceResponse.ResponseBody = responseDTT.errors;
                            serviceResponse.Message = responseDTT.message;
                            serviceResponse.StatusCode = responseDTT.code;
                            serviceResponse.Success = false;
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServicesUniqueId["migration"] = string.Empty;
                            // The retry passes the same request and region back into this method.
                            serviceResponse = await RetryUnauthorized(() => GetUserAccountsForBrazilRegions(request, region), serviceResponse, requestNewRequest);
                        }
                        else
                        {
                            // Statuses other than 200, 400 and 401 are built by PrepareHttpError.
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }
            return serviceResponse;
        }

        /// <summary>
        /// POSTs the serialized request to AUTOLOGIN_PATH. Unlike the create call, HTTP 200 always
        /// yields a filled response. The body code decides Success.
        /// </summary>
        public async Task<ServiceResponse> MigrationAutologin(MigrationAutologinRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    Instance.GetType();
                    models.Environment.ModelEnvironmentUID modelEnvironment = services.Properties.ServicesConstants.SERVICE_URL_UID[services.Properties.ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    string token = await CallTokenUID(modelEnvironment);
                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClientUniqueId(token, modelEnvironment);
                        var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // Autologin URL from the same environment lookup as the create call.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(modelEnvironment, models.Environment.ObjetctModelEnvironmentUID.AUTOLOGIN_PATH), content);
                        var responseBody = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            // Body code "200" means success; every other body code under HTTP 200
                            // goes to the else branch.
                            if (JObject.Parse(responseBody)["code"].ToString() == "200")
                            {
                                ResponseDTT responseDTT = JsonConvert.DeserializeObject<ResponseDTT>(responseBody);
                                serviceResponse.ResponseBody = responseDTT.data;
                                serviceResponse.Message = responseDTT.message;
                                serviceResponse.StatusCode = responseDTT.code;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // HTTP 200 whose body code is not "200" is still read as
                                // ResponseDTT. Its data, message and code are copied with Success
                                // false, so callers can read the server's code.
                                ResponseDTT responseDTT = JsonConvert.DeserializeObject<ResponseDTT>(responseBody);
                                serviceResponse.ResponseBody = responseDTT.data;
                                serviceResponse.Message = responseDTT.message;
                                serviceResponse.StatusCode = responseDTT.code;
                                serviceResponse.Success = false;
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                        {
                            // 400 replies carry ResponseDTTError, mapped as in the other methods.
                            ResponseDTTError responseDTT = JsonConvert.DeserializeObject<ResponseDTTError>(responseBody);
                            serviceResponse.ResponseBody = responseDTT.errors;
                            serviceResponse.Message = responseDTT.message;
                            serviceResponse.StatusCode = responseDTT.code;
                            serviceResponse.Success = false;
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServicesUniqueId["migration"] = string.Empty;
                            // Retries with the same request after the "migration" entry is
                            // blanked.
                            serviceResponse = await RetryUnauthorized(() => MigrationAutologin(request), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            // Any other status is built by PrepareHttpError.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }
            return serviceResponse;
        }

        /// <summary>
        /// POSTs the serialized request to ASSOCIATE_PATH. It has no 401 branch, so an Unauthorized
        /// reply goes to PrepareHttpError and the "migration" token entry is left as it was.
        /// </summary>
        public async Task<ServiceResponse> ReverseMergeAccount(ReverseMergeRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    Instance.GetType();
                    models.Environment.ModelEnvironmentUID modelEnvironment = services.Properties.ServicesConstants.SERVICE_URL_UID[services.Properties.ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    string token = await CallTokenUID(modelEnvironment);
                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClientUniqueId(token, modelEnvironment);
                        var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // Target URL is the ASSOCIATE_PATH entry of the environment found for this
                        // type.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(modelEnvironment, models.Environment.ObjetctModelEnvironmentUID.ASSOCIATE_PATH), content);
                        var responseBody = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            // As in MigrationAutologin, both body codes under HTTP 200 are
                            // deserialized; only "200" sets Success true.
                            if (JObject.Parse(responseBody)["code"].ToString() == "200")
                            {
                                ResponseDTT responseDTT = JsonConvert.DeserializeObject<ResponseDTT>(responseBody);
                                serviceResponse.ResponseBody = responseDTT.data;
                                serviceResponse.Message = responseDTT.message;
                                serviceResponse.StatusCode = responseDTT.code;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Non-"200" body code under HTTP 200: fields are copied with
                                // Success false.
                                ResponseDTT responseDTT = JsonConvert.DeserializeObject<ResponseDTT>(responseBody);
                                serviceResponse.ResponseBody = responseDTT.data;
                                serviceResponse.Message = responseDTT.message;
                                serviceResponse.StatusCode = responseDTT.code;
                                serviceResponse.Success = false;
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                        {
                            // 400 replies map their errors collection into ResponseBody.
                            ResponseDTTError responseDTT = JsonConvert.DeserializeObject<ResponseDTTError>(responseBody);
                            serviceResponse.ResponseBody = responseDTT.errors;
                            serviceResponse.Message = responseDTT.message;
                            serviceResponse.StatusCode = responseDTT.code;
                            serviceResponse.Success = false;
                        }
                        else
                        {
                            // Covers every other status, 401 and 409 included.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the token call, the POST or JSON parsing all end here and become
                // the returned response.
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }
            return serviceResponse;
        }
    }
}
