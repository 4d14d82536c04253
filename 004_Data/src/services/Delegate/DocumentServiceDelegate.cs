/*
 * Requests online billing data from the document service and reports the result as a
 * ServiceResponse. It follows the same sequence as the other delegates: network check, endpoint
 * lookup by this type, CallToken, PrepareClient, then a JSON POST to the retrieve path. A 200
 * whose Body.CodigoResultado is 0 is deserialized into the Faro billing model; other codes,
 * statuses and exceptions go through the base class error helpers. On 401 the cached token is
 * emptied and the call is repeated through RetryUnauthorized.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Data.models.Environment;
using Data.models.Response.Document.Oh.Retrieve;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data.services.Delegate
{
    /// <summary>
    /// Clase que maneja las funciones propias de los servicios de caso este es el  MS-Document
    /// </summary>
    public sealed class DocumentServiceDelegate : ServiceBase<DocumentServiceDelegate>
    {
        /// <summary>
        /// Private constructor, so code outside this class cannot create instances with new.
        /// </summary>
        private DocumentServiceDelegate()
        {
        }

        /// <summary>
        /// The request must serialize to a JSON object with a Header, since that Header is parsed
        /// after a 200 reply.
        /// </summary>
        public async Task<ServiceResponse> BillingOnline(object request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment servicePath = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var tokenResponse = await CallToken(servicePath);
                    // With a null or empty token nothing is sent and the untouched response is
                    // returned.
                    if (!string.IsNullOrEmpty(tokenResponse))
                    {
                        PrepareClient(tokenResponse);
                        var jsonObjRequest = JsonConvert.SerializeObject(request);
                        var content = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");

                        HttpResponseMessage requestBillingRetrieve = await HttpClient.PostAsync(getURLServices(servicePath, ObjetctModelEnvironment.RETRIEVE_PATH), content);
                        string contentResponse = await requestBillingRetrieve.Content.ReadAsStringAsync();
                        if (requestBillingRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            // A request without a Header throws here, and the catch reports an
                            // exception even though the service answered 200.
                            var requestParse = JObject.Parse(jsonObjRequest);
                            var systemOrigin = Convert.ToString(requestParse["Header"]["SistemaOrigen"]);
                            JObject responseParse = JObject.Parse(contentResponse);
                            string resultCode = responseParse["Body"]["CodigoResultado"].ToString();
                            // Only 0 counts as success; any other code, 100 included, goes to
                            // PrepareErrorResponse.
                            if (resultCode == "0")
                            {
                                BillingOnlineResponseCOL_Faro response = JsonConvert.DeserializeObject<BillingOnlineResponseCOL_Faro>(contentResponse);
                                serviceResponse.Message = requestBillingRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, responseParse);
                            }
                        }
                        else if (requestBillingRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Clears the cached token and calls again with a new one, once; a
                            // repeated 401 comes back as an HTTP error.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The lambda calls BillingOnline again with the same request, so the
                            // retry follows this whole path once more.
                            serviceResponse = await RetryUnauthorized(() => BillingOnline(request), serviceResponse, requestBillingRetrieve);
                        }
                        else
                        {
                            // Other statuses are handled by PrepareHttpError without using the
                            // body.
                            PrepareHttpError(ref serviceResponse, requestBillingRetrieve);
                        }

                    }
                    else return serviceResponse;
                }
                else
                {
                    PrepareNoInternetResponse(ref serviceResponse);
                }
            }
            catch (Exception e)
            {
                // Parsing and network failures end here and come back as a ServiceResponse.
                PrepareReponseException(ref serviceResponse, e);
            }

            return serviceResponse;
        }
    }
}
