/*
 * Sends three account-migration POST calls to the environment mapped to this delegate's type. Each
 * call posts a JSON body to a configured path with an account identifier appended. Every method
 * runs the same steps in order: check the network, pick the environment, get a token from
 * CallTokenUID, set up the base-class HttpClient with PrepareClientUniqueId, then post and copy
 * the reply into a ServiceResponse. An HTTP 200 is split further on the body's own "code" field,
 * and a 400 is read as an error body. In two of the three methods a 401 clears the "migration"
 * token entry and passes a rerun to RetryUnauthorized; other statuses go to PrepareHttpError, and
 * exceptions go to PrepareReponseException.
 */
using Data.models.Environment;
using Data.models.Request.User.Retrieve;
using Data.models.Response.User.Create;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using System.Net;
using Data.services.Result;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data.services.Delegate
{
    /// <summary>
    /// Class <c>MigrationAccountEvvanixIdServiceDelegate</c> Class that is in charge of implementing Migration methods of the EVVANIX ID service.
    /// </summary>
    public sealed class MigrationAccountEvvanixIdServiceDelegate : ServiceBase<MigrationAccountEvvanixIdServiceDelegate>
    {
        /// <summary>
        /// Type constructor <c>MigrationAccountEvvanixIdServiceDelegate</c>
        /// </summary>
        private MigrationAccountEvvanixIdServiceDelegate()
        {
        }

        /// <summary>
        /// Notify Migration Step requests 
        /// </summary> 
        /// <param name="request">Object that contains all the information to perform the methodical improvement</param>
        /// <param name="EvvanixId">identifier of the account appended to the endpoint</param>
        /// <returns>service response object</returns>
        public async Task<ServiceResponse> NotifyMigrationUser(NotifyUserMigrationRequest request, string EvvanixId)
        {
            // Starts empty and is either filled or replaced on each path. When the token comes
            // back null or empty, no inner branch runs and this object is returned just as it was
            // created.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                // With no network, no token is requested and nothing is sent;
                // PrepareNoInternetResponse builds the result instead.
                if (GetNetworkStatus())
                {
                    Type typeService = Instance.GetType();
                    // The environment takes two lookups: the runtime type of Instance picks a key
                    // in TYPE_SERVICE_UID, and that key picks the environment in SERVICE_URL_UID.
                    // A type missing from either table throws inside the try block, so the caller
                    // gets the exception response.
                    ModelEnvironmentUID selectedEnv = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    // The token is awaited before any client setup, so a null or empty token skips
                    // the request entirely.
                    string tkn = await CallTokenUID(selectedEnv);
                    if (!string.IsNullOrEmpty(tkn))
                    {
                        // The HttpClient is set up with the token and environment here, before the
                        // post, because the PostAsync call below adds no credentials of its own.
                        PrepareClientUniqueId(tkn, selectedEnv);
                        // The request object is serialized with Json.NET and sent as a UTF-8 body
                        // with content type application/json.
                        StringContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        string basePath = getURLServicesUID(selectedEnv, ObjetctModelEnvironmentUID.NOTIFY_PATH);
                        // EvvanixId is appended straight to the configured notify path with no
                        // separator. The configured path therefore decides how the identifier
                        // joins the URL.
                        var requestClientRetrieve = await HttpClient.PostAsync(basePath + EvvanixId, httpContent);
                        // The body is read for every status because both the 200 branch and the
                        // 400 branch parse it.
                        var resultServiceRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        // An HTTP 200 only means the call got through; whether the step succeeded
                        // is decided by the "code" field in the body.
                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            // The "code" value is compared as text, so both the JSON number 200
                            // and the string "200" match. If "code" is missing, the JObject
                            // indexer returns null and ToString throws; if the body is not JSON,
                            // Parse throws. Either way the catch block builds the result.
                            if ((JObject.Parse(resultServiceRetrieve)["code"]).ToString() == "200")
                            {
                                // The same text is parsed a second time as ResponseDTT so that its
                                // data, message and code can be copied onto the result.
                                ResponseDTT responseBody = JsonConvert.DeserializeObject<ResponseDTT>(resultServiceRetrieve);
                                serviceResponse.ResponseBody = responseBody.data;
                                serviceResponse.Message = responseBody.message;
                                serviceResponse.StatusCode = responseBody.code;
                                serviceResponse.Success = true;
                                return serviceResponse;
                            }
                            else
                            {
                                // Example: HTTP 200 with a body code of 409 ends up here. The
                                // data, message and code are still copied, but Success is false,
                                // so callers can tell the service turned down the step.
                                ResponseDTT responseBodyError = JsonConvert.DeserializeObject<ResponseDTT>(resultServiceRetrieve);
                                serviceResponse.ResponseBody = responseBodyError.data;
                                serviceResponse.Message = responseBodyError.message;
                                serviceResponse.StatusCode = responseBodyError.code;
                                serviceResponse.Success = false;
                                return serviceResponse;
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                        {
                            // A 400 body has a different shape, so it is read as ResponseDTTError,
                            // and its errors (not data) become ResponseBody.
                            ResponseDTTError responseBodyError = JsonConvert.DeserializeObject<ResponseDTTError>(resultServiceRetrieve);
                            serviceResponse.ResponseBody = responseBodyError.errors;
                            serviceResponse.Message = responseBodyError.message;
                            serviceResponse.StatusCode = responseBodyError.code;
                            serviceResponse.Success = false;
                            return serviceResponse;
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Empties the cached token under "migration" before the retry.
                            // MigrationLegacyServiceDelegate clears the same key, so a 401 in
                            // either delegate blanks this one entry.
                            ServiceDataManager.tokensServicesUniqueId["migration"] = string.Empty;
                            // RetryUnauthorized receives a delegate that reruns this whole method
                            // with the same request and EvvanixId, starting again at the network
                            // check, along with the current response and the 401 reply.
                            // RetryUnauthorized alone decides how many reruns happen.
                            serviceResponse = await RetryUnauthorized(() => NotifyMigrationUser(request, EvvanixId), serviceResponse, requestClientRetrieve);
                            return serviceResponse;
                        }
                        else
                        {
                            // Any other status, such as 404 or 500, is turned into the result by
                            // PrepareHttpError from the HTTP response.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                            return serviceResponse;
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
                // Exceptions from the table lookups, the token call, the post or the parsing all
                // land here, so callers always get a ServiceResponse back instead of an exception.
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            // Reached only after the no-network path, the exception path, or an empty token; every
            // HTTP branch returns earlier.
            return serviceResponse;
        }

        /// <summary>
        /// Assign matching record requests 
        /// </summary> 
        /// <param name="request">Object that contains all the information to perform association with existing accounts</param>
        /// <param name="EvvanixId">identifier of the account appended to the endpoint</param>
        /// <returns>service response object</returns>
        public async Task<ServiceResponse> MergeAccount(MergeRequest request, string EvvanixId)
        {
            // This method repeats NotifyMigrationUser step for step; only the target path and the
            // handling of 401 differ.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    Type typeService = Instance.GetType();
                    // The environment is looked up in the same way, so this call goes to the same
                    // environment as the other two methods in this class.
                    ModelEnvironmentUID selectedEnv = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    string tkn = await CallTokenUID(selectedEnv);
                    if (!string.IsNullOrEmpty(tkn))
                    {
                        PrepareClientUniqueId(tkn, selectedEnv);
                        StringContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // Same flow as the notify call, but against the associate path, with
                        // EvvanixId appended directly.
                        string basePath = getURLServicesUID(selectedEnv, ObjetctModelEnvironmentUID.ASSOCIATE_PATH);
                        var requestClientRetrieve = await HttpClient.PostAsync(basePath + EvvanixId, httpContent);
                        var resultServiceRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            // Example: a body of {"code":"200",...} gives Success true, while
                            // {"code":400,...} goes to the else branch even though HTTP reported
                            // 200.
                            if ((JObject.Parse(resultServiceRetrieve)["code"]).ToString() == "200")
                            {
                                ResponseDTT responseBody = JsonConvert.DeserializeObject<ResponseDTT>(resultServiceRetrieve);
                                serviceResponse.ResponseBody = responseBody.data;
                                serviceResponse.Message = responseBody.message;
                                serviceResponse.StatusCode = responseBody.code;
                                serviceResponse.Success = true;
                                return serviceResponse;
                            }
                            else
                            {
                                ResponseDTT responseBodyError = JsonConvert.DeserializeObject<ResponseDTT>(resultServiceRetrieve);
                                serviceResponse.ResponseBody = responseBodyError.data;
                                serviceResponse.Message = responseBodyError.message;
                                serviceResponse.StatusCode = responseBodyError.code;
                                serviceResponse.Success = false;
                                return serviceResponse;
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                        {
                            // On a 400, ResponseBody holds the errors member of the error body,
                            // not data.
                            ResponseDTTError responseBodyError = JsonConvert.DeserializeObject<ResponseDTTError>(resultServiceRetrieve);
                            serviceResponse.ResponseBody = responseBodyError.errors;
                            serviceResponse.Message = responseBodyError.message;
                            serviceResponse.StatusCode = responseBodyError.code;
                            serviceResponse.Success = false;
                            return serviceResponse;
                        }
                        else
                        {
                            // This method has no Unauthorized branch, so PrepareHttpError handles
                            // a 401 like any other status: the "migration" token entry is left as
                            // it is and no rerun happens.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                            return serviceResponse;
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
        /// Generation and association of credentials for legacy clients requests 
        /// </summary> 
        /// <param name="request">Object that contains all the information to perform account integration with EVVANIX ID</param>
        /// <param name="EvvanixId">identifier of the account appended to the endpoint</param>
        /// <returns>service response object</returns>
        public async Task<ServiceResponse> MergeAccountMigrationProcess(MergeMigrationRequest request, string EvvanixId)
        {
            // This call follows the same flow as NotifyMigrationUser, including the 401 retry, but
            // posts to the create path.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    Type typeService = Instance.GetType();
                    ModelEnvironmentUID selectedEnv = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    string tkn = await CallTokenUID(selectedEnv);
                    if (!string.IsNullOrEmpty(tkn))
                    {
                        PrepareClientUniqueId(tkn, selectedEnv);
                        StringContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // CREATE_PATH is resolved against this class's environment, with EvvanixId
                        // appended straight after it. MigrationLegacyServiceDelegate uses the same
                        // path constant against its own environment and appends nothing.
                        string basePath = getURLServicesUID(selectedEnv, ObjetctModelEnvironmentUID.CREATE_PATH);
                        var requestClientRetrieve = await HttpClient.PostAsync(basePath + EvvanixId, httpContent);
                        var resultServiceRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            // As in the other methods, a body code other than "200" still copies
                            // data, message and code but sets Success to false.
                            if ((JObject.Parse(resultServiceRetrieve)["code"]).ToString() == "200")
                            {
                                ResponseDTT responseBody = JsonConvert.DeserializeObject<ResponseDTT>(resultServiceRetrieve);
                                serviceResponse.ResponseBody = responseBody.data;
                                serviceResponse.Message = responseBody.message;
                                serviceResponse.StatusCode = responseBody.code;
                                serviceResponse.Success = true;
                                return serviceResponse;
                            }
                            else
                            {
                                ResponseDTT responseBodyError = JsonConvert.DeserializeObject<ResponseDTT>(resultServiceRetrieve);
                                serviceResponse.ResponseBody = responseBodyError.data;
                                serviceResponse.Message = responseBodyError.message;
                                serviceResponse.StatusCode = responseBodyError.code;
                                serviceResponse.Success = false;
                                return serviceResponse;
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                        {
                            ResponseDTTError responseBodyError = JsonConvert.DeserializeObject<ResponseDTTError>(resultServiceRetrieve);
                            serviceResponse.ResponseBody = responseBodyError.errors;
                            serviceResponse.Message = responseBodyError.message;
                            serviceResponse.StatusCode = responseBodyError.code;
                            serviceResponse.Success = false;
                            return serviceResponse;
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // A 401 here clears the "migration" entry and reruns this method with
                            // the same request and EvvanixId.
                            ServiceDataManager.tokensServicesUniqueId["migration"] = string.Empty;
                            serviceResponse = await RetryUnauthorized(() => MergeAccountMigrationProcess(request, EvvanixId), serviceResponse, requestClientRetrieve);
                            return serviceResponse;
                        }
                        else
                        {
                            // Statuses other than 200, 400 and 401 are handed to PrepareHttpError
                            // together with the HTTP response.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                            return serviceResponse;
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
