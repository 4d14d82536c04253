/*
 * Wraps five self-reading HTTP endpoints behind one lazily created instance, and every public
 * method runs the same sequence. Each checks network status, resolves the environment for this
 * delegate's type, obtains a token through CallTokenSelfReading, and installs it on the shared
 * HttpClient with PrepareClient. It then posts the request as UTF-8 JSON to a path taken from
 * ObjetctModelEnvironmentSelfReading. A 200 reply is deserialized into the endpoint's own response
 * type, a 401 blanks the token kept for this type in ServiceDataManager.tokensServices, and other
 * codes, lost connectivity and exceptions become a ServiceResponse built by base-class helpers.
 */
using System;
using System.Threading.Tasks;
using Data.models.Environment;
using Data.models.Request.SelfReading;
using Data.models.Response.SelfReading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Data.services.Base;
using System.Net;
using Data.services.Properties;
using System.Net.Http;
using Data.services.Caching;
using System.Text;
using Data.models.Request.SelfReading.ProcessAlImage;
using Data.models.Request.SelfReading.UploadImage;
using Data.models.Response.SelfReading.ProcessAlImage;
using Data.models.Response.SelfReading.UploadImage;
using Data.models.Request.SelfReading.GetUriTaskImage;
using Data.models.Response.SelfReading.GetUriTaskImage;
using Data.models.Request.SelfReading.PostAlTask;
using Data.models.Response.SelfReading.PostAlTask;

namespace Data.services.Delegate
{
    /// <summary>
    /// Inherits the HTTP client, network check, token call and response-building helpers from
    /// ServiceBase, typed on itself; the methods here only choose the path and the response type.
    /// </summary>
    public class SelfReadingServiceDelegate : ServiceBase<SelfReadingServiceDelegate>
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the getter first runs.
        /// </summary>
        private static SelfReadingServiceDelegate instance = null;

        public static SelfReadingServiceDelegate Instance
        {
            get
            {
                // The instance is created on the first read of Instance and reused afterwards, so
                // every call below shares the same object and its HttpClient.
                if (instance == null)
                {
                    instance = new SelfReadingServiceDelegate();
                }
                return instance;
            }
        }

        #region SERVICES

        /// <summary>
        /// Posts a GetALTasksRequest to GET1_PATH and returns a ServiceResponse whose ResponseBody
        /// is a GetALTasksResponse only when Success is true.
        /// </summary>
        public async Task<services.Result.ServiceResponse> GetALTasks(GetALTasksRequest request)
        {
            services.Result.ServiceResponse serviceResponse = new services.Result.ServiceResponse();

            try
            {
                // When GetNetworkStatus reports no connection, no token is requested and no HTTP
                // call is made.
                if (GetNetworkStatus())
                {
                    // Two lookups chain together: Instance.GetType() (SelfReadingServiceDelegate)
                    // selects an entry in TYPE_SERVICE, and that entry selects the environment in
                    // SERVICE_URL_SELFREADING; a failing lookup throws into the catch below.
                    ModelEnvironmentSelfReading modelEnvironment = ServicesConstants.SERVICE_URL_SELFREADING[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The same environment object feeds both the token call and the URL builder,
                    // so both go to the same environment.
                    string token = await CallTokenSelfReading(modelEnvironment);

                    // With a null or empty token the request is skipped and the freshly
                    // constructed ServiceResponse is returned with its default values.
                    if (!string.IsNullOrEmpty(token))
                    {
                        // Must run before PostAsync because the token is set on the shared
                        // HttpClient that the post uses.
                        PrepareClient(token);

                        var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // getURLServicesSelfReading joins the environment with the path constant
                        // for this endpoint.
                        HttpResponseMessage requestCall = await HttpClient.PostAsync(getURLServicesSelfReading(modelEnvironment, ObjetctModelEnvironmentSelfReading.GET1_PATH), content);

                        // The body is read before the status is checked, so it is available to the
                        // deserializer on the 200 branch.
                        string responseBody = await requestCall.Content.ReadAsStringAsync();

                        if (requestCall.StatusCode == HttpStatusCode.OK)
                        {
                            // JObject.Parse throws on a body that is not a JSON object, which
                            // sends control to the catch instead of the success branch.
                            JObject jsonObj = JObject.Parse(responseBody);
                            GetALTasksResponse getALTasksResponse = JsonConvert.DeserializeObject<GetALTasksResponse>(responseBody);
                            // Message holds the HTTP status as text, for example "OK", while
                            // StatusCode carries 0 to mark success.
                            serviceResponse.Message = requestCall.StatusCode.ToString();
                            serviceResponse.ResponseBody = getALTasksResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (requestCall.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Only the cached token is cleared on 401; the response fields are not
                            // filled, so Success keeps its default.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            // Every status other than 200 and 401 is handed to the base helper,
                            // which receives the full HttpResponseMessage.
                            serviceResponse = PrepareHttpError(serviceResponse, requestCall);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                // Network, serialization, parsing and lookup failures are all reported through the
                // returned object rather than thrown.
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Same sequence as GetALTasks, posting a GetUriTaskImageRequest to GET2_PATH and returning
        /// a GetUriTaskImageResponse on 200.
        /// </summary>
        public async Task<services.Result.ServiceResponse> GetUriTaskImage(GetUriTaskImageRequest request)
        {
            services.Result.ServiceResponse serviceResponse = new services.Result.ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironmentSelfReading modelEnvironment = ServicesConstants.SERVICE_URL_SELFREADING[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    string token = await CallTokenSelfReading(modelEnvironment);

                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);

                        var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // Only the path constant distinguishes this call from the others in the
                        // region.
                        HttpResponseMessage requestCall = await HttpClient.PostAsync(getURLServicesSelfReading(modelEnvironment, ObjetctModelEnvironmentSelfReading.GET2_PATH), content);

                        string responseBody = await requestCall.Content.ReadAsStringAsync();

                        if (requestCall.StatusCode == HttpStatusCode.OK)
                        {
                            JObject jsonObj = JObject.Parse(responseBody);
                            GetUriTaskImageResponse getUriTaskImageResponse = JsonConvert.DeserializeObject<GetUriTaskImageResponse>(responseBody);
                            serviceResponse.Message = requestCall.StatusCode.ToString();
                            serviceResponse.ResponseBody = getUriTaskImageResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (requestCall.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Clears the same token entry as the other methods, since all of them
                            // key on Instance.GetType().
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestCall);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Same sequence, posting an UploadImageRequest to PUT1_PATH; the body goes out through
        /// PostAsync like every other call here.
        /// </summary>
        public async Task<services.Result.ServiceResponse> UploadImage(UploadImageRequest request)
        {
            services.Result.ServiceResponse serviceResponse = new services.Result.ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironmentSelfReading modelEnvironment = ServicesConstants.SERVICE_URL_SELFREADING[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    string token = await CallTokenSelfReading(modelEnvironment);

                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);

                        var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestCall = await HttpClient.PostAsync(getURLServicesSelfReading(modelEnvironment, ObjetctModelEnvironmentSelfReading.PUT1_PATH), content);

                        string responseBody = await requestCall.Content.ReadAsStringAsync();

                        if (requestCall.StatusCode == HttpStatusCode.OK)
                        {
                            JObject jsonObj = JObject.Parse(responseBody);
                            // The success payload type is UploadimageResponse, spelled with a
                            // lower-case i.
                            UploadimageResponse uploadimageResponse = JsonConvert.DeserializeObject<UploadimageResponse>(responseBody);
                            serviceResponse.Message = requestCall.StatusCode.ToString();
                            serviceResponse.ResponseBody = uploadimageResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (requestCall.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestCall);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Same sequence, posting a ProcessAlImageRequest to PUT2_PATH and returning a
        /// ProcessAlImageResponse on 200.
        /// </summary>
        public async Task<services.Result.ServiceResponse> ProcessAlImage(ProcessAlImageRequest request)
        {
            services.Result.ServiceResponse serviceResponse = new services.Result.ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironmentSelfReading modelEnvironment = ServicesConstants.SERVICE_URL_SELFREADING[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    string token = await CallTokenSelfReading(modelEnvironment);

                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);

                        var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestCall = await HttpClient.PostAsync(getURLServicesSelfReading(modelEnvironment, ObjetctModelEnvironmentSelfReading.PUT2_PATH), content);

                        string responseBody = await requestCall.Content.ReadAsStringAsync();

                        if (requestCall.StatusCode == HttpStatusCode.OK)
                        {
                            JObject jsonObj = JObject.Parse(responseBody);
                            ProcessAlImageResponse processAlImageResponse = JsonConvert.DeserializeObject<ProcessAlImageResponse>(responseBody);
                            serviceResponse.Message = requestCall.StatusCode.ToString();
                            serviceResponse.ResponseBody = processAlImageResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (requestCall.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // A 401 here also affects later calls to the other four methods,
                            // because they read the same token entry.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestCall);
                        }
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Same sequence, posting a PostAlTaskRequest to POST_PATH and returning a
        /// PostAlTaskResponse on 200.
        /// </summary>
        public async Task<services.Result.ServiceResponse> PostALTask(PostAlTaskRequest request)
        {
            services.Result.ServiceResponse serviceResponse = new services.Result.ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironmentSelfReading modelEnvironment = ServicesConstants.SERVICE_URL_SELFREADING[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    string token = await CallTokenSelfReading(modelEnvironment);

                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);

                        var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestCall = await HttpClient.PostAsync(getURLServicesSelfReading(modelEnvironment,ObjetctModelEnvironmentSelfReading.POST_PATH ), content);

                        string responseBody = await requestCall.Content.ReadAsStringAsync();

                        if (requestCall.StatusCode == HttpStatusCode.OK)
                        {
                            JObject jsonObj = JObject.Parse(responseBody);
                            PostAlTaskResponse postAlTaskResponse = JsonConvert.DeserializeObject<PostAlTaskResponse>(responseBody);
                            serviceResponse.Message = requestCall.StatusCode.ToString();
                            serviceResponse.ResponseBody = postAlTaskResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (requestCall.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestCall);
                        }
                    }
                }
                else
                {
                    // The no-connection response is built by the same base helper used in the
                    // other four methods.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
        }
        #endregion
    }
}
