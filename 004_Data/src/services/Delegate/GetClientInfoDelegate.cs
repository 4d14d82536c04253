/*
 * Fetches client information from the backend and maps the reply into a ServiceResponse.
 * GetClientInfo finds its endpoint in the non-UID tables through the runtime type of Instance,
 * gets a token with CallToken, sets up the shared HttpClient and posts the request as JSON to the
 * retrieve path. On HTTP 200, CodigoResultado in Body chooses between a typed client-info result
 * and an error envelope. A 401 blanks the stored token for this type, other statuses go to
 * PrepareHttpError, and exceptions go to PrepareReponseException.
 */
using Data.models.Environment;
using Data.models.Request.User.Create;
using Data.models.Response;
using Data.models.Response.ClientInfo;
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
    public class GetClientInfoDelegate : ServiceBase<GetClientInfoDelegate>
    {
        /// <summary>
        /// The private constructor stops callers from using new; the object is used through the
        /// inherited Instance.
        /// </summary>
        private GetClientInfoDelegate() { }

        public async Task<ServiceResponse> GetClientInfo(GetClientInfo request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    var serviceURLEntity = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string tokenRequest = await CallToken(serviceURLEntity);
                    // When no token comes back, the request is not sent and the newly constructed
                    // response is returned as it is.
                    if (!string.IsNullOrEmpty(tokenRequest))
                    {
                        PrepareClient(tokenRequest);

                        StringContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        var requestClientRetrieve = await HttpClient.PostAsync(getURLServices(serviceURLEntity, ObjetctModelEnvironment.RETRIEVE_PATH), httpContent);

                        string responseContent = await requestClientRetrieve.Content.ReadAsStringAsync();
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            var jObject = Newtonsoft.Json.Linq.JObject.Parse(responseContent);

                            // The result code and description sit under Body. A missing property
                            // makes the indexer return null and ToString throw, which lands in the
                            // catch.
                            string ClientInfoResponseCode = jObject["Body"]["CodigoResultado"].ToString();
                            string ClientInfoResponseMessage = jObject["Body"]["DescripcionResultado"].ToString();

                            // Code "0" means found, and the whole body is deserialized into
                            // ResponseClientInfo. Message holds the HTTP status name, so a 200
                            // reply gives "OK". StatusCode is 0 rather than the HTTP code.
                            if (ClientInfoResponseCode == "0")
                            {
                                var responseDeserializeObject = JsonConvert.DeserializeObject<ResponseClientInfo>(responseContent);
                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = responseDeserializeObject;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (ClientInfoResponseCode == "2")
                            {
                                // Code "2" is deserialized into the general Response type so the
                                // caller can read the server's error details; Success is false
                                // while StatusCode stays 0.
                                var errorResponse = JsonConvert.DeserializeObject<Response>(responseContent);
                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = errorResponse;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = false;
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // The key is the delegate's runtime type, so only the stored token for
                            // this service is blanked.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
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
    }
}
