/*
 * Calls the registration backend to send a verification code and to check a code the user entered.
 * Each public method follows the same path: check connectivity, get a token for a service entry
 * and prepare the client with it, POST the request as JSON, then turn the HTTP status and the JSON
 * body's "code" field into a ServiceResponse. On a 401 the cached "registration" token is cleared
 * and RetryUnauthorized gets a lambda that reruns the same method. Exceptions are caught and
 * returned as failed responses, so each method returns a ServiceResponse and does not throw.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Data.models.Environment;
using Data.models.Request.User.Create;
using Data.models.Response.User.Create;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;

namespace Data.services.Delegate
{
    /**
     * Clase para llamar los servicios definidos en el contrato web Service de Registro
     */
    public sealed class RegisterOTPServiceDelegate : ServiceBase<RegisterOTPServiceDelegate>
    {
        /// <summary>
        /// The constructor is private, so no other class can create this type with new.
        /// </summary>
        private RegisterOTPServiceDelegate() : base() { }

        /**
         * Metodo para el llamado del servicio que envia el codigo de verificacion
         */
        public async Task<ServiceResponse> SendOTP(SendOTPBody request)
        {
            // The response is created before the try, so the early return, every status branch and
            // the catch all fill or return it.
            var serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    #region TOKEN

                    // TYPE_SERVICE_UID maps Instance.GetType(), which is
                    // RegisterOTPServiceDelegate, to a key into SERVICE_URL_UID. The same entry is
                    // then passed to both CallTokenUID and getURLServicesUID.
                    var modelEnvironmentUID = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    var token = await CallTokenUID(modelEnvironmentUID);
                    // With no token the method returns at once. None of Message, StatusCode or
                    // Success has been set by this method at that point, and no request is sent.
                    if (string.IsNullOrEmpty(token)) return serviceResponse;

                    PrepareClientUniqueId(token, modelEnvironmentUID);

                    #endregion
                    
                    // The request object is serialised with Newtonsoft defaults and sent as UTF-8
                    // application/json.
                    var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                    var requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(modelEnvironmentUID, ObjetctModelEnvironmentUID.REQUEST_PATH), content);
                    // The body is read for every status because the OK, BadRequest and fallback
                    // branches all parse it.
                    var requestResult = await requestClientRetrieve.Content.ReadAsStringAsync();
                    // Only exactly 200 takes this branch. Other 2xx codes such as 201 go to the
                    // last else.
                    if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                    {
                        var jObj = Newtonsoft.Json.Linq.JObject.Parse(requestResult);

                        // Success is decided by the body's own "code" field, not by the HTTP
                        // status alone. If "code" is missing, the indexer returns null, ToString
                        // throws, and the catch turns it into -999.
                        var rCode = jObj["code"].ToString();

                        // A numeric 200 and the string "200" both match here, because ToString
                        // gives the same text for both.
                        if (rCode == "200")
                        {
                            var result = JsonConvert.DeserializeObject<ResponseDTT>(requestResult);

                            serviceResponse.ResponseBody = result.data;
                            serviceResponse.Message = result.message;
                            serviceResponse.StatusCode = result.code;
                            serviceResponse.Success = true;
                        }
                        else
                        {
                            // Any other code under HTTP 200 is still read as a ResponseDTT, so its
                            // data, message and code are passed through with Success false.
                            var resultNotFound = JsonConvert.DeserializeObject<ResponseDTT>(requestResult);

                            serviceResponse.ResponseBody = resultNotFound.data;
                            serviceResponse.Message = resultNotFound.message;
                            serviceResponse.StatusCode = resultNotFound.code;
                            serviceResponse.Success = false;
                        }
                        
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                    {
                        // A 400 body is read as ResponseDTTError. Its errors become the
                        // ResponseBody and its own code is kept as sent.
                        var resultError = JsonConvert.DeserializeObject<ResponseDTTError>(requestResult);

                        serviceResponse.ResponseBody = resultError.errors;
                        serviceResponse.Message = resultError.message;
                        serviceResponse.StatusCode = resultError.code;
                        serviceResponse.Success = false;
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // Clearing the cached "registration" token forces CallTokenUID to fetch a
                        // new one on the retry. The retry is made once, so a token the server
                        // keeps rejecting comes back as an HTTP error.
                        ServiceDataManager.tokensServicesUniqueId["registration"] = string.Empty;
                        serviceResponse = await RetryUnauthorized(() => SendOTP(request), serviceResponse, requestClientRetrieve); //Hay que volver a llamar el servicio
                    }
                    else
                    {
                        // The fallback also parses the body as JSON. A body that is not JSON makes
                        // JObject.Parse throw, so the catch returns -999 and PrepareHttpError
                        // never runs.
                        var jObj = Newtonsoft.Json.Linq.JObject.Parse(requestResult);
                        
                        // Both fields are compared below as exact strings, case included. Code
                        // "40301" with "Too many message count" gets the fixed text and StatusCode
                        // 40301. The same code with any other message goes to PrepareHttpError,
                        // and so does a body missing "message", after ToString on null throws.
                        var rCode = jObj["code"].ToString();
                        var rMessage = jObj["message"].ToString();

                        //El balanceador de carga envia el 40301 como un error de http
                        if (rCode == "40301" && rMessage == "Too many message count")
                        {
                            var resultError = JsonConvert.DeserializeObject<ResponseDTTError>(requestResult);

                            serviceResponse.ResponseBody = resultError.errors;
                            // The server's message is replaced with a fixed user-facing text. Only
                            // errors is taken from the body.
                            serviceResponse.Message = "El servicio de envío de códigos de verificación no está disponible en este momento, inténtalo de nuevo más tarde.";
                            serviceResponse.StatusCode = 40301;
                            serviceResponse.Success = false;    
                        }
                        else
                        {
                            // Reached for any status other than 200, 400 and 401 whose JSON body
                            // is not the 40301 pair, for example a 500 carrying
                            // {"code":"500","message":"x"}.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);                            
                        }                                                
                    }
                }
                else
                {
                    // Without connectivity no token is requested and nothing is sent.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }
            }
            catch (Exception e)
            {
                // Failures in the token call, the POST, JSON parsing or deserialising all end up
                // here.
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Same flow and status mapping as SendOTP. The only difference is that the service entry
        /// comes from a fixed position instead of a lookup by type.
        /// </summary>
        public async Task<ServiceResponse> SendOTPKeyId(SendOTPBody request)
        {
            var serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    #region TOKEN

                    // Index 12 is used directly, so this call does not go through
                    // TYPE_SERVICE_UID. That entry is passed to both CallTokenUID and
                    // getURLServicesUID.
                    var modelEnvironmentUID = ServicesConstants.SERVICE_URL_UID[12];
                    var token = await CallTokenUID(modelEnvironmentUID);
                    if (string.IsNullOrEmpty(token)) return serviceResponse;

                    PrepareClientUniqueId(token, modelEnvironmentUID);

                    #endregion

                    var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                    var requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(modelEnvironmentUID, ObjetctModelEnvironmentUID.REQUEST_PATH), content);
                    var requestResult = await requestClientRetrieve.Content.ReadAsStringAsync();
                    if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                    {
                        var jObj = Newtonsoft.Json.Linq.JObject.Parse(requestResult);

                        // As in SendOTP, an HTTP 200 still counts as success only when the body's
                        // code text is "200".
                        var rCode = jObj["code"].ToString();

                        if (rCode == "200")
                        {
                            var result = JsonConvert.DeserializeObject<ResponseDTT>(requestResult);

                            serviceResponse.ResponseBody = result.data;
                            serviceResponse.Message = result.message;
                            serviceResponse.StatusCode = result.code;
                            serviceResponse.Success = true;
                        }
                        else
                        {
                            var resultNotFound = JsonConvert.DeserializeObject<ResponseDTT>(requestResult);

                            serviceResponse.ResponseBody = resultNotFound.data;
                            serviceResponse.Message = resultNotFound.message;
                            serviceResponse.StatusCode = resultNotFound.code;
                            serviceResponse.Success = false;
                        }
                        
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                    {
                        // A 400 keeps the server's own code here, while VerifyOTP and VerifyOTP_PE
                        // report 20002 instead.
                        var resultError = JsonConvert.DeserializeObject<ResponseDTTError>(requestResult);

                        serviceResponse.ResponseBody = resultError.errors;
                        serviceResponse.Message = resultError.message;
                        serviceResponse.StatusCode = resultError.code;
                        serviceResponse.Success = false;
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // Same single retry as SendOTP: the cached token is cleared and this
                        // method calls itself again.
                        ServiceDataManager.tokensServicesUniqueId["registration"] = string.Empty;
                        serviceResponse = await RetryUnauthorized(() => SendOTPKeyId(request), serviceResponse, requestClientRetrieve); //Hay que volver a llamar el servicio
                    }
                    else
                    {
                        var jObj = Newtonsoft.Json.Linq.JObject.Parse(requestResult);
                        
                        // Same 40301 check as SendOTP: both the code and the exact message text
                        // must match.
                        var rCode = jObj["code"].ToString();
                        var rMessage = jObj["message"].ToString();

                        //El balanceador de carga envia el 40301 como un error de http
                        if (rCode == "40301" && rMessage == "Too many message count")
                        {
                            var resultError = JsonConvert.DeserializeObject<ResponseDTTError>(requestResult);

                            serviceResponse.ResponseBody = resultError.errors;
                            serviceResponse.Message = "El servicio de envío de códigos de verificación no está disponible en este momento, inténtalo de nuevo más tarde.";
                            serviceResponse.StatusCode = 40301;
                            serviceResponse.Success = false;    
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
            catch (Exception e)
            {
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
        }

        /*
         * Metodo para el llamado del servicio para la validacion del OTP y efectuar la acción de otp
         */
        public async Task<ServiceResponse> VerifyOTP(VerifyOTPBody request)
        {
            var serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    #region TOKEN

                    // Same entry as SendOTP, so both methods pass the same entry to CallTokenUID
                    // and getURLServicesUID and differ only in the path constant.
                    var modelEnvironmentUID = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    var token = await CallTokenUID(modelEnvironmentUID);
                    if (string.IsNullOrEmpty(token)) return serviceResponse;

                    PrepareClientUniqueId(token, modelEnvironmentUID);

                    #endregion

                    var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                    // VERIFY_PATH is used here where SendOTP uses REQUEST_PATH.
                    var requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(modelEnvironmentUID, ObjetctModelEnvironmentUID.VERIFY_PATH), content);
                    var requestResult = await requestClientRetrieve.Content.ReadAsStringAsync();
                    if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                    {
                        var jObj = Newtonsoft.Json.Linq.JObject.Parse(requestResult);

                        var rCode = jObj["code"].ToString();

                        if (rCode == "200")
                        {
                            var result = JsonConvert.DeserializeObject<ResponseDTT>(requestResult);

                            serviceResponse.ResponseBody = result.data;
                            serviceResponse.Message = result.message;
                            serviceResponse.StatusCode = result.code;
                            serviceResponse.Success = true;
                        }
                        else if (rCode == "20002" || rCode == "20001")
                        {
                            // Codes 20001 and 20002 are passed through as sent, so callers can
                            // tell those two apart.
                            var resultNotFound = JsonConvert.DeserializeObject<ResponseDTT>(requestResult);

                            serviceResponse.ResponseBody = resultNotFound.data;
                            serviceResponse.Message = resultNotFound.message;
                            serviceResponse.StatusCode = resultNotFound.code;
                            serviceResponse.Success = false;
                        }
                        else
                        {
                            // Every other body code is reported as 20002. For example, a body
                            // {"code":"500",...} under HTTP 200 gives StatusCode 20002 and Success
                            // false, with the server's data and message kept.
                            var resultNotFound = JsonConvert.DeserializeObject<ResponseDTT>(requestResult);

                            serviceResponse.ResponseBody = resultNotFound.data;
                            serviceResponse.Message = resultNotFound.message;
                            serviceResponse.StatusCode = 20002;
                            serviceResponse.Success = false;
                        }
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                    {
                        var resultError = JsonConvert.DeserializeObject<ResponseDTTError>(requestResult);

                        serviceResponse.ResponseBody = resultError.errors;
                        serviceResponse.Message = resultError.message;
                        // A 400 also becomes 20002 instead of the error body's code, so a 400 and
                        // an unrecognised code under HTTP 200 both reach the caller as 20002.
                        serviceResponse.StatusCode = 20002;
                        serviceResponse.Success = false;
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // Same single retry as in SendOTP.
                        ServiceDataManager.tokensServicesUniqueId["registration"] = string.Empty;
                        serviceResponse = await RetryUnauthorized(() => VerifyOTP(request), serviceResponse, requestClientRetrieve); //Hay que volver a llamar el servicio
                    }
                    else
                    {
                        // Unlike the send methods, there is no 40301 check. Every other status
                        // goes straight to PrepareHttpError without parsing the body, so a
                        // non-JSON body here does not throw.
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
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
        }


        /*
        * Metodo para el llamado del servicio para la validacion del OTP y efectuar la acción de otp     
        */
        public async Task<ServiceResponse> VerifyOTP_PE(VerifyOTPBody request)
        {
            var serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    #region TOKEN

                    // Same service entry and VERIFY_PATH as VerifyOTP. The two methods differ only
                    // in which body code counts as success.
                    var modelEnvironmentUID = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
                    var token = await CallTokenUID(modelEnvironmentUID);
                    if (string.IsNullOrEmpty(token)) return serviceResponse;

                    PrepareClientUniqueId(token, modelEnvironmentUID);

                    #endregion

                    var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                    var requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(modelEnvironmentUID, ObjetctModelEnvironmentUID.VERIFY_PATH), content);
                    var requestResult = await requestClientRetrieve.Content.ReadAsStringAsync();
                    if (requestClientRetrieve.StatusCode == HttpStatusCode.OK)
                    {
                        var jObj = Newtonsoft.Json.Linq.JObject.Parse(requestResult);

                        var rCode = jObj["code"].ToString();

                        // Success here is body code "20000", not "200". A body with code "200"
                        // falls to the last else and comes back as 20002 with Success false, while
                        // "20000" is passed through as the StatusCode.
                        if (rCode == "20000")
                        {
                            var result = JsonConvert.DeserializeObject<ResponseDTT>(requestResult);

                            serviceResponse.ResponseBody = result.data;
                            serviceResponse.Message = result.message;
                            serviceResponse.StatusCode = result.code;
                            serviceResponse.Success = true;
                        }
                        else if (rCode == "20002" || rCode == "20001")
                        {
                            var resultNotFound = JsonConvert.DeserializeObject<ResponseDTT>(requestResult);

                            serviceResponse.ResponseBody = resultNotFound.data;
                            serviceResponse.Message = resultNotFound.message;
                            serviceResponse.StatusCode = resultNotFound.code;
                            serviceResponse.Success = false;
                        }
                        else
                        {
                            var resultNotFound = JsonConvert.DeserializeObject<ResponseDTT>(requestResult);

                            serviceResponse.ResponseBody = resultNotFound.data;
                            serviceResponse.Message = resultNotFound.message;
                            serviceResponse.StatusCode = 20002;
                            serviceResponse.Success = false;
                        }
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.BadRequest)
                    {
                        var resultError = JsonConvert.DeserializeObject<ResponseDTTError>(requestResult);

                        serviceResponse.ResponseBody = resultError.errors;
                        serviceResponse.Message = resultError.message;
                        serviceResponse.StatusCode = 20002;
                        serviceResponse.Success = false;
                    }
                    else if (requestClientRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // Clears the same "registration" entry as the other three methods before
                        // retrying through RetryUnauthorized.
                        ServiceDataManager.tokensServicesUniqueId["registration"] = string.Empty;
                        serviceResponse = await RetryUnauthorized(() => VerifyOTP_PE(request), serviceResponse, requestClientRetrieve); //Hay que volver a llamar el servicio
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
            catch (Exception e)
            {
                serviceResponse = PrepareReponseException(serviceResponse, e);
            }

            return serviceResponse;
        }

    }
}
