/*
 * Queries account and profile information with GET requests that carry their parameters in the
 * query string. The two search methods pick one of three query shapes, depending on which of
 * username and personalId is empty. When selectedEnv.PRD is false, they pass each value through a
 * helper: EncryptAndEncode with country and key, or EncryptAndEncodeForBrazilRegions with region.
 * When PRD is true they send the values directly. Both search methods set up the client with
 * PrepareClientExtraHeader and the country, and on a 401 they clear the "profile" token entry and
 * rerun through RetryUnauthorized. GetCheckUsername sends all three values URL-encoded to the
 * check-account path and has no 401 branch.
 */
using Data.models.Environment;
using Data.models.Response.User.Create;
using Data.services.Base;
using Data.models.Request.User.Create;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Data.services.Delegate
{
    /// <summary>
    /// Class <c>ProfileServiceDelegate</c> Class that is in charge of implementing methods of the profiles service.
    /// </summary>
    public sealed class ProfileServiceDelegate : ServiceBase<ProfileServiceDelegate>
    {
        /// <summary>
        /// Type constructor <c>ProfileServiceDelegate</c>
        /// </summary>
        private ProfileServiceDelegate()
        {
        }

        /// <summary>
        /// Search for information on existing accounts in the Evvanix ID ecosystem requests 
        /// </summary> 
        /// <param name="request">Object that contains the minimum information to perform the information.</param>
        /// <param name="country">specific residence country of the endpoints</param>
        /// <returns>service response object</returns>
        public async Task<ServiceResponse> SearchAccountInfo(GetUserAccountsRequest request, string country, string key = "")
        {
            // Returned as first built when the token is null or empty, or when none of the
            // branches below replaces it.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                // Without a network, no token is fetched and PrepareNoInternetResponse supplies
                // the result.
                if (GetNetworkStatus())
                {
                    Type typeService = Instance.GetType();
                    // The runtime type of Instance selects the environment through
                    // TYPE_SERVICE_UID and then SERVICE_URL_UID. A missing entry throws and is
                    // caught below.
                    ModelEnvironmentUID selectedEnv = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    string tkn = await CallTokenUID(selectedEnv);
                    if (!string.IsNullOrEmpty(tkn))
                    {
                        // Unlike the migration calls, the client is set up with
                        // PrepareClientExtraHeader, which receives the token along with the name
                        // "country" and the caller's country value.
                        PrepareClientExtraHeader(tkn, "country", country, selectedEnv);
                        // All three query shapes below are built on this retrieve path.
                        string basePath = getURLServicesUID(selectedEnv, ObjetctModelEnvironmentUID.RETRIEVE_PATH);
                        HttpResponseMessage requestNewRequest;
                        // The query shape depends on which fields are empty. Example: username ""
                        // with personalId "12345" sends only personalId and personalIdCountry;
                        // username "ana" with personalId "" sends only username; both filled sends
                        // all three. When both are empty, this first test wins and an empty
                        // personalId pair is sent. The tests compare with "", so a null value does
                        // not count as empty.
                        if (request.username == "")
                        {
                            // When PRD is true the values go out as given: username is URL-encoded
                            // with WebUtility.UrlEncode, while personalId and personalIdCountry
                            // are concatenated without encoding.
                            if (selectedEnv.PRD){
                                requestNewRequest = await HttpClient.GetAsync(basePath + "?personalId=" + request.personalId
                                    + "&personalIdCountry=" + request.personalIdCountry);
                            }else{
                                // When PRD is false, each value goes through EncryptAndEncode on
                                // its own, using the same country, key and environment, and the
                                // helper's output is placed in the query exactly as returned.
                                requestNewRequest = await HttpClient.GetAsync(basePath + "?personalId=" + EncryptAndEncode(request.personalId, country, key, selectedEnv)
                                    + "&personalIdCountry=" + EncryptAndEncode(request.personalIdCountry, country, key, selectedEnv));
                            }                                       
                        }
                        else if (request.personalId == "")
                        {
                            if (selectedEnv.PRD){
                                // Only username is sent, URL-encoded, because personalId is empty.
                                requestNewRequest = await HttpClient.GetAsync(basePath + "?username=" + WebUtility.UrlEncode(request.username));
                            }else{
                                // The username alone is transformed by EncryptAndEncode before it
                                // goes into the query.
                                requestNewRequest = await HttpClient.GetAsync(basePath + "?username=" + EncryptAndEncode(request.username, country, key, selectedEnv));
                            }                                    
                        }
                        else
                        {
                            if (selectedEnv.PRD){
                                // All three values are sent; only username is URL-encoded in this
                                // PRD branch.
                                requestNewRequest = await HttpClient.GetAsync(basePath + "?username=" + WebUtility.UrlEncode(request.username)
                                    + "&personalId=" + request.personalId + "&personalIdCountry=" + request.personalIdCountry);
                            }else{
                                // Each of the three values is transformed separately, so the query
                                // carries three independent helper outputs.
                                requestNewRequest = await HttpClient.GetAsync(basePath + "?username=" + EncryptAndEncode(request.username, country, key, selectedEnv)
                                    + "&personalId=" + EncryptAndEncode(request.personalId, country, key, selectedEnv) + "&personalIdCountry=" + EncryptAndEncode(request.personalIdCountry, country, key, selectedEnv));
                            }  
                        }
                        // The body is read before the status check because both the 200 branch and
                        // the 400 branch parse it.
                        var resultServiceRetrieve = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            // The body's "code" is compared as text. A missing field or a body
                            // that is not JSON throws, and the catch block handles it.
                            if ((JObject.Parse(resultServiceRetrieve)["code"]).ToString() == "200")
                            {
                                // Only this case sets Success to true; the body's data, message
                                // and code are copied onto the result.
                                ResponseDTT responseBody = JsonConvert.DeserializeObject<ResponseDTT>(resultServiceRetrieve);
                                serviceResponse.ResponseBody = responseBody.data;
                                serviceResponse.Message = responseBody.message;
                                serviceResponse.StatusCode = responseBody.code;
                                serviceResponse.Success = true;
                                return serviceResponse;
                            }
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.BadRequest)
                        {
                            // A 400 body is read as ResponseDTTError, and its errors become
                            // ResponseBody.
                            ResponseDTTError responseBodyError = JsonConvert.DeserializeObject<ResponseDTTError>(resultServiceRetrieve);
                            serviceResponse.ResponseBody = responseBodyError.errors;
                            serviceResponse.Message = responseBodyError.message;
                            serviceResponse.StatusCode = responseBodyError.code;
                            serviceResponse.Success = false;
                            return serviceResponse;
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // This clears the "profile" key, not "migration", so only profile
                            // calls are affected.
                            ServiceDataManager.tokensServicesUniqueId["profile"] = string.Empty;
                            // The rerun repeats the whole search with the same request, country
                            // and key, starting at the network check.
                            serviceResponse = await RetryUnauthorized(() => SearchAccountInfo(request, country, key), serviceResponse, requestNewRequest);
                            return serviceResponse;
                        }
                        else
                        {
                            // Other statuses are turned into the result by PrepareHttpError.
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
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
                // Exceptions from the lookups, the helpers, the request or the parsing all become
                // a response here.
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            // Also reached when an HTTP 200 carries a body code other than "200", because that
            // case has no branch of its own here.
            return serviceResponse;
        }        

        /// <summary>
        /// Search for information on existing accounts in the Evvanix ID ecosystem requests 
        /// </summary> 
        /// <param name="request">Object that contains the minimum information to perform the information.</param>
        /// <param name="country">specific residence country of the endpoints</param>
        /// <returns>service response object  for brazil regions</returns>
        public async Task<ServiceResponse> SearchAccountInfoForBrazilRegions(GetUserAccountsRequest request, string country, string region)
        {
            // Same flow as SearchAccountInfo, except that when PRD is false the values go through
            // EncryptAndEncodeForBrazilRegions with region and the environment instead of country
            // and key. Country is used only in the client setup.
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
                        // The country given by the caller is still passed to
                        // PrepareClientExtraHeader, even though the value transformation below
                        // uses region.
                        PrepareClientExtraHeader(tkn, "country", country, selectedEnv);
                        string basePath = getURLServicesUID(selectedEnv, ObjetctModelEnvironmentUID.RETRIEVE_PATH);
                        HttpResponseMessage requestNewRequest;
                        // The three query shapes are chosen exactly as in SearchAccountInfo:
                        // username empty, then personalId empty, then both present.
                        if (request.username == "")
                        {
                            if (selectedEnv.PRD){
                                requestNewRequest = await HttpClient.GetAsync(basePath + "?personalId=" + request.personalId
                                    + "&personalIdCountry=" + request.personalIdCountry);
                            }else{
                                // Each value is transformed separately with the region and
                                // environment, and the helper output goes into the query
                                // unchanged.
                                requestNewRequest = await HttpClient.GetAsync(basePath + "?personalId=" + EncryptAndEncodeForBrazilRegions(request.personalId, region, selectedEnv)
                                    + "&personalIdCountry=" + EncryptAndEncodeForBrazilRegions(request.personalIdCountry, region, selectedEnv));
                            }                                       
                        }
                        else if (request.personalId == "")
                        {
                            if (selectedEnv.PRD){
                                requestNewRequest = await HttpClient.GetAsync(basePath + "?username=" + WebUtility.UrlEncode(request.username));
                            }else{
                                requestNewRequest = await HttpClient.GetAsync(basePath + "?username=" + EncryptAndEncodeForBrazilRegions(request.username, region, selectedEnv));
                            }                                    
                        }
                        else
                        {
                            if (selectedEnv.PRD){
                                // In this PRD branch, username is URL-encoded while personalId and
                                // personalIdCountry are appended as given.
                                requestNewRequest = await HttpClient.GetAsync(basePath + "?username=" + WebUtility.UrlEncode(request.username)
                                    + "&personalId=" + request.personalId + "&personalIdCountry=" + request.personalIdCountry);
                            }else{
                                requestNewRequest = await HttpClient.GetAsync(basePath + "?username=" + EncryptAndEncodeForBrazilRegions(request.username, region, selectedEnv)
                                    + "&personalId=" + EncryptAndEncodeForBrazilRegions(request.personalId, region, selectedEnv) + "&personalIdCountry=" + EncryptAndEncodeForBrazilRegions(request.personalIdCountry, region, selectedEnv));
                            }  
                        }
                        var resultServiceRetrieve = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            // As in SearchAccountInfo, only a body code matching "200" fills the
                            // result here. Any other code leaves the response as first built and
                            // falls through to the final return.
                            if ((JObject.Parse(resultServiceRetrieve)["code"]).ToString() == "200")
                            {
                                ResponseDTT responseBody = JsonConvert.DeserializeObject<ResponseDTT>(resultServiceRetrieve);
                                serviceResponse.ResponseBody = responseBody.data;
                                serviceResponse.Message = responseBody.message;
                                serviceResponse.StatusCode = responseBody.code;
                                serviceResponse.Success = true;
                                return serviceResponse;
                            }
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.BadRequest)
                        {
                            ResponseDTTError responseBodyError = JsonConvert.DeserializeObject<ResponseDTTError>(resultServiceRetrieve);
                            serviceResponse.ResponseBody = responseBodyError.errors;
                            serviceResponse.Message = responseBodyError.message;
                            serviceResponse.StatusCode = responseBodyError.code;
                            serviceResponse.Success = false;
                            return serviceResponse;
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // The "profile" token entry is shared with SearchAccountInfo and
                            // GetCheckUsername's service type key, so clearing it here blanks it
                            // for them as well.
                            ServiceDataManager.tokensServicesUniqueId["profile"] = string.Empty;
                            // The rerun keeps the same country and region.
                            serviceResponse = await RetryUnauthorized(() => SearchAccountInfoForBrazilRegions(request, country, region), serviceResponse, requestNewRequest);
                            return serviceResponse;
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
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
                // Any exception inside the try block, including one from the retry, is converted
                // here.
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }       

        /// <summary>
        /// Search for information existing profiles in the Evvanix ID ecosystem requests 
        /// </summary> 
        /// <param name="personalId">search parameter</param>
        /// <param name="personalIdCountry">search parameter</param>
        /// <param name="username">search parameter</param>
        /// <returns>service response object</returns>
        public async Task<ServiceResponse> GetCheckUsername(string personalId, string personalIdCountry, string username)
        {
            // This method is filled in through ref overloads on its failure paths, rather than
            // being reassigned from a return value as in the other methods.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    Type typeService = Instance.GetType();
                    ModelEnvironmentUID selectedEnv = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    // A null or empty token leaves this response as first built.
                    string tkn = await CallTokenUID(selectedEnv);
                    if (!string.IsNullOrEmpty(tkn))
                    {
                        // This call uses PrepareClientUniqueId, so no country value reaches the
                        // client setup here.
                        PrepareClientUniqueId(tkn, selectedEnv);
                        // All three values are URL-encoded and appended to the check-account path,
                        // with no encryption in any environment.
                        var requestNewRequest = await HttpClient.GetAsync(getURLServicesUID(selectedEnv, ObjetctModelEnvironmentUID.CHECK_ACCOUNT_PATH)
                            + "?personalId=" + WebUtility.UrlEncode(personalId) + "&personalIdCountry=" + WebUtility.UrlEncode(personalIdCountry) + "&username=" + WebUtility.UrlEncode(username));
                        // The body is read for both the 200 branch and the 400 branch.
                        var resultServiceRetrieve = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            // Only a body code of "200" fills the result; any other code with HTTP
                            // 200 falls through to the final return.
                            if ((JObject.Parse(resultServiceRetrieve)["code"]).ToString() == "200")
                            {
                                ResponseDTT responseBody = JsonConvert.DeserializeObject<ResponseDTT>(resultServiceRetrieve);
                                serviceResponse.ResponseBody = responseBody.data;
                                serviceResponse.Message = responseBody.message;
                                serviceResponse.StatusCode = responseBody.code;
                                serviceResponse.Success = true;
                                return serviceResponse;
                            }
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.BadRequest)
                        {
                            // A 400 body's errors become ResponseBody, with Success set to false.
                            ResponseDTTError responseBodyError = JsonConvert.DeserializeObject<ResponseDTTError>(resultServiceRetrieve);
                            serviceResponse.ResponseBody = responseBodyError.errors;
                            serviceResponse.Message = responseBodyError.message;
                            serviceResponse.StatusCode = responseBodyError.code;
                            serviceResponse.Success = false;
                            return serviceResponse;
                        }
                        else
                        {
                            // There is no Unauthorized branch here, so a 401 goes to
                            // PrepareHttpError; the "profile" entry is not cleared and no rerun
                            // happens.
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                            return serviceResponse;
                        }
                    }
                }
                else
                {
                    // The ref overload updates serviceResponse in place instead of returning a new
                    // value.
                    PrepareNoInternetResponse(ref serviceResponse);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are recorded through the ref overload of PrepareReponseException.
                PrepareReponseException(ref serviceResponse, ex);
            }
            // Reached on the no-network path, the exception path, an empty token, or an HTTP 200
            // whose body code is not "200".
            return serviceResponse;
        }
    }
}
