/*
 * Sends debt retrieve and update requests as JSON POSTs to the service configured for this
 * delegate's type, and wraps the outcome in a ServiceResponse instead of letting errors escape.
 * Each public method runs the same sequence: check the network, look up the endpoint, get a token
 * with CallToken, call PrepareClient with it, post, then branch on the HTTP status. On 200,
 * Body.CodigoResultado decides whether the call counts as a success; in most methods the request's
 * Header.SistemaOrigen, and sometimes Header.CodSistema, also choose which response model the JSON
 * is deserialized into. On 401 the token cached in ServiceDataManager.tokensServices under this
 * type is emptied, and the object-typed methods then pass a call to themselves to
 * RetryUnauthorized. Other failures go through the base class Prepare* helpers, and exceptions are
 * caught and turned into a response.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Data.models.Environment;
using Data.models.Request.Debt.Retrieve;
using Data.models.Request.Debt.Update;
using Data.models.Response.Debt.Retrieve;
using Data.models.Response.Debt.Update;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data.services.Delegate
{
    /// <summary>
    /// Clase que maneja las funciones propias de los servicios de caso este es el  MS-Debt
    /// </summary>
    public sealed class DebtServiceDelegate : ServiceBase<DebtServiceDelegate>
    {
        /// <summary>
        /// Private constructor, so code outside this class cannot create instances with new; the
        /// methods below reach shared state through Instance.
        /// </summary>
        private DebtServiceDelegate()
        {
        }

        /// <summary>
        /// Retrieves parcel options for a request of any shape. The request must serialize to a
        /// JSON object with a Header holding SistemaOrigen and CodSistema, because those fields
        /// choose the response model. A call whose argument is statically a
        /// GetDebtsParcelOptionsRequest binds to the typed overload further down instead of this
        /// one.
        /// </summary>
        public async Task<ServiceResponse> GetDebtsParcelOptions(object request)
        {
            // Starts in its default state; paths that set nothing, such as an empty token, return
            // it unchanged.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    // Two lookups: the runtime type of Instance gives a service key, and that key
                    // gives the environment holding the URL and paths used by getURLServices.
                    ModelEnvironment servicePath = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var tokenResponse = await CallToken(servicePath);
                    // With a null or empty token nothing is posted, and the untouched response is
                    // returned.
                    if (!string.IsNullOrEmpty(tokenResponse))
                    {
                        PrepareClient(tokenResponse);
                        // The serialized text is kept because it is both posted and parsed again
                        // after a 200 to read the Header fields.
                        var jsonObjRequest = JsonConvert.SerializeObject(request);
                        var content = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");

                        HttpResponseMessage requestDebtRetrieve = await HttpClient.PostAsync(getURLServices(servicePath, ObjetctModelEnvironment.RETRIEVE_PATH), content);
                        // The body is read for every status, but only the 200 branch uses it.
                        string contentResponse = await requestDebtRetrieve.Content.ReadAsStringAsync();
                        if (requestDebtRetrieve.StatusCode == HttpStatusCode.OK)
                        {

                            // The Header fields come from the request as sent, not from the
                            // response. A request without a Header object throws on the next line,
                            // and the catch reports an exception even though the service answered
                            // 200.
                            var requestParse = JObject.Parse(jsonObjRequest);
                            // Convert.ToString gives an empty string for a missing field, so an
                            // absent SistemaOrigen matches no branch below and ends in
                            // PrepareErrorResponse.
                            string systemOrigin = Convert.ToString(requestParse["Header"]["SistemaOrigen"]);
                            string codSistema = Convert.ToString(requestParse["Header"]["CodSistema"]);
                            JObject responseParse = JObject.Parse(contentResponse);
                            // Body.CodigoResultado has to be present; without it this line throws
                            // and the catch builds an exception response.
                            string resultCode = responseParse["Body"]["CodigoResultado"].ToString();
                            // Stays false unless a branch accepts the origin and code; every
                            // accepting branch also puts its own model into ResponseBody.
                            bool success = false;
                            // Separate checks per origin, each with its own success codes: EDEL
                            // and SFDC accept 100, COD accepts 0 or ERR000, OH accepts only 0. COD
                            // and OH share the COL model.
                            if (systemOrigin == "EDEL" && (resultCode == "100"))
                            {
                                success = true;
                                GetDebtsParcelOptionsResponsePE response = JsonConvert.DeserializeObject<GetDebtsParcelOptionsResponsePE>(contentResponse);
                                serviceResponse.ResponseBody = response;
                            }
                            if (systemOrigin == "SFDC" && (resultCode == "100"))
                            {
                                success = true;
                                GetDebtsECResponse response = JsonConvert.DeserializeObject<GetDebtsECResponse>(contentResponse);
                                serviceResponse.ResponseBody = response;
                            }
                            if (systemOrigin == "COD")
                            {
                                if (resultCode == "0" || resultCode == "ERR000")
                                {
                                    success = true;
                                    GetDebtsParcelOptionsResponseCOL response = JsonConvert.DeserializeObject<GetDebtsParcelOptionsResponseCOL>(contentResponse);
                                    serviceResponse.ResponseBody = response;
                                }
                            }
                            if (systemOrigin == "OH" && (resultCode == "0"))
                            {
                                success = true;
                                GetDebtsParcelOptionsResponseCOL response = JsonConvert.DeserializeObject<GetDebtsParcelOptionsResponseCOL>(contentResponse);
                                serviceResponse.ResponseBody = response;
                            }
                            // An if/else-if chain starts here. APP with the Rio system code
                            // accepts only 0, any other APP accepts only SUC001, and COE needs
                            // CodSistema FICACOE and code 0. Example: APP with the Rio code and
                            // SUC001 enters this branch, fails its 0 test, skips the plain APP
                            // branch and ends as an error.
                            if (systemOrigin == "APP" && (codSistema == ServicesConstants.BR_COD_SYSTEM_RIO[2]))
                            {
                                if ((resultCode == "0"))
                                {
                                    success = true;
                                    GetDebtsParcelOptionsResponseBR_RIO response = JsonConvert.DeserializeObject<GetDebtsParcelOptionsResponseBR_RIO>(contentResponse);
                                    serviceResponse.ResponseBody = response;
                                }
                            }
                            else if (systemOrigin == "APP")
                            {
                                if ((resultCode == "SUC001"))
                                {
                                    success = true;
                                    GetDebtsParcelOptionsResponseBRGOIAS response = JsonConvert.DeserializeObject<GetDebtsParcelOptionsResponseBRGOIAS>(contentResponse);
                                    serviceResponse.ResponseBody = response;
                                }
                            }
                            else if (systemOrigin.Equals("COE") && codSistema.Equals("FICACOE") && (resultCode == "0"))
                            {
                                success = true;
                                GetDebtsParcelOptionsResponseBR_TORNERO response = JsonConvert.DeserializeObject<GetDebtsParcelOptionsResponseBR_TORNERO>(contentResponse);
                                serviceResponse.ResponseBody = response;
                            }
                            // Message becomes the enum name of the HTTP status, which is OK on
                            // this path, and StatusCode 0 marks success.
                            if (success)
                            {
                                serviceResponse.Message = requestDebtRetrieve.StatusCode.ToString();
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // For a code no branch accepts, or an origin no branch knows, the
                                // parsed body goes to PrepareErrorResponse and its result replaces
                                // serviceResponse.
                                serviceResponse = PrepareErrorResponse(serviceResponse, responseParse);
                            }
                        }
                        else if (requestDebtRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // A 401 clears the cached token so CallToken fetches a new one, then
                            // the whole call is repeated once; a second 401 is reported as an
                            // HTTP error.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The lambda's request is typed object, so the retry re-enters this
                            // overload and not the typed one.
                            serviceResponse = await RetryUnauthorized(() => GetDebtsParcelOptions(request), serviceResponse, requestDebtRetrieve);
                        }
                        else
                        {
                            // Any other status, server errors included, is handled by
                            // PrepareHttpError without reading the body.
                            PrepareHttpError(ref serviceResponse, requestDebtRetrieve);
                        }
                    }
                    else return serviceResponse;
                }
                else
                {
                    // Without a network no token is requested and nothing is sent.
                    PrepareNoInternetResponse(ref serviceResponse);
                }
            }
            catch (Exception e)
            {
                // Serialization, JSON parsing and network failures all end here, so they come back
                // as a ServiceResponse rather than a faulted task.
                PrepareReponseException(ref serviceResponse, e);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Sends a chosen parcel option to the update path, using the same Header fields as the
        /// retrieve method to pick the model, but with its own lists of accepted codes per origin.
        /// </summary>
        public async Task<ServiceResponse> SetDebtsParcelOptions(object request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment servicePath = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var tokenResponse = await CallToken(servicePath);
                    if (!string.IsNullOrEmpty(tokenResponse))
                    {
                        PrepareClient(tokenResponse);
                        var jsonObjRequest = JsonConvert.SerializeObject(request);
                        var content = new StringContent(jsonObjRequest, System.Text.Encoding.UTF8, "application/json");
                        // Unlike the retrieve method, the Header is parsed before the POST, so a
                        // request without a Header throws and the catch responds before anything
                        // is sent.
                        var requestParse = JObject.Parse(jsonObjRequest);
                        var systemOrigin = Convert.ToString(requestParse["Header"]["SistemaOrigen"]);
                        var codSistema = Convert.ToString(requestParse["Header"]["CodSistema"]);

                        // Goes to UPDATE_PATH, where the retrieve methods use RETRIEVE_PATH.
                        HttpResponseMessage requestDebtRetrieve = await HttpClient.PostAsync(getURLServices(servicePath, ObjetctModelEnvironment.UPDATE_PATH), content);
                        string contentResponse = await requestDebtRetrieve.Content.ReadAsStringAsync();

                        if (requestDebtRetrieve.StatusCode == HttpStatusCode.OK)
                        {

                            // Body.CodigoResultado must exist here as well, or the catch reports
                            // an exception.
                            JObject responseParse = JObject.Parse(contentResponse);
                            string resultCode = responseParse["Body"]["CodigoResultado"].ToString();
                            bool success = false;
                            // Update success codes per origin: EDEL accepts 100, COD 0 or ERR000,
                            // OH 0 or 000; CH is checked numerically below.
                            if (systemOrigin == "EDEL" && (resultCode == "100"))
                            {
                                success = true;
                                GetDebtsParcelOptionsResponsePE response = JsonConvert.DeserializeObject<GetDebtsParcelOptionsResponsePE>(contentResponse);
                                serviceResponse.ResponseBody = response;
                            }
                            if (systemOrigin == "COD")
                            {
                                if (resultCode == "0" || resultCode == "ERR000")
                                {
                                    success = true;
                                    SetDebtsParcelOptionsResponseCOL response = JsonConvert.DeserializeObject<SetDebtsParcelOptionsResponseCOL>(contentResponse);
                                    serviceResponse.ResponseBody = response;
                                }
                            }
                            if (systemOrigin == "OH")
                            {
                                if (resultCode == "000" || resultCode == "0")
                                {
                                    success = true;
                                    SetDebtsParcelOptionsResponseCOLFaro response = JsonConvert.DeserializeObject<SetDebtsParcelOptionsResponseCOLFaro>(contentResponse);
                                    serviceResponse.ResponseBody = response;
                                }
                            }
                            if (systemOrigin == "CH")
                            {
                                int setDebtParcelOptionCL;
                                // Numeric codes count as success only from 0 to 10 inclusive: 7 or
                                // 007 succeed, while 11 or -1 go to PrepareErrorResponse.
                                if (int.TryParse(resultCode, out setDebtParcelOptionCL))
                                {
                                    if (setDebtParcelOptionCL >= 0 && setDebtParcelOptionCL <= 10)
                                    {
                                        success = true;
                                        SetDebtParceloptionResponseCL response = JsonConvert.DeserializeObject<SetDebtParceloptionResponseCL>(contentResponse);
                                        serviceResponse.ResponseBody = response;
                                    }
                                }
                                else
                                {
                                    // A code that doesn't parse as an int, such as SUC001, is
                                    // still treated as a success and its body deserialized.
                                    success = true;
                                    SetDebtParceloptionResponseCL response = JsonConvert.DeserializeObject<SetDebtParceloptionResponseCL>(contentResponse);
                                    serviceResponse.ResponseBody = response;
                                    serviceResponse.Message = "Resultado desconocido";
                                    serviceResponse.StatusCode = 1;
                                }
                            }
                            // APP requests pick a model by CodSistema: first the Rio system code,
                            // then FICACOE, then any other. The first two accept the same list, in
                            // which ERR041, ERR040 and ERR047 count as success. In the retrieve
                            // method FICACOE is matched under origin COE; here it is matched under
                            // APP.
                            if (systemOrigin == "APP" && (codSistema == ServicesConstants.BR_COD_SYSTEM_RIO[2]))
                            {
                                if ((resultCode == "0" || resultCode == "002" || resultCode == "003" || resultCode == "004" || resultCode == "ERR041" || resultCode == "ERR040" || resultCode == "ERR047"))
                                {
                                    success = true;
                                    SetDebtsParcelOptionsResponseBR_RIO response = JsonConvert.DeserializeObject<SetDebtsParcelOptionsResponseBR_RIO>(contentResponse);
                                    serviceResponse.ResponseBody = response;
                                }
                            }
                            else if (systemOrigin == "APP" && (codSistema == "FICACOE"))
                            {
                                if ((resultCode == "0" || resultCode == "002" || resultCode == "003" || resultCode == "004" || resultCode == "ERR041" || resultCode == "ERR040" || resultCode == "ERR047"))
                                {
                                    success = true;
                                    SetDebtsParcelOptionsResponseBR_TORNERO response = JsonConvert.DeserializeObject<SetDebtsParcelOptionsResponseBR_TORNERO>(contentResponse);
                                    serviceResponse.ResponseBody = response;
                                }
                            }
                            // This check runs only for APP requests that matched neither the Rio
                            // nor the FICACOE branch, so their bodies are kept.
                            else if (systemOrigin == "APP")
                            {
                                // Accepts SUC001 and the same three ERR codes, but not 0 or the
                                // 00x codes.
                                if ((resultCode == "SUC001" || resultCode == "ERR041" || resultCode == "ERR040" || resultCode == "ERR047"))
                                {
                                    success = true;
                                    SetDebtsParcelOptionsResponseBRGOIAS response = JsonConvert.DeserializeObject<SetDebtsParcelOptionsResponseBRGOIAS>(contentResponse);
                                    serviceResponse.ResponseBody = response;
                                }
                            }
                            // Same success marking as retrieve: Message OK and StatusCode 0.
                            if (success)
                            {
                                serviceResponse.Message = requestDebtRetrieve.StatusCode.ToString();
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, responseParse);
                            }
                        }
                        else if (requestDebtRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Clears the token and sends the update again once; a repeated 401 is
                            // reported as an HTTP error.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The lambda's request is typed object, so the retry runs this same
                            // update again.
                            serviceResponse = await RetryUnauthorized(() => SetDebtsParcelOptions(request), serviceResponse, requestDebtRetrieve);
                        }
                        else
                        {
                            PrepareHttpError(ref serviceResponse, requestDebtRetrieve);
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
                PrepareReponseException(ref serviceResponse, e);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Retrieves debts by service from the retrieve path; only SistemaOrigen is read from the
        /// request Header, parsed before the POST.
        /// </summary>
        public async Task<ServiceResponse> GetDebtsByServicesRequest(object request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment servicePath = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var tokenResponse = await CallToken(servicePath);
                    if (!string.IsNullOrEmpty(tokenResponse))
                    {
                        PrepareClient(tokenResponse);
                        // Null properties of the request are left out of the JSON rather than sent
                        // as null.
                        var jsonObjRequest = JsonConvert.SerializeObject(request, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                        var content = new StringContent(jsonObjRequest, System.Text.Encoding.UTF8, "application/json");
                        var requestParse = JObject.Parse(jsonObjRequest);
                        string systemOrigin = Convert.ToString(requestParse["Header"]["SistemaOrigen"]);

                        HttpResponseMessage requestNewRequest = await HttpClient.PostAsync(getURLServices(servicePath, ObjetctModelEnvironment.RETRIEVE_PATH), content);
                        string contentResponse = await requestNewRequest.Content.ReadAsStringAsync();
                        // Declared outside the status check but only set and read inside the 200
                        // branch.
                        bool success = false;
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            JObject responseParse = JObject.Parse(contentResponse);
                            string resultCode = responseParse["Body"]["CodigoResultado"].ToString();
                            // ERR000 succeeds for any origin with the general model. Example: OH
                            // with code 0 skips this branch and gets the Faro model below; OH with
                            // ERR000 takes this branch, and the OH check then doesn't match.
                            if ((resultCode == "ERR000"))
                            {
                                success = true;
                                Data.models.Response.Debt.Retrieve.GetDebtsByServiceResponse response = JsonConvert.DeserializeObject<Data.models.Response.Debt.Retrieve.GetDebtsByServiceResponse>(contentResponse);
                                serviceResponse.ResponseBody = response;
                            }

                            if (systemOrigin == "OH")
                            {
                                if (resultCode == "0" || resultCode == "000")
                                {
                                    success = true;
                                    GetDebtsByServiceResponseFaro response = JsonConvert.DeserializeObject<GetDebtsByServiceResponseFaro>(contentResponse);
                                    serviceResponse.ResponseBody = response;
                                }
                            }
                            if (success)
                            {
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Codes other than ERR000, and OH codes other than 0 or 000, end
                                // here.
                                serviceResponse = PrepareErrorResponse(serviceResponse, responseParse);
                            }
                        }
                        else if (requestNewRequest.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // Retries this same method, which again clears the token on a 401
                            // before handing over to RetryUnauthorized.
                            serviceResponse = await RetryUnauthorized(() => GetDebtsByServicesRequest(request), serviceResponse, requestNewRequest);
                        }
                        else
                        {
                            PrepareHttpError(ref serviceResponse, requestNewRequest);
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
                PrepareReponseException(ref serviceResponse, e);
            }

            return serviceResponse;
        }
        /// <summary>
        /// Método que obtiene las deudas
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> GetDebtsParcelOptions(GetDebtsParcelOptionsRequest request)
        {
            // Typed retrieve overload: ignores the origin and accepts only result code 100, always
            // deserializing into GetDebtsParcelOptionsResponse.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment servicePath = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var tokenResponse = await CallToken(servicePath);
                    // No early return on an empty token, but serviceResponse is untouched and
                    // reaches the final return unchanged.
                    if (!string.IsNullOrEmpty(tokenResponse))
                    {
                        PrepareClient(tokenResponse);
                        var contentDocument = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        HttpResponseMessage getDebtsParcelOptionsRequest = await HttpClient.PostAsync(getURLServices(servicePath, ObjetctModelEnvironment.RETRIEVE_PATH), contentDocument);
                        string responseContentList = await getDebtsParcelOptionsRequest.Content.ReadAsStringAsync();
                        if (getDebtsParcelOptionsRequest.StatusCode == HttpStatusCode.OK)
                        {
                            var responseParse = JObject.Parse(responseContentList);
                            var resultCode = responseParse["Body"]["CodigoResultado"].ToString();
                            // Any other code, including the 0 or ERR000 the object overload
                            // accepts for some origins, goes to PrepareErrorResponse.
                            if (resultCode == "100")
                            {
                                GetDebtsParcelOptionsResponse response = JsonConvert.DeserializeObject<GetDebtsParcelOptionsResponse>(responseContentList);
                                serviceResponse.Message = getDebtsParcelOptionsRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, responseParse);
                            }
                        }
                        else if (getDebtsParcelOptionsRequest.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Only empties this type's cached token; unlike the object overloads,
                            // the request is not sent again.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            PrepareHttpError(ref serviceResponse, getDebtsParcelOptionsRequest);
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

        /// <summary>
        /// Typed update counterpart: posts to the update path and, like the typed retrieve, accepts
        /// only code 100 with a single model.
        /// </summary>
        public async Task<ServiceResponse> setDebtsParcelOption(SetDebtsParcelOptionsRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment servicePath = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    var tokenResponse = await CallToken(servicePath);
                    if (!string.IsNullOrEmpty(tokenResponse))
                    {
                        PrepareClient(tokenResponse);
                        var contentDocument = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        HttpResponseMessage setDebtsParcelOptionsRequest = await HttpClient.PostAsync(getURLServices(servicePath, ObjetctModelEnvironment.UPDATE_PATH), contentDocument);
                        string responseContentList = await setDebtsParcelOptionsRequest.Content.ReadAsStringAsync();
                        if (setDebtsParcelOptionsRequest.StatusCode == HttpStatusCode.OK)
                        {
                            var responseParse = JObject.Parse(responseContentList);
                            var resultCode = responseParse["Body"]["CodigoResultado"].ToString();
                            if (resultCode == "100")
                            {
                                SetDebtsParcelOptionsResponse response = JsonConvert.DeserializeObject<SetDebtsParcelOptionsResponse>(responseContentList);
                                serviceResponse.Message = setDebtsParcelOptionsRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, responseParse);
                            }
                        }
                        else if (setDebtsParcelOptionsRequest.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Empties the cached token without repeating the update.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            PrepareHttpError(ref serviceResponse, setDebtsParcelOptionsRequest);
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
                PrepareReponseException(ref serviceResponse, e);
            }

            return serviceResponse;
        }
    }
}
