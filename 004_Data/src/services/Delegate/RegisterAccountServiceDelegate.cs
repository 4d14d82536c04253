/*
 * Sends account requests to a remote user service: creation by POST, adding a personal id by
 * PATCH, and deletion by DELETE with a JSON body. Each public method takes the same path. It
 * checks the network, picks the environment by this class's runtime type, gets a token and
 * prepares the client. It then sends the request and maps the HTTP status and JSON body into a
 * ServiceResponse. Any exception raised inside that path, from a missing lookup key to unparsable
 * JSON, ends in the method's catch and becomes an error response. On 401 each method empties the
 * shared "registration" entry in ServiceDataManager.tokensServicesUniqueId and hands
 * RetryUnauthorized a lambda that calls the same method again.
 */
using Data.models.Environment;
using Data.models.Request.User.Create;
using Data.models.Request.User.Update;
using Data.models.Response.User.Create;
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
    public sealed class RegisterAccountServiceDelegate : ServiceBase<RegisterAccountServiceDelegate>
    {
        /// <summary>
        /// The private constructor means other classes cannot create this type with new.
        /// </summary>
        private RegisterAccountServiceDelegate() { }

        /// <summary>
        /// Posts the request as UTF-8 JSON to the environment's CREATE_PATH URL. The response
        /// counts as a success only when the HTTP status is 200 and the body's "code" field reads
        /// "200". A 409 or 400 copies the server's errors, message and code into a failed response.
        /// </summary>
        public async Task<ServiceResponse> CreateNewAccountUniqueId(NewAccountBodyUniqueId request)
        {
            // Returned as built when the token is null or empty, or when an HTTP 200 body carries
            // another code. In those cases this method sets none of its fields.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    var myInstanceType = this.GetType();
                    // Two lookups keyed by runtime type: TYPE_SERVICE_UID maps the type to a key,
                    // and SERVICE_URL_UID maps that key to the environment. If either indexer
                    // throws for a missing entry, the catch below turns it into an exception
                    // response.
                    ModelEnvironmentUID modelEnvironment = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[myInstanceType]];
                    var tokenUid = await CallTokenUID(modelEnvironment);
                    // An empty token skips the request entirely, and no error message or status is
                    // set.
                    if (!string.IsNullOrEmpty(tokenUid))
                    {

                        // Runs after the token is known and before any request is sent, because
                        // the client setup takes both the token and the environment.
                        PrepareClientUniqueId(tokenUid, modelEnvironment);
                        StringContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(modelEnvironment, ObjetctModelEnvironmentUID.CREATE_PATH), httpContent);
                        var contentRequest = await requestClientRetrieve.Content.ReadAsStringAsync();
                        // The HTTP status is checked first, and the body's own code is read only
                        // on 200.
                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            // The body is parsed twice: once loosely to read "code", then into
                            // ResponseDTT. A missing "code" property gives null and ToString
                            // throws, and a non-JSON body makes Parse throw; both land in the
                            // catch. A 200 whose code is, say, "201" leaves serviceResponse
                            // untouched.
                            if (JObject.Parse(contentRequest)["code"].ToString() == "200")
                            {
                                ResponseDTT responseBody = JsonConvert.DeserializeObject<ResponseDTT>(contentRequest);
                                serviceResponse.ResponseBody = responseBody.data;
                                serviceResponse.Message = responseBody.message;
                                serviceResponse.StatusCode = responseBody.code;
                                serviceResponse.Success = true;
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Conflict)
                        {
                            // 409 and 400 take identical steps, and StatusCode comes from the
                            // body's code rather than the HTTP status.
                            ResponseDTTError responseBody = JsonConvert.DeserializeObject<ResponseDTTError>(contentRequest);
                            serviceResponse.ResponseBody = responseBody.errors;
                            serviceResponse.Message = responseBody.message;
                            serviceResponse.StatusCode = responseBody.code;
                            serviceResponse.Success = false;
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                        {
                            ResponseDTTError responseBody = JsonConvert.DeserializeObject<ResponseDTTError>(contentRequest);
                            serviceResponse.ResponseBody = responseBody.errors;
                            serviceResponse.Message = responseBody.message;
                            serviceResponse.StatusCode = responseBody.code;
                            serviceResponse.Success = false;
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // The entry is emptied before the retry, so the call made by the
                            // lambda starts from a cleared entry. The lambda captures the same
                            // request object.
                            ServiceDataManager.tokensServicesUniqueId["registration"] = string.Empty;
                            serviceResponse = await RetryUnauthorized(() => CreateNewAccountUniqueId(request), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            // Any status not named above, such as 404 or 500, ends here.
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
                // Exceptions raised in the try block, including lookup, network and parse errors,
                // are turned into a response here instead of reaching the caller.
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Adds a personal id to the account identified by evvanixId, using the same network, token
        /// and response handling as account creation but with a PATCH.
        /// </summary>
        public async Task<ServiceResponse> AddPersonalId(AddPersonalIdRequest request, string evvanixId)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    var myInstanceType = this.GetType();
                    ModelEnvironmentUID modelEnvironment = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[myInstanceType]];
                    var tokenUid = await CallTokenUID(modelEnvironment);
                    if (!string.IsNullOrEmpty(tokenUid))
                    {
                        PrepareClientUniqueId(tokenUid, modelEnvironment);
                        StringContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        String url = getURLServicesUID(modelEnvironment, ObjetctModelEnvironmentUID.UPDATE_PATH);
                        // The id is appended with no separator, so a base URL ending in "/" plus
                        // id "42" gives that base followed by "42". The configured UPDATE_PATH
                        // must end exactly where the id begins.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PatchAsync(url + evvanixId, httpContent);
                        var contentResp = await requestClientRetrieve.Content.ReadAsStringAsync();
                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            if (JObject.Parse(contentResp)["code"].ToString() == "200")
                            {
                                ResponseDTT responseBody = JsonConvert.DeserializeObject<ResponseDTT>(contentResp);
                                serviceResponse.ResponseBody = responseBody.data;
                                serviceResponse.Message = responseBody.message;
                                serviceResponse.StatusCode = responseBody.code;
                                serviceResponse.Success = true;
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest
                            || requestClientRetrieve.StatusCode == HttpStatusCode.Forbidden
                            || requestClientRetrieve.StatusCode == HttpStatusCode.Conflict)
                        {
                            ResponseDTTError responseBody = JsonConvert.DeserializeObject<ResponseDTTError>(contentResp);
                            serviceResponse.ResponseBody = responseBody.errors;
                            // The returned code follows the body, not the HTTP status: a body code
                            // of 403 or 409 becomes 403, and any other code becomes 400. So an
                            // HTTP 409 whose body says 409 reports 403, and an HTTP 403 whose body
                            // says 400 reports 400.
                            if (responseBody.code == 403 || responseBody.code == 409)
                            {
                                serviceResponse.StatusCode = 403;
                            }
                            else
                            {
                                serviceResponse.StatusCode = 400;
                            }
                            serviceResponse.Message = responseBody.message;
                            serviceResponse.Success = false;
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // The same single clear-and-retry as in account creation. The
                            // request and id are sent again unchanged.
                            ServiceDataManager.tokensServicesUniqueId["registration"] = string.Empty;
                            serviceResponse = await RetryUnauthorized(() => AddPersonalId(request, evvanixId), serviceResponse, requestClientRetrieve);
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
        /// Deletes the account for evvanixId and sends the request object as a JSON body along with
        /// the DELETE.
        /// </summary>
        public async Task<ServiceResponse> DeleteAccount(DeleteAccountRequest request, string evvanixId)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    var myInstanceType = this.GetType();
                    ModelEnvironmentUID modelEnvironment = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[myInstanceType]];
                    var tokenUid = await CallTokenUID(modelEnvironment);
                    if (!string.IsNullOrEmpty(tokenUid))
                    {
                        PrepareClientUniqueId(tokenUid, modelEnvironment);
                        String url = getURLServicesUID(modelEnvironment, ObjetctModelEnvironmentUID.DELETE_PATH);
                        string json_request = JsonConvert.SerializeObject(request);
                        // HttpClient.DeleteAsync takes no content, so the DELETE is built by hand
                        // to carry a body and is sent through SendAsync. new Uri throws if url
                        // plus id is not an absolute URI, and the catch handles that.
                        HttpRequestMessage httpRequest = new HttpRequestMessage()
                        {
                            Method = HttpMethod.Delete,
                            RequestUri = new Uri(url + evvanixId),
                            Content = new StringContent(json_request, Encoding.UTF8, "application/json")
                        };

                        HttpResponseMessage requestClientRetrieve = await HttpClient.SendAsync(httpRequest);
                        var contentResp = await requestClientRetrieve.Content.ReadAsStringAsync();
                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            if (JObject.Parse(contentResp)["code"].ToString() == "200")
                            {
                                ResponseDTT responseBody = JsonConvert.DeserializeObject<ResponseDTT>(contentResp);
                                serviceResponse.ResponseBody = responseBody.data;
                                serviceResponse.Message = responseBody.message;
                                serviceResponse.StatusCode = responseBody.code;
                                serviceResponse.Success = true;
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                        {
                            ResponseDTTError responseBody = JsonConvert.DeserializeObject<ResponseDTTError>(contentResp);
                            serviceResponse.ResponseBody = responseBody.errors;
                            serviceResponse.Message = responseBody.message;
                            // Fixed at 400 whatever the body's code says, unlike account creation,
                            // which copies the body code.
                            serviceResponse.StatusCode = 400;
                            serviceResponse.Success = false;
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServicesUniqueId["registration"] = string.Empty;
                            serviceResponse = await RetryUnauthorized(() => DeleteAccount(request, evvanixId), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            // This method has no branch for 403 or 409, so those statuses go to
                            // the generic HTTP error handling.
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
    }
}
