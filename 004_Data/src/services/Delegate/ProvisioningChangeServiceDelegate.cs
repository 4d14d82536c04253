/*
 * Sends a signed-in user's password change, username change and OTP verification to a remote
 * identity service, and turns each reply into a ServiceResponse. Each method follows the same
 * steps. It checks connectivity, resolves this type's environment from two lookup tables, fetches
 * a token with CallTokenUID and installs it with PrepareClientUniqueId, then POSTs the request as
 * UTF-8 JSON. The HTTP status picks the branch, and for an HTTP 200 the "code" field in the body
 * decides success. A 401 clears an entry in the shared ServiceDataManager token cache before the
 * method is re-entered through RetryUnauthorized, and exceptions thrown inside the try become a
 * response rather than escaping.
 */
using Data.models.Environment;
using Data.models.Request.User.Create;
using Data.models.Request.User.Update;
using Data.models.Response.User;
using Data.models.Response.User.Create;
using Data.models.Response.User.Update;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Data.services.Delegate
{
    public sealed class ProvisioningChangeServiceDelegate : ServiceBase<ProvisioningChangeServiceDelegate>
    {
        /// <summary>
        /// The constructor is private, so code outside this class cannot create an instance with
        /// new.
        /// </summary>
        private ProvisioningChangeServiceDelegate() { }

        /// <summary>
        /// Reports every outcome through the returned ServiceResponse, so callers read Success and
        /// StatusCode to tell the cases apart. The evvanixId becomes the last part of the request
        /// URL.
        /// </summary>
        public async Task<ServiceResponse> ChangePass(ChangePassRequest request, string evvanixId)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    // The runtime type maps to a service key, and that key maps to the environment
                    // that holds the base URLs and the production flag. If the type is missing
                    // from either table, the lookup throws here and the catch below handles it.
                    ModelEnvironmentUID modelEnvironment = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[this.GetType()]];
                    // The token is fetched and handed to PrepareClientUniqueId before the body is
                    // built, so the POST below goes out only after the client has been prepared
                    // with it.
                    string tokenUID = await CallTokenUID(modelEnvironment);
                    PrepareClientUniqueId(tokenUID, modelEnvironment);

                    var dataJson = JsonConvert.SerializeObject(request);
                    StringContent httpContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

                    String UrlService = getURLServicesUID(modelEnvironment, ObjetctModelEnvironmentUID.UPDATE_PASSWORD_PATH);

                    // The id is joined straight onto the path with no separator or escaping, so
                    // the configured path has to end exactly where the id belongs.
                    HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(UrlService + evvanixId, httpContent);
                    string contentResult = await requestClientRetrieve.Content.ReadAsStringAsync();
                    if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                    {
                        // JObject.Parse throws if the body is not a JSON object. A body without
                        // "code" gives null, and calling ToString on null throws. Both cases reach
                        // the catch and come back as an exception response.
                        JObject responseJObject = JObject.Parse(contentResult);
                        string code = responseJObject["code"].ToString();

                        // The code is compared as text, so a numeric 200 and the string "200" both
                        // match. Any other code under an HTTP 200 has no branch here, so this
                        // method sets none of the fields of serviceResponse.
                        if (code == "200")
                        {
                            ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                            serviceResponse.ResponseBody = response.data;
                            serviceResponse.Message = response.message;
                            serviceResponse.StatusCode = response.code;
                            serviceResponse.Success = true;
                        }
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                    {
                        // A 400 reply carries an errors payload instead of data, so it is read
                        // into ResponseDTTError. The status is fixed at 400 rather than taken from
                        // the body.
                        ResponseDTTError response = JsonConvert.DeserializeObject<ResponseDTTError>(contentResult);
                        serviceResponse.ResponseBody = response.errors;
                        serviceResponse.Message = response.message;
                        serviceResponse.StatusCode = 400;
                        serviceResponse.Success = false;
                    }
                    else if(requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // Clearing the cached "provisioning" token makes CallTokenUID fetch a
                        // fresh one on the retry. The retry is made once, so a service that keeps
                        // answering 401 gets an HTTP error back.
                        ServiceDataManager.tokensServicesUniqueId["provisioning"] = string.Empty;
                        // The lambda runs the whole method again, so the retry repeats the network
                        // check, the environment lookup, the token fetch and the serialization.
                        serviceResponse = await RetryUnauthorized(() => ChangePass(request, evvanixId), serviceResponse, requestClientRetrieve);
                    }
                    else
                    {
                        // Every other status, such as 403 or 500, is left to PrepareHttpError.
                        serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                    }

                }
                else
                {
                    // With no network, no token is fetched and no request is sent.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception te)
            {
                // Catching Exception covers lookup, transport, parsing and deserialization
                // failures alike, so all of them come back as a response instead of a throw.
                serviceResponse = PrepareReponseException(serviceResponse, te);
            }

            return serviceResponse;
        }
        /// <summary>
        /// Follows the same steps as ChangePass against the username path. It reports service-level
        /// failures with body codes instead of HTTP codes, so both a 400 and any unrecognised body
        /// code come back as 20002.
        /// </summary>
        public async Task<ServiceResponse> ChangeUsername(ChangeUsernameRequest request, string evvanixId)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironmentUID modelEnvironment = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[this.GetType()]];
                    string tokenUID = await CallTokenUID(modelEnvironment);
                    PrepareClientUniqueId(tokenUID, modelEnvironment);

                    var dataJson = JsonConvert.SerializeObject(request);
                    StringContent httpContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

                    String UrlService = getURLServicesUID(modelEnvironment, ObjetctModelEnvironmentUID.UPDATE_USERNAME_PATH);

                    HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(UrlService + evvanixId, httpContent);
                    string contentResult = await requestClientRetrieve.Content.ReadAsStringAsync();
                    if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                    {
                        JObject responseJObject = JObject.Parse(contentResult);
                        string code = responseJObject["code"].ToString();

                        // Example: an HTTP 200 whose body code is "20001" keeps 20001 with Success
                        // false. One whose code is "50000" falls to the last branch and is
                        // reported as 20002.
                        if (code == "200")
                        {
                            ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                            serviceResponse.ResponseBody = response.data;
                            serviceResponse.Message = response.message;
                            serviceResponse.StatusCode = response.code;
                            serviceResponse.Success = true;
                        }
                        else if(code == "20002" || code == "20001")
                        {
                            ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                            serviceResponse.ResponseBody = response.data;
                            serviceResponse.Message = response.message;
                            serviceResponse.StatusCode = response.code;
                            serviceResponse.Success = false;
                        }
                        else
                        {
                            ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                            serviceResponse.ResponseBody = response.data;
                            serviceResponse.Message = response.message;
                            serviceResponse.StatusCode = 20002;
                            serviceResponse.Success = false;
                        }
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                    {
                        ResponseDTTError response = JsonConvert.DeserializeObject<ResponseDTTError>(contentResult);
                        serviceResponse.ResponseBody = response.errors;
                        serviceResponse.Message = response.message;

                        // ChangePass reports 400 here, but this method reports 20002, so callers
                        // get the same code as for a rejected body.
                        serviceResponse.StatusCode = 20002;
                        serviceResponse.Success = false;
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // Token invalidation and retry work as they do in ChangePass, and the
                        // retry is made once.
                        ServiceDataManager.tokensServicesUniqueId["provisioning"] = string.Empty;
                        // The lambda re-enters this method with the same request and id, so the
                        // retry repeats every step from the network check onward.
                        serviceResponse = await RetryUnauthorized(() => ChangeUsername(request, evvanixId), serviceResponse, requestClientRetrieve);
                    }
                    else
                    {
                        serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception te)
            {
                serviceResponse = PrepareReponseException(serviceResponse, te);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Verifies an OTP for PE provisioning. It posts to the verify path with nothing appended,
        /// and it expects "20000" as its success code rather than "200".
        /// </summary>
        public async Task<ServiceResponse> VerifyOTP_PE_PROVISIONING(VerifyOTPBody request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironmentUID modelEnvironment = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[this.GetType()]];
                    string tokenUID = await CallTokenUID(modelEnvironment);
                    // If no token comes back, nothing is sent and the new ServiceResponse is
                    // returned as it was created. No error response is prepared for this case.
                    if (!String.IsNullOrEmpty(tokenUID))
                    {
                        PrepareClientUniqueId(tokenUID, modelEnvironment);

                        var dataJson = JsonConvert.SerializeObject(request);
                        StringContent httpContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(modelEnvironment, ObjetctModelEnvironmentUID.VERIFY_PATH), httpContent);
                        string contentResult = await requestClientRetrieve.Content.ReadAsStringAsync();
                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            JObject responseJObject = JObject.Parse(contentResult);
                            string code = responseJObject["code"].ToString();
                            // Only "20000" counts as success here. A body code of "200" would fall
                            // to the last branch and be reported as 20002.
                            if (code == "20000")
                            {
                                ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                                serviceResponse.ResponseBody = response.data;
                                serviceResponse.Message = response.message;
                                serviceResponse.StatusCode = response.code;
                                serviceResponse.Success = true;
                            }
                            else if (code == "20002" || code == "20001")
                            {
                                ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                                serviceResponse.ResponseBody = response.data;
                                serviceResponse.Message = response.message;
                                serviceResponse.StatusCode = response.code;
                                serviceResponse.Success = false;
                            }
                            else
                            {
                                ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                                serviceResponse.ResponseBody = response.data;
                                serviceResponse.Message = response.message;
                                serviceResponse.StatusCode = 20002;
                                serviceResponse.Success = false;
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                        {
                            ResponseDTTError response = JsonConvert.DeserializeObject<ResponseDTTError>(contentResult);
                            serviceResponse.ResponseBody = response.errors;
                            serviceResponse.Message = response.message;
                            // A bad request is folded into 20002, the same code used for a
                            // rejected or unrecognised body, and the errors payload is kept as the
                            // body.
                            serviceResponse.StatusCode = 20002;
                            serviceResponse.Success = false;
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // This clears the "registration" token, not "provisioning". If this
                            // type's environment uses another key, the retry reuses the same token
                            // and its 401 comes back as an HTTP error.
                            ServiceDataManager.tokensServicesUniqueId["registration"] = string.Empty;
                            serviceResponse = await RetryUnauthorized(() => VerifyOTP_PE_PROVISIONING(request), serviceResponse, requestClientRetrieve);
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
            catch (Exception te)
            {
                serviceResponse = PrepareReponseException(serviceResponse, te);
            }

            return serviceResponse;
        }
    }
}
