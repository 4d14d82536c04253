/*
 * Sends a user status change to the backend and turns the reply into a ServiceResponse.
 * ChangeStatus checks connectivity, finds this service's endpoint through the runtime type of
 * Instance, gets a token with CallTokenUID, sets up the shared HttpClient with PrepareClient and
 * posts the request to the update path. The HTTP status picks the branch first, then the code and
 * message inside Body decide the outcome. A 401 blanks a stored token and runs the whole call
 * again through RetryUnauthorized, and any exception becomes an error response through
 * PrepareReponseException.
 */
using Data.models.Environment;
using Data.models.Request.User.Update;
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
    public sealed class ChangeStatusServiceDelegate : ServiceBase<ChangeStatusServiceDelegate>
    {
        /// <summary>
        /// The private constructor stops callers from using new; the code works through the
        /// inherited Instance, whose runtime type keys the endpoint lookup below.
        /// </summary>
        private ChangeStatusServiceDelegate() { }

        public async Task<ServiceResponse> ChangeStatus(ChangeStatusRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {


                if (GetNetworkStatus())
                {
                    // Two-step lookup: the type maps to a service key, and the key maps to its
                    // environment entry. A type that is not registered throws
                    // KeyNotFoundException, which the catch turns into an error response.
                    ModelEnvironmentUID serviceURLEntity = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    string tokenRequest = await CallTokenUID(serviceURLEntity);
                    PrepareClient(tokenRequest);
                    // The whole request is serialized with Json.NET and sent with the text/plain
                    // content type, encoded as UTF-8.
                    StringContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "text/plain");
                    string url = getURLServicesUID(serviceURLEntity, ObjetctModelEnvironmentUID.UPDATE_PATH);
                    var requestClientRetrieve = await HttpClient.PostAsync(url, httpContent);

                    string responseContent = await requestClientRetrieve.Content.ReadAsStringAsync();
                    if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        // The body is parsed only on HTTP 200. If Body or one of its properties is
                        // missing, the indexer chain yields null and ToString throws, so control
                        // ends in the catch.
                        var jObject = Newtonsoft.Json.Linq.JObject.Parse(responseContent);

                        string ChangeStatusResponseCode = jObject["Body"]["code"].ToString();
                        string ChangeStatusResponseMessage = jObject["Body"]["message"].ToString();
                        // The server's own code and message decide the result. For example, code
                        // "200" with message "Update OK" gives Success true and StatusCode 200. OK
                        // is tested before KO, so a message containing both counts as success.
                        if (ChangeStatusResponseCode == "200" && ChangeStatusResponseMessage.Contains("OK"))
                        {
                            serviceResponse.ResponseBody = null;
                            serviceResponse.Message = ChangeStatusResponseMessage;
                            serviceResponse.StatusCode = 200;
                            serviceResponse.Success = true;
                        }
                        else if (ChangeStatusResponseCode == "200" && ChangeStatusResponseMessage.Contains("KO"))
                        {
                            // Code "200" with KO means the server answered but refused the change,
                            // so StatusCode stays 200 while Success is false.
                            serviceResponse.ResponseBody = null;
                            serviceResponse.Message = ChangeStatusResponseMessage;
                            serviceResponse.StatusCode = 200;
                            serviceResponse.Success = false;
                        }
                        else
                        {
                            serviceResponse.ResponseBody = null;
                            serviceResponse.Message = ChangeStatusResponseMessage;
                            // Any other code, for example "500", is reported with the custom
                            // status 20002 and the server's message.
                            serviceResponse.StatusCode = 20002;
                            serviceResponse.Success = false;
                        }
                    }
                    else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    {
                        serviceResponse.ResponseBody = null;
                        serviceResponse.Message = "";
                        // HTTP 400 also maps to 20002, but with an empty message, because the body
                        // text is not parsed on this path.
                        serviceResponse.StatusCode = 20002;
                        serviceResponse.Success = false;
                    }
                    else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        // Blanks the token stored under the "changeStatus" key, then gives
                        // RetryUnauthorized a delegate that repeats ChangeStatus with the same
                        // request.
                        ServiceDataManager.tokensServicesUniqueId["changeStatus"] = string.Empty;
                        serviceResponse = await RetryUnauthorized(() => ChangeStatus(request), serviceResponse, requestClientRetrieve);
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
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }
    }
}
