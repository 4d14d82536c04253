/*
 * Looks up a legacy account by posting the serialized request to the create path of the
 * environment mapped to this delegate's type, with nothing appended to the path. The steps are the
 * same as in the migration calls: network check, environment lookup, token from CallTokenUID,
 * client setup with PrepareClientUniqueId, then the POST and a mapping of the reply onto a
 * ServiceResponse. On a 401 it clears the same "migration" token entry that
 * MigrationAccountEvvanixIdServiceDelegate clears, then reruns the lookup through
 * RetryUnauthorized.
 */
using Data.models.Environment;
using Data.models.Request.User.Retrieve;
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
    /// <summary>
    /// Class <c>MigrationLegacyServiceDelegate</c> Class that is in charge of implementing methods of the Migration service.
    /// </summary>
    public sealed class MigrationLegacyServiceDelegate : ServiceBase<MigrationLegacyServiceDelegate>
    {
        /// <summary>
        /// Type constructor <c>MigrationLegacyServiceDelegate</c>
        /// </summary>
        private MigrationLegacyServiceDelegate()
        {
        }

        /// <summary>
        /// Queries legacy account database requests 
        /// </summary> 
        /// <param name="request">Object that contains the minimum information to perform the search</param>
        /// <returns>service response object</returns>
        public async Task<ServiceResponse> GetLegacyUser(GetLegacyUserRequest request)
        {
            // This object is returned unchanged when CallTokenUID yields a null or empty token,
            // because then no request branch runs.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                // Without a network, PrepareNoInternetResponse builds the result and no token is
                // requested.
                if (GetNetworkStatus())
                {
                    Type typeService = Instance.GetType();
                    // The environment comes from this type's entry in the service tables; this
                    // delegate's entry can differ from the EVVANIX ID migration delegate's.
                    ModelEnvironmentUID selectedEnv = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    // The token must be non-empty before the client is set up and the POST is
                    // sent.
                    string tkn = await CallTokenUID(selectedEnv);
                    if (!string.IsNullOrEmpty(tkn))
                    {
                        PrepareClientUniqueId(tkn, selectedEnv);
                        StringContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // The URL is the create path on its own, so the identifying data travels
                        // only in the JSON body.
                        var requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(selectedEnv, ObjetctModelEnvironmentUID.CREATE_PATH), httpContent);
                        var resultServiceRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        // An HTTP 200 is split further on the body's "code" field; other statuses
                        // go to the branches below.
                        if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            // The comparison is textual, so a numeric or string 200 both count as
                            // success. A missing "code" field or a non-JSON body throws, and the
                            // catch block handles it.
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
                                // Example: HTTP 200 with body code 404 copies that body's data,
                                // message and code but sets Success to false.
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
                            // A 400 reply is read as ResponseDTTError, and its errors list becomes
                            // ResponseBody.
                            ResponseDTTError responseBodyError = JsonConvert.DeserializeObject<ResponseDTTError>(resultServiceRetrieve);
                            serviceResponse.ResponseBody = responseBodyError.errors;
                            serviceResponse.Message = responseBodyError.message;
                            serviceResponse.StatusCode = responseBodyError.code;
                            serviceResponse.Success = false;
                            return serviceResponse;
                        }
                        else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // This is the same "migration" key the other migration delegate
                            // clears, so a 401 here also blanks the entry that delegate uses.
                            ServiceDataManager.tokensServicesUniqueId["migration"] = string.Empty;
                            // The rerun calls GetLegacyUser again with the same request, starting
                            // at the network check; RetryUnauthorized decides whether and how
                            // often it runs.
                            serviceResponse = await RetryUnauthorized(() => GetLegacyUser(request), serviceResponse, requestClientRetrieve);
                            return serviceResponse;
                        }
                        else
                        {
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
                // Any exception thrown inside the try block, including during the retry, is turned
                // into a response here.
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }
    }
}
