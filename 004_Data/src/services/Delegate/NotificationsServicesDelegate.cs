/*
 * Sends notification requests to a remote service over HTTP and turns each reply into a
 * ServiceResponse. GetNotifications and UpdatedNotifications follow the same steps and differ only
 * in the request type and the path they post to. Each one checks the network, looks up this
 * delegate's service model by its runtime type, gets a token, prepares the base class's
 * HttpClient, posts the request as JSON and reads the reply. A 401 reply blanks this type's entry
 * in the token cache held by ServiceDataManager.
 */
using Data.services.Base;
using Data.services.Caching;
using System;
using Data.services.Result;
using Data.models.Response.Notification;
using Data.models.Request.Notification;
using Data.models.Environment;
using System.Threading.Tasks;
using Data.services.Properties;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;

namespace Data.services.Delegate
{
    public class NotificationsServicesDelegate : ServiceBase<NotificationsServicesDelegate>
    {
        #region Constructor
        public NotificationsServicesDelegate() { }
        #endregion

        #region Consult Notifications
        /// <summary>
        /// Retrieves notifications by posting to the model's RETRIEVE_PATH. Success sets StatusCode
        /// 0 with a NotificationResponse body. Network, token, HTTP, result-code and exception
        /// failures each either leave result as created or replace it with a failing response.
        /// </summary>
        public async Task<ServiceResponse> GetNotifications(NotificationsRequest request)
        {
            // ServiceResponse is assigned field by field below; a new one starts all-zero and
            // unsuccessful.
            ServiceResponse result = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    // Two lookups keyed by this instance's runtime type: TYPE_SERVICE gives the
                    // key into SERVICE_URL, and that entry is the model used both for the token
                    // and for the URL.
                    var model = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string token = await CallToken(model);
                    // A null or empty token skips the post, and the method returns result as
                    // created.
                    if (!string.IsNullOrEmpty(token))
                    {
                        // PrepareClient receives the token and runs before the post, which goes
                        // through the base class's HttpClient.
                        PrepareClient(token);

                        var requestEntity = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNotificationsRetrieve = await HttpClient.PostAsync(getURLServices(model, ObjetctModelEnvironment.RETRIEVE_PATH), requestEntity);
                        string content = await requestNotificationsRetrieve.Content.ReadAsStringAsync();

                        if (requestNotificationsRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            JObject deserializeJSON = JObject.Parse(content);

                            // An HTTP 200 is not enough: the JSON must also carry
                            // Body.CodigoResultado equal to the string "200". A reply without Body
                            // makes the second indexer run on null, and the exception lands in the
                            // catch.
                            if (deserializeJSON["Body"]["CodigoResultado"].ToString().Equals("200"))
                            {
                                // The whole raw body is deserialized, not just Body, and Message
                                // becomes "OK", the name of the status enum value.
                                NotificationResponse responseObj = JsonConvert.DeserializeObject<NotificationResponse>(content);
                                result.Message = requestNotificationsRetrieve.StatusCode.ToString();
                                result.ResponseBody = responseObj;
                                result.StatusCode = 0;
                                result.Success = true;
                            }
                            else
                            {
                                result = PrepareErrorResponse(result, deserializeJSON);
                            }
                        }
                        else
                        {
                            if (requestNotificationsRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                            {
                                // On 401 only this type's cached token is blanked. Unlike the
                                // payment calls there is no retry, so result is returned as
                                // created.
                                ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            }
                            else
                            {
                                result = PrepareHttpError(result, requestNotificationsRetrieve);
                            }
                        }
                    }
                }
                else
                {
                    result = PrepareNoInternetResponse(result);
                }
            }
            catch (Exception ex)
            {
                // Anything thrown in the try, such as JObject.Parse on a body that is not JSON,
                // becomes a response here instead of reaching the caller.
                result = PrepareReponseException(result, ex);
            }
            return result;
        }
        #endregion

        #region UPDATE Notifications
        /// <summary>
        /// Same flow as GetNotifications, but it posts a NotificationsUpdatedRequest to
        /// UPDATE_PATH, and a successful reply is still read as a NotificationResponse.
        /// </summary>
        public async Task<ServiceResponse> UpdatedNotifications(NotificationsUpdatedRequest request)
        {
            ServiceResponse result = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    var model = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string token = await CallToken(model);
                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);

                        var requestEntity = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNotificationsUpdate = await HttpClient.PostAsync(getURLServices(model, ObjetctModelEnvironment.UPDATE_PATH), requestEntity);
                        string content = await requestNotificationsUpdate.Content.ReadAsStringAsync();

                        if (requestNotificationsUpdate.StatusCode == HttpStatusCode.OK)
                        {
                            JObject deserializeJSON = JObject.Parse(content);

                            // Success again needs Body.CodigoResultado to be "200" on top of the
                            // HTTP 200.
                            if (deserializeJSON["Body"]["CodigoResultado"].ToString().Equals("200"))
                            {
                                NotificationResponse responseObj = JsonConvert.DeserializeObject<NotificationResponse>(content);
                                result.Message = requestNotificationsUpdate.StatusCode.ToString();
                                result.ResponseBody = responseObj;
                                result.StatusCode = 0;
                                result.Success = true;
                            }
                            else
                            {
                                result = PrepareErrorResponse(result, deserializeJSON);
                            }
                        }
                        else
                        {
                            if (requestNotificationsUpdate.StatusCode == HttpStatusCode.Unauthorized)
                            {
                                // A 401 clears this type's cached token and returns without
                                // retrying.
                                ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            }
                            else
                            {
                                result = PrepareHttpError(result, requestNotificationsUpdate);
                            }
                        }
                    }
                }
                else
                {
                    result = PrepareNoInternetResponse(result);
                }
            }
            catch (Exception ex)
            {
                result = PrepareReponseException(result, ex);
            }
            return result;
        }
        #endregion
    }
}
