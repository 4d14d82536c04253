/*
 * Sends reset requests for a forgotten password or username to a remote identity service, and
 * builds links to country and region web pages for password recovery. The two async methods follow
 * the same steps as the change delegate. They check connectivity, look up the environment by
 * runtime type, fetch and install a token, POST the request as UTF-8 JSON, then branch on the HTTP
 * status and the body's "code". Failures are reported as body codes, with 20002 for a bad request
 * or an unrecognised code, and a 401 clears the "provisioning" cache entry before the retry. The
 * URL builders read only the environment's PRD flag to choose between production and test pages,
 * and they make no network call.
 */
using Data.models.Environment;
using Data.models.Request.User.Create;
using Data.models.Request.User.Update;
using Data.models.Response.User;
using Data.models.Response.User.Create;
using Data.models.Response.User.Update;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Data.services.Delegate
{
    public sealed class ProvisioningResetServiceDelegate : ServiceBase<ProvisioningResetServiceDelegate>
    {
        /// <summary>
        /// The constructor is private, so code outside this class cannot create an instance with
        /// new.
        /// </summary>
        private ProvisioningResetServiceDelegate() { }

        /// <summary>
        /// Posts to the same UPDATE_PASSWORD_PATH as the change-password call, but nothing is
        /// appended to the URL, so all input travels in the JSON body.
        /// </summary>
        public async Task<ServiceResponse> ResetPassword(ResetPasswordRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    // The runtime type maps to a service key and then to the environment. A type
                    // missing from either table throws here, and the catch at the end turns that
                    // into a response.
                    ModelEnvironmentUID modelEnvironment = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[this.GetType()]];
                    string tokenUID = await CallTokenUID(modelEnvironment);
                    // The token is handed to PrepareClientUniqueId before the body is built, so
                    // the POST goes out only after the client has been prepared with it.
                    PrepareClientUniqueId(tokenUID, modelEnvironment);

                    var dataJson = JsonConvert.SerializeObject(request);
                    StringContent httpContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

                    HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(modelEnvironment, ObjetctModelEnvironmentUID.UPDATE_PASSWORD_PATH), httpContent);
                    string contentResult = await requestClientRetrieve.Content.ReadAsStringAsync();
                    if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                    {
                        JObject responseJObject = JObject.Parse(contentResult);
                        // A body that is not a JSON object, or that has no "code" field, throws
                        // here and ends in the catch as an exception response.
                        string code = responseJObject["code"].ToString();

                        // The code is compared as text, so both a numeric 200 and the string "200"
                        // match.
                        if (code == "200")
                        {
                            ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                            serviceResponse.ResponseBody = response.data;
                            serviceResponse.Message = response.message;
                            serviceResponse.StatusCode = response.code;
                            serviceResponse.Success = true;
                        }
                        else if(code == "20002" || code == "20001")
                        {
                            ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                            serviceResponse.ResponseBody = response.data;
                            serviceResponse.Message = response.message;
                            serviceResponse.StatusCode = response.code;
                            serviceResponse.Success = false;
                        }
                        else
                        {
                            ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                            serviceResponse.ResponseBody = response.data;
                            serviceResponse.Message = response.message;
                            // Example: a body code of "50000" lands here and is reported as 20002
                            // with the service's message kept, so callers see one code for every
                            // unrecognised failure.
                            serviceResponse.StatusCode = 20002;
                            serviceResponse.Success = false;
                        }
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                    {
                        ResponseDTTError response = JsonConvert.DeserializeObject<ResponseDTTError>(contentResult);
                        serviceResponse.ResponseBody = response.errors;
                        serviceResponse.Message = response.message;
                        // The errors payload is kept as the body, but the status becomes 20002
                        // instead of 400, matching the body-code failures above.
                        serviceResponse.StatusCode = 20002;
                        serviceResponse.Success = false;
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // Clearing the "provisioning" token forces a new token on the recursive
                        // retry, which is made once.
                        ServiceDataManager.tokensServicesUniqueId["provisioning"] = string.Empty;
                        // The lambda runs the whole method again, so the retry repeats the network
                        // check, the lookup, the token fetch and the serialization.
                        serviceResponse = await RetryUnauthorized(() => ResetPassword(request), serviceResponse, requestClientRetrieve);
                    }
                    else
                    {
                        // Every other status, such as 403 or 500, is left to PrepareHttpError.
                        serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception te)
            {
                // Catching Exception covers lookup, transport, parsing and deserialization
                // failures, so they come back as a response rather than a throw.
                serviceResponse = PrepareReponseException(serviceResponse, te);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Works like ResetPassword against the username path, with the same code mapping. "200"
        /// means success, 20001 and 20002 are passed through, and anything else becomes 20002.
        /// </summary>
        public async Task<ServiceResponse> ResetUsername(ResetUsernameRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironmentUID modelEnvironment = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[this.GetType()]];
                    string tokenUID = await CallTokenUID(modelEnvironment);
                    PrepareClientUniqueId(tokenUID, modelEnvironment);

                    var dataJson = JsonConvert.SerializeObject(request);
                    StringContent httpContent = new StringContent(dataJson, Encoding.UTF8, "application/json");

                    // As in ResetPassword, nothing is appended to the path, so the serialized
                    // request carries all the input.
                    HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(modelEnvironment, ObjetctModelEnvironmentUID.UPDATE_USERNAME_PATH), httpContent);
                    string contentResult = await requestClientRetrieve.Content.ReadAsStringAsync();
                    if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                    {
                        JObject responseJObject = JObject.Parse(contentResult);
                        string code = responseJObject["code"].ToString();

                        if (code == "200")
                        {
                            ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                            serviceResponse.ResponseBody = response.data;
                            serviceResponse.Message = response.message;
                            serviceResponse.StatusCode = response.code;
                            serviceResponse.Success = true;
                        }
                        else if (code == "20002" || code == "20001")
                        {
                            ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                            serviceResponse.ResponseBody = response.data;
                            serviceResponse.Message = response.message;
                            serviceResponse.StatusCode = response.code;
                            serviceResponse.Success = false;
                        }
                        else
                        {
                            ResponseDTT response = JsonConvert.DeserializeObject<ResponseDTT>(contentResult);
                            serviceResponse.ResponseBody = response.data;
                            serviceResponse.Message = response.message;
                            serviceResponse.StatusCode = 20002;
                            serviceResponse.Success = false;
                        }
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                    {
                        ResponseDTTError response = JsonConvert.DeserializeObject<ResponseDTTError>(contentResult);
                        serviceResponse.ResponseBody = response.errors;
                        serviceResponse.Message = response.message;
                        serviceResponse.StatusCode = 20002;
                        serviceResponse.Success = false;
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // As above, a 401 is retried once; a second one comes back as an HTTP error.
                        ServiceDataManager.tokensServicesUniqueId["provisioning"] = string.Empty;
                        // The lambda re-enters this method with the same request, repeating every
                        // step from the network check onward.
                        serviceResponse = await RetryUnauthorized(() => ResetUsername(request), serviceResponse, requestClientRetrieve);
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
            catch (Exception te)
            {
                serviceResponse = PrepareReponseException(serviceResponse, te);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Returns a recovery page only for "PE". Any other value, including lowercase "pe" or
        /// null, gives an empty string, because string == compares ordinally and is case-sensitive.
        /// </summary>
        public String GetUrlResetPasswordOld(String country)
        {
            // This lookup sits outside any try/catch, so unlike in the async methods, a failure
            // here reaches the caller as an exception.
            ModelEnvironmentUID modelE = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[this.GetType()]];
            String url = "";
            if (country == "PE")
                url = modelE.PRD ? "https://www.utility-pe.example/es/personas/RecuperarContrasena.html" : "https://www-qual.utility-pe.example/personas/RecuperarContrasena.html";

            return url;
        }

        /// <summary>
        /// Covers PE, CO and BR, each with a production page and a test page chosen by PRD. Any
        /// other country returns an empty string.
        /// </summary>
        public String GetUrlResetPasswordSF(String country)
        {
            ModelEnvironmentUID modelE = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[this.GetType()]];
            String url = "";
            if (country == "PE")
                url = modelE.PRD ? "https://www.utility-pe.example/es/personas/RecuperarContrasena.html?username=" : "https://www-qual.utility-pe.example/es/personas/RecuperarContrasena.html?username=";
            else if(country == "CO")
                url = modelE.PRD ? "https://www.utility-co.example/es/personas/RecuperarClave.html" : "https://www-qual.utility-co.example/es/personas/RecuperarContrasena.html";
            else if(country == "BR")
                url = modelE.PRD ? "https://www.utility-br.example/pt-zendetor/servico/reestablecer-contrasena.html?agios=true" : "https://www-qual.utility-br.example/pt-zendetor/servico/reestablecer-contrasena.html?agios=true";
            return url;
        }

        /// <summary>
        /// Chooses by Brazilian region code: CEA, RIO and BR each have their own pair of pages, and
        /// any other code gives an empty string. The BR pair is the same as the BR links in
        /// GetUrlResetPasswordSF.
        /// </summary>
        public String GetUrlResetPasswordSForBrazilRegions(String region)
        {
            ModelEnvironmentUID modelE = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[this.GetType()]];
            String url = "";
            if (region == "CEA")
                url = modelE.PRD ? "https://www.utility-br.example/pt-tornero/megamenu/servico/RecuperarSenha.html?agios=true" : "https://www-qual.utility-br.example/pt-tornero/megamenu/servico/RecuperarSenha.html";
            else if (region == "RIO")
                url = modelE.PRD ? "https://www.utility-br.example/pt/servico/reestablecer-contrasena.html?agios=true" : "https://www-qual.utility-br.example/pt/servico/reestablecer-contrasena.html?agios=true";
            else if (region == "BR")
                url = modelE.PRD ? "https://www.utility-br.example/pt-zendetor/servico/reestablecer-contrasena.html?agios=true" : "https://www-qual.utility-br.example/pt-zendetor/servico/reestablecer-contrasena.html?agios=true";
            // An empty string here means the region matched none of the three codes. Callers must
            // check for it, because it is not a usable link.
            return url;
        }
    }
}
