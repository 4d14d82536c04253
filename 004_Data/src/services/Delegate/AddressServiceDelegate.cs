/*
 * Looks up addresses by coordinates or by free text through one generic Find that posts the
 * request as JSON to the retrieve route of the address console service. A 200 reply is
 * deserialized into the response type the public method chooses. Find takes the environment from
 * ServicesConstants, gets a cached token through CallToken and rebuilds the client with
 * PrepareClient. On a 401 it clears the cached token and retries once through RetryUnauthorized.
 */
using Data.models.Environment;
using Data.models.Request.Address.Retrieve;
using Data.models.Response.Address;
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
    /// <summary>
    /// Búsqueda de direcciones por coordenadas o por texto libre.
    /// </summary>
    public sealed class AddressServiceDelegate : ServiceBase<AddressServiceDelegate>
    {
        /// <summary>
        /// Private; Instance creates the object through Activator with nonPublic true.
        /// </summary>
        private AddressServiceDelegate() { }

        /// <summary>
        /// Both searches post to the same RETRIEVE_PATH route and differ only in the type the reply
        /// is read into.
        /// </summary>
        public Task<ServiceResponse> FindDireccionByXY(FindDireccionByXYBody request) => Find<AddressRetriveResponse>(request);

        public Task<ServiceResponse> FindFreeString(FindFreeStringBody request) => Find<FindFreeStringResponse>(request);

        /// <summary>
        /// El servicio responde con JSON.Codigo 0 cuando la búsqueda fue correcta.
        /// </summary>
        private async Task<ServiceResponse> Find<TResponse>(object request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    // Two lookups: the delegate type gives index 17, and index 17 gives the
                    // Console environment for the address area.
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string token = await CallToken(modelEnvironment);
                    // With an empty token no request is made and the untouched response is
                    // returned with Success false and StatusCode 0, the same code as success, so
                    // callers must check Success.
                    if (!string.IsNullOrEmpty(token))
                    {
                        PrepareClient(token);
                        StringContent content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        var response = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), content);
                        var responseBody = await response.Content.ReadAsStringAsync();
                        // Only 200 counts as success; other 2xx codes fall through to
                        // PrepareHttpError.
                        if (response.StatusCode == HttpStatusCode.OK)
                        {
                            serviceResponse.Message = response.StatusCode.ToString();
                            // A JSON null body leaves ResponseBody null while Success is still
                            // true; malformed JSON throws and is caught below.
                            serviceResponse.ResponseBody = JsonConvert.DeserializeObject<TResponse>(responseBody);
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (response.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Clearing first makes CallToken inside the retry request a new token
                            // instead of reusing the rejected one.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            return await RetryUnauthorized(() => Find<TResponse>(request), serviceResponse, response);
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, response);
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
