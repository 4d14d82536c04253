/*
 * Calls two remote emergency endpoints and turns each outcome into a ServiceResponse instead of
 * throwing. Both methods check network status, POST the request serialized as JSON and parse the
 * reply into a JObject. A reply counts as success only when Body.CodigoResultado matches a fixed
 * code, and is then deserialized into a typed response body. GetDeadlineLackLight authenticates
 * with a token from CallToken on the shared HttpClient, while GetEmergencies builds its own
 * HttpClient configured by PrepareEmergencies. A 401 clears the cached token for the service type
 * and reruns the same method through RetryUnauthorized; other statuses and exceptions go to the
 * base class helpers.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Data.models.Request.Emergency.Retrieve;
using Data.models.Response.Emergency.Retrieve;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data.services.Delegate
{
    /// <summary>
    /// Instance of EmergencyServiceDelegate
    /// </summary>
    public sealed class EmergencyServiceDelegate : ServiceBase<EmergencyServiceDelegate>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        private EmergencyServiceDelegate() { }

        /// <summary>
        /// Retrieves Deadline Lack of Light
        /// </summary>
        /// <param name="request">Deadline Lack Light Request</param>
        /// <returns>Service Response</returns>
        public async Task<ServiceResponse> GetDeadlineLackLight(DeadlineLackLightRequest request)
        {
            // The same instance is passed to every Prepare helper and, when no token is obtained,
            // returned untouched from the end of the method.
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    // env is looked up through this class's type and, in this method, is used only
                    // by CallToken.
                    var env = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[typeof(EmergencyServiceDelegate)]];
                    var url = ServicesConstants.BACKEND_URL;
                    // The path is joined by plain string concatenation, so a trailing slash on
                    // BACKEND_URL would give a doubled separator.
                    url += "/emergencies/PowerOn/retrieve";

                    var token = await CallToken(env);

                    // A null or empty token skips the request entirely; control falls past this if
                    // to the final return with the initial ServiceResponse.
                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);

                        StringContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await HttpClient.PostAsync(url, httpContent);

                        // The body is read before the status check so the 200 branch can parse it.
                        string responseString = await requestNewRequest.Content.ReadAsStringAsync();

                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            JObject JSONResult = JObject.Parse(responseString);

                            // The match is an exact string comparison: "02" succeeds, while "2" or
                            // "002" goes to PrepareErrorResponse. A reply without a Body object
                            // makes the indexer yield null, and the chained indexer then throws;
                            // the catch block turns that into an exception response.
                            if (JSONResult["Body"]["CodigoResultado"].ToString() == "02")
                            {
                                DeadlineLackLightResponse deadlineResponse = JsonConvert.DeserializeObject<DeadlineLackLightResponse>(responseString);

                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = deadlineResponse;
                                // StatusCode 0 with Success true marks an accepted result, and
                                // Message carries the HTTP status name, which is "OK" here.
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;

                                return serviceResponse;
                            }

                            return PrepareErrorResponse(serviceResponse, JSONResult);
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Clears the cached token for this service type so the recursive
                            // call's CallToken requests a fresh one. A 401 on the repeated call is
                            // returned as an HTTP error.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            return await RetryUnauthorized(() => GetDeadlineLackLight(request), serviceResponse, requestNewRequest);
                        }

                        return PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                {
                    return PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                // Failures in the network call, JSON parsing or deserialization all end here and
                // are reported through the response rather than rethrown.
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Retrieve Emergencies from AMI
        /// </summary>
        /// <param name="request">Emergencies Request</param>
        /// <returns>Service Response</returns>
        public async Task<ServiceResponse> GetEmergencies(EmergenciesRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    StringContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                    var env = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[typeof(EmergencyServiceDelegate)]];


                    // A new HttpClient is created per call, separate from the shared HttpClient
                    // that PrepareClient configures, so whatever PrepareEmergencies sets on it
                    // stays with this request.
                    HttpClient httpClientAMI = new HttpClient();

                    string baseAddress = ServicesConstants.BACKEND_URL;
                    httpClientAMI.BaseAddress = new Uri(baseAddress);

                    // The credentials passed to PrepareEmergencies follow the environment's PRD
                    // flag.
                    if (env.PRD)
                    {
                        PrepareEmergencies("EMERGENCIES_PRD_CREDENTIALS_PLACEHOLDER", httpClientAMI);
                    }
                    else
                    {
                        PrepareEmergencies("EMERGENCIES_DEV_CREDENTIALS_PLACEHOLDER", httpClientAMI);
                    }


                    // The path begins with a slash, so it resolves against the root of
                    // BaseAddress. Any path part of BACKEND_URL is dropped, unlike the
                    // concatenated URL in GetDeadlineLackLight.
                    HttpResponseMessage requestNewRequest = await httpClientAMI.PostAsync("/api/SFDC/Emergencias/Get", httpContent);

                    string responseString = await requestNewRequest.Content.ReadAsStringAsync();

                    if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                    {
                        JObject JSONResult = JObject.Parse(responseString);

                        // Here the success code is "0", not "02" as in GetDeadlineLackLight; the
                        // same exact match and missing-Body behaviour apply.
                        if (JSONResult["Body"]["CodigoResultado"].ToString() == "0")
                        {
                            EmergenciesResponse emergencies = JsonConvert.DeserializeObject<EmergenciesResponse>(responseString);

                            serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                            serviceResponse.ResponseBody = emergencies;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;

                            return serviceResponse;
                        }

                        return PrepareErrorResponse(serviceResponse, JSONResult);
                    }
                    else if (requestNewRequest.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // This method never calls CallToken, so the retry goes through
                        // PrepareEmergencies again on a fresh HttpClient.
                        ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        return await RetryUnauthorized(() => GetEmergencies(request), serviceResponse, requestNewRequest);
                    }

                    return PrepareHttpError(serviceResponse, requestNewRequest);
                }
                else
                {
                    return PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                // Exceptions, including a parse failure on a 200 reply whose body is not JSON,
                // become an error response here.
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
        }
    }
}
