/*
 * Reads and updates a user's consents through a remote service. One GET fetches consents for a
 * group, channel and language, another GET fetches one user's consents under those filters, and a
 * PATCH changes them. Each method follows the same path as the account delegate: network check,
 * environment chosen by this class's runtime type, token, client setup, request, then status and
 * body mapped into a ServiceResponse. Only HTTP 200 with a body code of "200" succeeds. A 401
 * empties the shared "registration" token entry and goes through RetryUnauthorized, every other
 * status goes to PrepareHttpError, and exceptions in the try become error responses.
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
    public sealed class RegisterConsentServiceDelegate : ServiceBase<RegisterConsentServiceDelegate>
    {
        private RegisterConsentServiceDelegate() { }

        #region GET

        /// <summary>
        /// Gets the consents matching the filter values in request, without naming a user.
        /// </summary>
        public async Task<ServiceResponse> RetrieveConsents(RetrieveConsentsRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {                   
                    // The runtime type keys the lookup, so this delegate gets its environment from
                    // the same maps the account delegate reads, under its own entry.
                    ModelEnvironmentUID modelEnvironment = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[this.GetType()]];
                    var tokenUid = await CallTokenUID(modelEnvironment);
                    // With no token, no request is sent and the response keeps its defaults.
                    if (!string.IsNullOrEmpty(tokenUid))
                    {
                        PrepareClientUniqueId(tokenUid, modelEnvironment);
                        String url = getURLServicesUID(modelEnvironment, ObjetctModelEnvironmentUID.RETRIEVE_PATH);
                        // The three values are concatenated into the query in this order. Group
                        // "A", channel "B" and language "en" give url +
                        // "?group=A&channel=B&language=en", and a null value becomes an empty
                        // string, as in "?group=&channel=B&language=en".
                        HttpResponseMessage requestNewRequest = await HttpClient.GetAsync(url +"?group=" + request.Group +"&channel=" + request.Channel +"&language=" + request.Language);
                        var contentRequest = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            // A 200 with any other body code leaves the response at its defaults.
                            // A missing code or a non-JSON body throws into the catch.
                            if (JObject.Parse(contentRequest)["code"].ToString() == "200")
                            {
                                ResponseDTT responseBody = JsonConvert.DeserializeObject<ResponseDTT>(contentRequest);
                                serviceResponse.ResponseBody = responseBody.data;
                                serviceResponse.Message = responseBody.message;
                                serviceResponse.StatusCode = responseBody.code;
                                serviceResponse.Success = true;
                            }
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Clearing the shared key forces a new token here and for the account
                            // delegate. The retry is made once.
                            ServiceDataManager.tokensServicesUniqueId["registration"] = string.Empty;
                            serviceResponse = await RetryUnauthorized(() => RetrieveConsents(request), serviceResponse, requestNewRequest);
                        }
                        else
                        {
                            // There is no 400 or 409 branch here, so those statuses go through the
                            // generic HTTP error path.
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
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
                // Exceptions from the try block become a response here instead of reaching the
                // caller.
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Uses the same filters as RetrieveConsents but on the RETRIEVE_ENELID_PATH URL for one
        /// user's consents.
        /// </summary>
        public async Task<ServiceResponse> RetrieveUserConsents(RetrieveConsentsRequest request, string evvanixId)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironmentUID modelEnvironment = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[this.GetType()]];
                    var tokenUid = await CallTokenUID(modelEnvironment);
                    if (!string.IsNullOrEmpty(tokenUid))
                    {
                        PrepareClientUniqueId(tokenUid, modelEnvironment);
                        String url = getURLServicesUID(modelEnvironment, ObjetctModelEnvironmentUID.RETRIEVE_ENELID_PATH);

                        // The id goes directly after the base URL and before the query, so id "42"
                        // gives url + "42?group=...&channel=...&language=...".
                        HttpResponseMessage requestNewRequest = await HttpClient.GetAsync(url + evvanixId + "?group="+ request.Group + "&channel="+ request.Channel +"&language="+ request.Language);
                        var contentRequest = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            if (JObject.Parse(contentRequest)["code"].ToString() == "200")
                            {
                                ResponseDTT responseBody = JsonConvert.DeserializeObject<ResponseDTT>(contentRequest);
                                serviceResponse.ResponseBody = responseBody.data;
                                serviceResponse.Message = responseBody.message;
                                serviceResponse.StatusCode = responseBody.code;
                                serviceResponse.Success = true;
                            }
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // The same single clear-and-retry on 401.
                            ServiceDataManager.tokensServicesUniqueId["registration"] = string.Empty;
                            serviceResponse = await RetryUnauthorized(() => RetrieveUserConsents(request, evvanixId), serviceResponse, requestNewRequest);
                        }
                        else
                        {
                            // Statuses other than 200 and 401 all take this path.
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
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
        #endregion

        #region UPDATE

        /// <summary>
        /// Sends the changed consents as a PATCH to UPDATE_PATH plus the id. The path constant is
        /// the one AddPersonalId uses, but here it is resolved against the environment picked for
        /// this class.
        /// </summary>
        public async Task<ServiceResponse> UpdateUserConsents(UpdateUserConsents request, string evvanixId)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironmentUID modelEnvironment = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[this.GetType()]];
                    var tokenUid = await CallTokenUID(modelEnvironment);
                    if (!string.IsNullOrEmpty(tokenUid))
                    {
                        PrepareClientUniqueId(tokenUid, modelEnvironment);
                        StringContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        String url = getURLServicesUID(modelEnvironment, ObjetctModelEnvironmentUID.UPDATE_PATH);
                        // The id is appended with no separator, the same way as in the account
                        // delegate's PATCH.
                        HttpResponseMessage requestNewRequest = await HttpClient.PatchAsync(url + evvanixId, httpContent);
                        var contentResp = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            // Success again needs both HTTP 200 and a body code of "200"; any
                            // other body code leaves the defaults in place.
                            if (JObject.Parse(contentResp)["code"].ToString() == "200")
                            {
                                ResponseDTT responseBody = JsonConvert.DeserializeObject<ResponseDTT>(contentResp);
                                serviceResponse.ResponseBody = responseBody.data;
                                serviceResponse.Message = responseBody.message;
                                serviceResponse.StatusCode = responseBody.code;
                                serviceResponse.Success = true;
                            }
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // The same single clear-and-retry on 401. The request object is
                            // reserialised on each attempt.
                            ServiceDataManager.tokensServicesUniqueId["registration"] = string.Empty;
                            serviceResponse = await RetryUnauthorized(() => UpdateUserConsents(request,evvanixId), serviceResponse, requestNewRequest);
                        }
                        else
                        {
                            // Any status other than 200 or 401, including 400 and 409, is handled
                            // as a generic HTTP error.
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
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
                // Serialisation, network and parse failures all end here and come back as a
                // response, so callers check the response rather than catching.
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }

            return serviceResponse;
        }
        #endregion

    }
}
