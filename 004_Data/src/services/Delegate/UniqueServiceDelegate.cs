/*
 * Retrieves a single-service record from the backend and returns its Body inside a
 * ServiceResponse. GetUniqueService finds its endpoint in the non-UID tables through the runtime
 * type of Instance, gets a token with CallToken, sets up the shared client and posts the request
 * as JSON to the retrieve path. A 401 blanks this type's stored token and runs the call again
 * through RetryUnauthorized. Other failures use the ref overloads of the base helpers, which
 * update serviceResponse in place.
 */
using Data.models.Environment;
using Data.models.Request.Supply.Retrieve;
using Data.models.Response;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Data.services.Delegate
{
    public sealed class UniqueServiceDelegate : ServiceBase<UniqueServiceDelegate>
    {
        /// <summary>
        /// The private constructor stops callers from using new; the object is used through the
        /// inherited Instance.
        /// </summary>
        private UniqueServiceDelegate() { }

        public async Task<ServiceResponse> GetUniqueService(UniqueServiceRequest request)
        {

            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment serviceURLEntity = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string tokenRequest = await CallToken(serviceURLEntity);
                    // Without a token the request is skipped, and the default response is
                    // returned.
                    if (!string.IsNullOrEmpty(tokenRequest))
                    {
                        PrepareClient(tokenRequest);

                        StringContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage response = await HttpClient.PostAsync(getURLServices(serviceURLEntity, ObjetctModelEnvironment.RETRIEVE_PATH), httpContent);

                        string responseContent = await response.Content.ReadAsStringAsync();
                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            var jObject = Newtonsoft.Json.Linq.JObject.Parse(responseContent);

                            UniqueServiceResponse responseDeserializeObject = JsonConvert.DeserializeObject<UniqueServiceResponse>(responseContent);
                            // Only the Body part is returned, not the outer envelope. A reply
                            // without Body throws when Mensagge is read, and the catch turns that
                            // into an error response.
                            serviceResponse.ResponseBody = responseDeserializeObject.Body;
                            serviceResponse.Message = responseDeserializeObject.Body.Mensagge;
                            // This casts the HTTP status, so inside this branch it is always 200.
                            serviceResponse.StatusCode = (int)response.StatusCode;
                            serviceResponse.Success = true;

                        }
                        else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // Blanks the stored token for this type, then gives RetryUnauthorized
                            // a delegate that repeats GetUniqueService with the same request.
                            serviceResponse = await RetryUnauthorized(() => GetUniqueService(request), serviceResponse, response);
                        }
                        else
                        {
                            // The ref overload writes into serviceResponse directly instead of
                            // returning a new value.
                            PrepareHttpError(ref serviceResponse, response);
                        }
                    }
                }
                else
                {

                    PrepareNoInternetResponse(ref serviceResponse);
                }
            }
            catch (Exception ex)
            {

                // Any exception, including a failed lookup or parse, is written into
                // serviceResponse in place.
                PrepareReponseException(ref serviceResponse, ex);
            }

            return serviceResponse;
        }
    }
}
