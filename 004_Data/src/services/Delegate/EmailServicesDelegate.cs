/*
 * Sends a notification email request to the service's retrieve path with a token and reports the
 * result as a ServiceResponse. A 200 whose Body.CodigoResultado is 200 is deserialized into
 * NotificationEmailResponse, other codes go through PrepareErrorResponse, other statuses through
 * PrepareHttpError, and exceptions through PrepareReponseException. On 401 the token cached for
 * this type is emptied and the request is not repeated.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Data.models.Environment;
using Data.models.Request.Notification;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data.services.Delegate
{
    /// <summary>
    /// Clase delegate del servicios de SendMail API
    /// </summary>
    public class EmailServicesDelegate : ServiceBase<EmailServicesDelegate>
    {
        /// <summary>
        /// Public, unlike the sealed delegates with private constructors, so callers can also
        /// create instances with new.
        /// </summary>
        public EmailServicesDelegate()
        {
        }
        public async Task<ServiceResponse> SendNotificationEmail(NotificationEmailRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment servicePath = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var tokenResponse = await CallToken(servicePath);
                    // With no token nothing is sent, and the final return hands back the untouched
                    // response.
                    if (!string.IsNullOrEmpty(tokenResponse))
                    {
                        PrepareClient(tokenResponse);

                        string jsonObjRequest = JsonConvert.SerializeObject(request);
                        // Writes the full serialized request to standard output before it is sent.
                        System.Console.WriteLine("Objeto " + jsonObjRequest);

                        var content = new
                        StringContent(jsonObjRequest, System.Text.Encoding.UTF8, "application/json");

                        // Posts to RETRIEVE_PATH, the same path key the retrieve calls of the
                        // other delegates use.
                        HttpResponseMessage requestSendEmailRetrieve = await HttpClient.PostAsync(getURLServices(servicePath, ObjetctModelEnvironment.RETRIEVE_PATH), content);
                        string contentResponse = await requestSendEmailRetrieve.Content.ReadAsStringAsync();
                        if (requestSendEmailRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            JObject responseParse = JObject.Parse(contentResponse);
                            // The ?. gives null for a missing code, which fails the comparison and
                            // leads to an error response instead of an exception; a missing Body
                            // still throws and reaches the catch.
                            if (responseParse["Body"]["CodigoResultado"]?.ToString() == "200")
                            {
                                Data.models.Response.Notification.NotificationEmailResponse response = JsonConvert.DeserializeObject<Data.models.Response.Notification.NotificationEmailResponse>(contentResponse);
                                serviceResponse.Message = requestSendEmailRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, responseParse);
                            }
                        }
                        else if (requestSendEmailRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Only empties the cached token, so the caller gets the response as it
                            // was created.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            PrepareHttpError(ref serviceResponse, requestSendEmailRetrieve);
                        }
                    }
                }
                else
                {
                    PrepareNoInternetResponse(ref serviceResponse);
                }
            }
            catch (Exception e)
            {
                PrepareReponseException(ref serviceResponse, e);
            }
            return serviceResponse;
        }
    }
}
