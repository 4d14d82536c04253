/*
 * Sends the fast-registration request and reports whether the server accepted it or answered with
 * a conflict. It uses the general token path (SERVICE_URL, CallToken, PrepareClient,
 * getURLServices with RETRIEVE_PATH) instead of the UID variants used by the OTP calls. It reads
 * its result code from a nested "Body" object in the JSON response.
 */
using Data.models.Environment;
using Data.models.Request.User.Create;
using Data.models.Response.User.Create;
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
    /*
     * Clase para llamar los servicios definidos en el contrato web Service
     */
    public class RegistrationFastServiceDelegate : ServiceBase<RegistrationFastServiceDelegate>
    {
        private RegistrationFastServiceDelegate() : base() { }

        /*
        * Web Method para validar el estado del usuario y saber si tiene una cuenta en el sistema partiendo de un digito
        * que solo depende de su identidad
        */

        public async Task<ServiceResponse> RegistrationFast(RegistrationFast request)
        { 
            var serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    // The entry is looked up by this type through TYPE_SERVICE and SERVICE_URL. It
                    // is used for both the token call and the request URL.
                    var modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var token = await CallToken(modelEnvironment);
                    // An empty token returns the response without any field set by this method.
                    if (string.IsNullOrEmpty(token)) return serviceResponse;

                    PrepareClient(token);
                    var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                    var requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), content);
                    var requestResult = await requestClientRetrieve.Content.ReadAsStringAsync();
                    if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                    {
                        var jObj = JObject.Parse(requestResult);
                        // The result code sits under "Body". A response missing "Body" or "code"
                        // makes ToString throw on null, and the catch returns -999.
                        var rCode = jObj["Body"]["code"].ToString();
                        var rMessage = jObj["Body"]["message"].ToString();
                        // An HTTP 200 whose body code is neither "200" nor "409" matches neither
                        // branch, so the response is returned without any field set here.
                        if (rCode == "200")
                        {
                            var result = JsonConvert.DeserializeObject<ResponseRegistrationFast>(requestResult);
                            HttpStatusCode statusCode = requestClientRetrieve.StatusCode;
                            // In this branch the status is always OK, so Message is "OK". The
                            // whole deserialised ResponseRegistrationFast is stored, not only part
                            // of it.
                            serviceResponse.Message = statusCode.ToString();
                            serviceResponse.ResponseBody = result;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (rCode == "409")
                        {
                            // A 409 keeps StatusCode 0 and Message "OK" like the success case, so
                            // only Success tells a conflict apart from a "200".
                            var resultNotFound = JsonConvert.DeserializeObject<ResponseRegistrationFast>(requestResult);
                            HttpStatusCode statusCode = requestClientRetrieve.StatusCode;
                            serviceResponse.Message = statusCode.ToString();
                            serviceResponse.ResponseBody = resultNotFound;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = false;
                        }
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // The key must be this type's own entry, which is why
                        // RegistrationFastServiceDelegate is listed in tokensServices. Like the
                        // OTP retries, this one is made once.
                        ServiceDataManager.tokensServices[GetType()] = string.Empty;
                        serviceResponse = await RetryUnauthorized(() => RegistrationFast(request), serviceResponse, requestClientRetrieve); //Hay que volver a llamar el servicio
                    }
                    else
                    {
                        // Every status other than 200 and 401 goes to PrepareHttpError, 400
                        // included, because this method has no separate BadRequest branch.
                        serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                    }
                }
                else
                {
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                // Exceptions, including JSON parse failures, become -888456 for an exact
                // HttpRequestException and -999 otherwise.
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
           
        }
    }
}
