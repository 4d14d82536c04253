/*
 * Sends payment-related JSON requests (debt payment documents, client profile, payment history,
 * payment points, receipts, new payment dates, and ATS creation and validation) by HTTP POST to
 * one configured environment, and wraps each outcome in a ServiceResponse. Every public call
 * follows the same order: check the network, resolve the ModelEnvironment from the runtime type
 * through TYPE_SERVICE and SERVICE_URL, get a token, configure the HttpClient member with it, then
 * post to either the RETRIEVE_PATH or the CREATE_PATH URL. A 200 reply counts as a success only
 * when the body's result code is one the method accepts, and for some methods the accepted codes
 * depend on the SistemaOrigen value in the outgoing request header. A 401 reply blanks the token
 * stored for this service type and passes RetryUnauthorized a lambda that repeats the same call.
 * Other statuses, and any thrown exception, are turned into error responses by helper methods.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Data.models.Environment;
using Data.models.Request.Debt.Create;
using Data.models.Request.Payment.Create;
using Data.models.Request.Payment.Retrieve;
using Data.models.Response.Payment.Create;
using Data.models.Response.Payment.Retrieve;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data.services.Delegate
{
    /// <summary>
    /// The members used below without qualification, such as Instance, HttpClient,
    /// GetNetworkStatus, CallToken, PrepareClient and the Prepare helpers, are not declared in this
    /// class and come through the ServiceBase base class.
    /// </summary>
    public sealed class PaymentServiceDelegate : ServiceBase<PaymentServiceDelegate>
    {
        /// <summary>
        /// The constructor has no access modifier, so it is private and no code outside this class
        /// can create an instance.
        /// </summary>
        PaymentServiceDelegate()
        {
        }

        #region Create payment date SET_DEUDA_EC_PAYMENT_DOCUMENT

        /// <summary>
        /// Metodo para SET_DEUDA_EC_PAYMENT_DOCUMENT
        /// </summary>
        /// <returns>ServiceResponse</returns>
        public async Task<ServiceResponse> SetDebtECPaymentDocument(
            SetDeudaECPaymentDocumentRequest objRequest)
        {
            // The request is serialized with default settings, so null properties are written as
            // JSON nulls, unlike the requests built with NullValueHandling.Ignore further down.
            // All network, token and status handling happens in CallServiceSetDebtPaymentDocument.
            string jsonObjRequest = JsonConvert.SerializeObject(objRequest);
            return await CallServiceSetDebtPaymentDocument(jsonObjRequest).ConfigureAwait(continueOnCapturedContext: false);
        }

        #endregion

        #region Get Profile Client

        /// <summary>
        /// Metodo para consultar la informacion general del cliente
        /// </summary>
        /// <returns>ServiceResponse</returns>
        public async Task<ServiceResponse> GetPaymentProfile(GetPaymentProfileRequest request)
        {
            // The response starts empty and is filled in along each path; the early returns for no
            // network or no token hand it back in whatever state those paths leave it.
            var serviceResponse = new ServiceResponse();
            try
            {
                // Checking connectivity first skips both the token request and the POST when
                // offline. PrepareNoInternetResponse sets the fields the caller sees in that case.
                if (!GetNetworkStatus())
                {
                    MasterBase.PrepareNoInternetResponse(serviceResponse);
                    return serviceResponse;
                }
                // The runtime type is the key for all three lookups in this method: TYPE_SERVICE
                // maps it to a service entry, SERVICE_URL maps that entry to the ModelEnvironment,
                // and tokensServices holds the token kept for it.
                Type typeService = Instance.GetType();
                ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[typeService]];
                string token = await CallToken(modelEnvironment).ConfigureAwait(false);
                // An empty or null token ends the call at once, and no field of the response is
                // set on this path, so the caller gets the values the response was constructed
                // with.
                if (string.IsNullOrEmpty(token))
                    return serviceResponse;
                // PrepareClient receives the token before the POST, so the HttpClient is
                // configured before this request is sent.
                PrepareClient(token);
                string jsonObjRequest = JsonConvert.SerializeObject(request);
                // The body is sent as UTF-8 text with content type application/json.
                var httpContent = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                // Profile queries go to the RETRIEVE_PATH endpoint of the resolved environment,
                // the same endpoint used for history, payment points, receipts and ATS validation.
                HttpResponseMessage requestPaymentRetrieve = await HttpClient.PostAsync(
                    getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH),
                    httpContent).ConfigureAwait(continueOnCapturedContext: false);
                // The body is read before the status switch, so it is already in hand for every
                // branch, though only the OK branch parses it.
                string json = await requestPaymentRetrieve.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                // Three outcomes are told apart: 200 parses the body, 401 clears the token and
                // retries, and every other status, such as 404 or 500, goes to PrepareHttpError
                // without parsing.
                switch (requestPaymentRetrieve.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        // Unlike the other methods, this one reads the result code through the
                        // typed GetPaymentProfileResponse model at Body.Result, not through a
                        // JObject at Body.CodigoResultado. A reply without a Body raises a
                        // NullReferenceException, which the catch below turns into an exception
                        // response.
                        GetPaymentProfileResponse responseBody = JsonConvert.DeserializeObject<GetPaymentProfileResponse>(json);
                        // Only the exact string "000" counts as success. For example, "0" or "00"
                        // falls through to PrepareHttpError, which receives the HTTP message
                        // (status 200) rather than the parsed body.
                        if (responseBody.Body.Result == "000")
                        {
                            // The same JSON is deserialized a second time, and this second object
                            // becomes ResponseBody.
                            GetPaymentProfileResponse jsonDataResponse = JsonConvert.DeserializeObject<GetPaymentProfileResponse>(json);
                            serviceResponse.Message = requestPaymentRetrieve.StatusCode.ToString();
                            serviceResponse.ResponseBody = jsonDataResponse;
                            // A StatusCode of 0 with Success set to true marks a business-level
                            // success in every method of this class.
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                            break;
                        }
                        PrepareHttpError(serviceResponse, requestPaymentRetrieve);
                        break;
                    case System.Net.HttpStatusCode.Unauthorized:
                        // The token stored for this service type is cleared before the retry, so
                        // the rejected token is no longer held under this key when the lambda
                        // re-enters GetPaymentProfile and reaches CallToken again.
                        ServiceDataManager.tokensServices[typeService] = string.Empty;
                        // RetryUnauthorized receives a lambda that repeats the whole method with
                        // the same request object, together with the current response and the 401
                        // message. Its result replaces serviceResponse.
                        serviceResponse = await RetryUnauthorized(() => GetPaymentProfile(request), serviceResponse, requestPaymentRetrieve);
                        break;
                    default:
                        PrepareHttpError(serviceResponse, requestPaymentRetrieve);
                        break;
                }
            }
            catch (Exception httpException)
            {
                // Any exception from the network check onward is turned into the response by
                // PrepareReponseException instead of reaching the caller. This includes a failed
                // POST, a reply that is not JSON, and missing JSON nodes.
                PrepareReponseException(serviceResponse, httpException);
            }
            return serviceResponse;
        }

        #endregion

        #region Get historical payment information

        /// <summary>
        /// Metodo para consultar la informacion de pagos historicos
        /// </summary>
        /// <returns>ServiceResponse</returns>
        public async Task<ServiceResponse> GetHistoricalPayment(GetHistoricalPaymentsRequest request)
        {
            // The two GetHistoricalPayment overloads differ only in the request model. Both hand
            // the serialized JSON to CallServiceGetHistoricalPayment, whose success rules depend
            // on the Header.SistemaOrigen value the model writes.
            string jsonObjRequest = JsonConvert.SerializeObject(request);
            return await CallServiceGetHistoricalPayment(jsonObjRequest).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Metodo para consultar la informacion de pagos historicos FARO
        /// </summary>
        /// <returns>ServiceResponse</returns>
        public async Task<ServiceResponse> GetHistoricalPayment(GetHistoricalPaymentsRequestFaro request)
        {
            // The FARO request model takes the same path, so the SistemaOrigen value it serializes
            // decides which result codes are accepted.
            string jsonObjRequest = JsonConvert.SerializeObject(request);
            return await CallServiceGetHistoricalPayment(jsonObjRequest).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Llama al servicio que registra el documento de pago
        /// de la deuda
        /// </summary>
        /// <param name="jsonObjRequest">Json request</param>
        /// <returns>Service Response</returns>
        public async Task<ServiceResponse> CallServiceSetDebtPaymentDocument(string jsonObjRequest)
        {
            // The JSON arrives already serialized, so this method never sees the request model and
            // works only on the string.
            var serviceResponse = new ServiceResponse();
            try
            {
                if (!GetNetworkStatus())
                {
                    MasterBase.PrepareNoInternetResponse(serviceResponse);
                    return serviceResponse;
                }
                Type typeService = Instance.GetType();
                ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[typeService]];
                string token = await CallToken(modelEnvironment).ConfigureAwait(false);
                if (string.IsNullOrEmpty(token))
                    return serviceResponse;
                PrepareClient(token);
                var httpContent = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                // Registering a payment document posts to CREATE_PATH, not RETRIEVE_PATH.
                HttpResponseMessage requestSetDebtPaymentDocument = await HttpClient.PostAsync(
                    getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH),
                    httpContent).ConfigureAwait(continueOnCapturedContext: false);
                string json = await requestSetDebtPaymentDocument.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                switch (requestSetDebtPaymentDocument.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:

                        // The reply is first parsed as a JObject so the result code can be checked
                        // before a model is chosen. A missing Body or CodigoResultado node throws
                        // a NullReferenceException, which is caught below.
                        JObject jObject = JObject.Parse(json);
                        string codigoResultado = jObject["Body"]["CodigoResultado"].ToString();
                        // ValidationSwitch records whether an accepted code was seen. The success
                        // fields are set only after the 009 check, so a 009 reply can never be
                        // reported as a success.
                        bool ValidationSwitch = false;
                        // Only "100" is accepted here; for example, "0" or "000" leads to
                        // PrepareErrorResponse.
                        if (codigoResultado == "100")
                        {
                            ValidationSwitch = true;
                            SetDebtECPaymentDocumentResponse jsonDataResponse =
                                    JsonConvert.DeserializeObject<SetDebtECPaymentDocumentResponse>(json);
                            // The typed SetDebtECPaymentDocumentResponse is stored now, but
                            // Success and StatusCode are set further down, after the 009 check.
                            serviceResponse.ResponseBody = jsonDataResponse;
                        }

                        // Code "009" is kept apart from general errors. The code becomes Message,
                        // the service's DescripcionResultado text becomes ResponseBody (a string,
                        // not a model), StatusCode is set to -100, and the method returns at once
                        // without calling PrepareErrorResponse.
                        if (codigoResultado == "009")
                        {
                            serviceResponse.Message = jObject["Body"]["CodigoResultado"].ToString();
                            serviceResponse.ResponseBody = jObject["Body"]["DescripcionResultado"].ToString();
                            serviceResponse.StatusCode = -100;
                            serviceResponse.Success = false;
                            return serviceResponse;
                        }

                        if (ValidationSwitch)
                        {
                            serviceResponse.Message = requestSetDebtPaymentDocument.StatusCode.ToString();
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else
                        {
                            // Any other code is passed to PrepareErrorResponse along with the
                            // parsed body rather than the HTTP message.
                            PrepareErrorResponse(serviceResponse, jObject);
                        }
                        break;

                    case System.Net.HttpStatusCode.Unauthorized:
                        ServiceDataManager.tokensServices[typeService] = string.Empty;
                        // The retry lambda reuses the JSON string that was already serialized, so
                        // exactly the same body is posted again.
                        serviceResponse = await RetryUnauthorized(() => CallServiceSetDebtPaymentDocument(jsonObjRequest), serviceResponse, requestSetDebtPaymentDocument);
                        break;

                    default:
                        PrepareHttpError(serviceResponse, requestSetDebtPaymentDocument);
                        break;
                }
            }
            catch (Exception httpException)
            {
                PrepareReponseException(serviceResponse, httpException);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Llama al servicio que procesa el json a objeto del 
        /// HIstorico para obtener la informacion de los pagos
        /// </summary>
        /// <param name="jsonObjRequest">Json request</param>
        /// <returns>Service Response</returns>
        public async Task<ServiceResponse> CallServiceGetHistoricalPayment(string jsonObjRequest)
        {
            var serviceResponse = new ServiceResponse();
            try
            {
                if (!GetNetworkStatus())
                {
                    MasterBase.PrepareNoInternetResponse(serviceResponse);
                    return serviceResponse;
                }
                Type typeService = Instance.GetType();
                ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[typeService]];
                string token = await CallToken(modelEnvironment).ConfigureAwait(false);
                if (string.IsNullOrEmpty(token))
                    return serviceResponse;
                PrepareClient(token);
                // The string from the GetHistoricalPayment overloads is posted as it is, with no
                // further serialization.
                var httpContent = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                HttpResponseMessage requestPaymentRetrieve = await HttpClient.PostAsync(
                    getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH),
                    httpContent).ConfigureAwait(continueOnCapturedContext: false);
                string json = await requestPaymentRetrieve.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                switch (requestPaymentRetrieve.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        // SistemaOrigen is read back from the outgoing request JSON, not from the
                        // reply, and only on a 200 reply. A request without a Header object
                        // therefore throws here, after the POST has succeeded, and ends in the
                        // catch. If Header exists but has no SistemaOrigen, Convert.ToString
                        // yields an empty string and no source branch below matches.
                        string jsonSOrigen = Convert.ToString(JObject.Parse(jsonObjRequest)["Header"]["SistemaOrigen"]);
                        JObject jObject = JObject.Parse(json);
                        string codigoResultado = jObject["Body"]["CodigoResultado"].ToString();
                        // The accepted codes differ per source system: CH and OH accept "0" or
                        // "000", EDEL accepts "100", COD accepts "0", and CELG accepts "SUC001".
                        // For example, SistemaOrigen "COD" with code "000" matches nothing and
                        // becomes an error response.
                        bool ValidationSwitch = false;
                        if (jsonSOrigen == "CH")
                        {
                            if (codigoResultado == "0" || codigoResultado == "000")
                            {
                                ValidationSwitch = true;
                                // Every accepted source system is deserialized into the same
                                // GetHistoricalPaymentsResponse model; only the accepted codes
                                // vary.
                                GetHistoricalPaymentsResponse jsonDataResponse =
                                    JsonConvert.DeserializeObject<GetHistoricalPaymentsResponse>(json);
                                serviceResponse.ResponseBody = jsonDataResponse;
                            }
                        }

                        // These checks are separate if statements, not else-ifs. Each one tests a
                        // different SistemaOrigen value, so at most one of them can match.
                        if (jsonSOrigen == "EDEL" && codigoResultado == "100")
                        {
                            ValidationSwitch = true;
                            GetHistoricalPaymentsResponse jsonDataResponse =
                                JsonConvert.DeserializeObject<GetHistoricalPaymentsResponse>(json);
                            serviceResponse.ResponseBody = jsonDataResponse;
                        }

                        if (jsonSOrigen == "COD" && codigoResultado == "0")
                        {
                            ValidationSwitch = true;
                            GetHistoricalPaymentsResponse jsonDataResponse =
                                JsonConvert.DeserializeObject<GetHistoricalPaymentsResponse>(json);
                            serviceResponse.ResponseBody = jsonDataResponse;
                        }
                        if (jsonSOrigen == "CELG" && codigoResultado == "SUC001")
                        {
                            ValidationSwitch = true;
                            GetHistoricalPaymentsResponse jsonDataResponse =
                                JsonConvert.DeserializeObject<GetHistoricalPaymentsResponse>(json);
                            serviceResponse.ResponseBody = jsonDataResponse;
                        }
                        // OH accepts the same two codes as CH. Only the order of comparison
                        // differs, which does not change the outcome.
                        if (jsonSOrigen == "OH")
                        {
                            if (codigoResultado == "000" || codigoResultado == "0")
                            {
                                ValidationSwitch = true;
                                GetHistoricalPaymentsResponse jsonDataResponse =
                                    JsonConvert.DeserializeObject<GetHistoricalPaymentsResponse>(json);
                                serviceResponse.ResponseBody = jsonDataResponse;
                            }
                        }

                        // The 009 check runs after the source checks and takes precedence over
                        // them. For any source system it returns StatusCode -100 with the
                        // description text as ResponseBody.
                        if (codigoResultado == "009")
                        {
                            serviceResponse.Message = jObject["Body"]["CodigoResultado"].ToString();
                            serviceResponse.ResponseBody = jObject["Body"]["DescripcionResultado"].ToString();
                            serviceResponse.StatusCode = -100;
                            serviceResponse.Success = false;
                            return serviceResponse;
                        }
                        
                        if (ValidationSwitch)
                        {
                            serviceResponse.Message = requestPaymentRetrieve.StatusCode.ToString();
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else
                        {
                            // A 200 reply whose code no source branch accepted, for example EDEL
                            // with "0", is passed with the parsed body to PrepareErrorResponse.
                            PrepareErrorResponse(serviceResponse, jObject);
                        }
                        break;

                    case System.Net.HttpStatusCode.Unauthorized:
                        ServiceDataManager.tokensServices[typeService] = string.Empty;
                        // The retry lambda repeats the call with the same serialized string, so
                        // SistemaOrigen and every other field stay unchanged.
                        serviceResponse = await RetryUnauthorized(() => CallServiceGetHistoricalPayment(jsonObjRequest), serviceResponse, requestPaymentRetrieve);
                        break;

                    default:
                        // For non-200, non-401 statuses the body is not parsed; PrepareHttpError
                        // works from the HTTP message.
                        PrepareHttpError(serviceResponse, requestPaymentRetrieve);
                        break;
                }
            }
            catch (Exception httpException)
            {
                PrepareReponseException(serviceResponse, httpException);
            }
            return serviceResponse;
        }

        #endregion

        #region Get points of payment

        /// <summary>
        /// Metodo para consultar la informacion de los puntos de pago
        /// </summary>
        /// <returns>ServiceResponse</returns>
        public async Task<ServiceResponse> GetPaymentPoints(GetPaymentPointsRequest request)
        {
            var serviceResponse = new ServiceResponse();
            try
            {
                if (!GetNetworkStatus())
                {
                    MasterBase.PrepareNoInternetResponse(serviceResponse);
                    return serviceResponse;
                }
                Type typeService = Instance.GetType();
                ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[typeService]];
                string token = await CallToken(modelEnvironment).ConfigureAwait(false);
                if (string.IsNullOrEmpty(token))
                    return serviceResponse;
                PrepareClient(token);
                // The request is serialized with default settings, so null properties are sent as
                // JSON nulls.
                string jsonObjRequest = JsonConvert.SerializeObject(request);
                var httpContent = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                HttpResponseMessage requestPaymentRetrieve = await HttpClient.PostAsync(
                    getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH),
                    httpContent).ConfigureAwait(continueOnCapturedContext: false);
                string json = await requestPaymentRetrieve.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                switch (requestPaymentRetrieve.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        JObject jObject = JObject.Parse(json);
                        string codigoResultado = jObject["Body"]["CodigoResultado"].ToString();
                        // Both "0" and "200" count as success here. "200" is compared as the
                        // body's result code string, not as the HTTP status, which is already OK
                        // in this branch.
                        if (codigoResultado == "0" || codigoResultado == "200")
                        {
                            // The typed model is built only after the code check, so a failure
                            // reply is never deserialized into GetPaymentPointsResponse.
                            GetPaymentPointsResponse jsonDataResponse = JsonConvert.DeserializeObject<GetPaymentPointsResponse>(json);
                            serviceResponse.Message = requestPaymentRetrieve.StatusCode.ToString();
                            serviceResponse.ResponseBody = jsonDataResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else
                        {
                            // A non-matching code goes with the parsed body to
                            // PrepareErrorResponse. This class uses PrepareHttpError only for
                            // non-200 statuses and in the profile call.
                            PrepareErrorResponse(serviceResponse, jObject);
                        }
                        break;
                    case System.Net.HttpStatusCode.Unauthorized:
                        ServiceDataManager.tokensServices[typeService] = string.Empty;
                        // The retry lambda re-serializes the same request object when the method
                        // runs again.
                        serviceResponse = await RetryUnauthorized(() => GetPaymentPoints(request), serviceResponse, requestPaymentRetrieve);
                        break;
                    default:
                        PrepareHttpError(serviceResponse, requestPaymentRetrieve);
                        break;
                }
            }
            catch (Exception httpException)
            {
                PrepareReponseException(serviceResponse, httpException);
            }
            return serviceResponse;
        }

        #endregion

        #region Get historical payment information

        /// <summary>
        /// Metodo para consultar la informacion del comprobante de pago
        /// </summary>
        /// <returns>ServiceResponse</returns>
        public async Task<ServiceResponse> GetPaymentReceipt(GetPaymentsReceiptRequest request)
        {
            var serviceResponse = new ServiceResponse();
            try
            {
                if (!GetNetworkStatus())
                {
                    MasterBase.PrepareNoInternetResponse(serviceResponse);
                    return serviceResponse;
                }
                Type typeService = Instance.GetType();
                ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[typeService]];
                string token = await CallToken(modelEnvironment).ConfigureAwait(false);
                if (string.IsNullOrEmpty(token))
                    return serviceResponse;
                PrepareClient(token);
                string jsonObjRequest = JsonConvert.SerializeObject(request);
                var httpContent = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                HttpResponseMessage requestPaymentRetrieve = await HttpClient.PostAsync(
                    getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH),
                    httpContent).ConfigureAwait(continueOnCapturedContext: false);
                string json = await requestPaymentRetrieve.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                switch (requestPaymentRetrieve.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        JObject jObject = JObject.Parse(json);
                        string codigoResultado = jObject["Body"]["CodigoResultado"].ToString();
                        // Only "0" is accepted here; for example, "000" produces an error
                        // response, even though other methods in this class accept it.
                        if (codigoResultado == "0")
                        {
                            // The receipt reply is deserialized into
                            // GetHistoricalPaymentsResponse, the same model used for payment
                            // history.
                            GetHistoricalPaymentsResponse jsonDataResponse = JsonConvert.DeserializeObject<GetHistoricalPaymentsResponse>(json);
                            serviceResponse.Message = requestPaymentRetrieve.StatusCode.ToString();
                            serviceResponse.ResponseBody = jsonDataResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else
                        {
                            PrepareErrorResponse(serviceResponse, jObject);
                        }
                        break;
                    case System.Net.HttpStatusCode.Unauthorized:
                        ServiceDataManager.tokensServices[typeService] = string.Empty;
                        // The token for this service type is cleared on the line above before the
                        // retry, as in the other methods.
                        serviceResponse = await RetryUnauthorized(() => GetPaymentReceipt(request), serviceResponse, requestPaymentRetrieve);
                        break;
                    default:
                        PrepareHttpError(serviceResponse, requestPaymentRetrieve);
                        break;
                }
            }
            catch (Exception httpException)
            {
                PrepareReponseException(serviceResponse, httpException);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Metodo para generar el pago
        /// </summary>
        /// <returns>ServiceResponse</returns>
        public async Task<ServiceResponse> CreatePaymentReceipt(CreatePaymentReceiptRequestFaro request)
        {
            var serviceResponse = new ServiceResponse();
            try
            {
                if (!GetNetworkStatus())
                {
                    MasterBase.PrepareNoInternetResponse(serviceResponse);
                    return serviceResponse;
                }
                Type typeService = Instance.GetType();
                ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[typeService]];
                string token = await CallToken(modelEnvironment).ConfigureAwait(false);
                if (string.IsNullOrEmpty(token))
                    return serviceResponse;
                PrepareClient(token);
                // NullValueHandling.Ignore leaves out every property whose value is null, so an
                // unset optional field sends no key instead of "field": null. This matters below:
                // if SistemaOrigen is null it is omitted, the lookup reads an empty string, and
                // the OH branch is skipped.
                string jsonObjRequest = JsonConvert.SerializeObject(request,new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                var httpContent = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                // Generating a payment posts to CREATE_PATH.
                HttpResponseMessage requestNewRequest = await HttpClient.PostAsync(
                    getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH),
                    httpContent).ConfigureAwait(continueOnCapturedContext: false);
                string json = await requestNewRequest.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                switch (requestNewRequest.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        // As in the history call, the source system comes from the outgoing
                        // request JSON and is parsed only after a 200 reply.
                        string jsonSOrigen = Convert.ToString(JObject.Parse(jsonObjRequest)["Header"]["SistemaOrigen"]);
                        JObject jObject = JObject.Parse(json);
                        string codigoResultado = jObject["Body"]["CodigoResultado"].ToString();
                        bool ValidationSwitch = false;
                        // The branches split on OH. Any other source accepts only "0" and gets
                        // CreatePaymentResponseResponse, while OH accepts "0" or "000" and gets
                        // the CreatePaymentResponseResponseFaro model. For example, a non-OH reply
                        // with "000" fails, while an OH reply with "000" succeeds.
                        if (codigoResultado == "0" && jsonSOrigen != "OH")
                        {
                            ValidationSwitch = true;
                            CreatePaymentResponseResponse createPaymentResponse = JsonConvert.DeserializeObject<CreatePaymentResponseResponse>(json);
                            serviceResponse.ResponseBody = createPaymentResponse;
                        }

                        if (jsonSOrigen == "OH")
                        {
                            if (codigoResultado == "0" || codigoResultado == "000")
                            {
                                ValidationSwitch = true;
                                CreatePaymentResponseResponseFaro createPaymentResponse = JsonConvert.DeserializeObject<CreatePaymentResponseResponseFaro>(json);
                                serviceResponse.ResponseBody = createPaymentResponse;
                            }
                        }

                        // Success fields are set only if one of the two branches stored a model.
                        // Otherwise the parsed body goes to PrepareErrorResponse; there is no
                        // separate 009 handling in this method.
                        if (ValidationSwitch)
                        {
                            serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else
                        {
                            PrepareErrorResponse(serviceResponse, jObject);
                        }
                        break;
                    case System.Net.HttpStatusCode.Unauthorized:
                        ServiceDataManager.tokensServices[typeService] = string.Empty;
                        // The retry lambda re-serializes the same request object, with null
                        // properties again left out.
                        serviceResponse = await RetryUnauthorized(() => CreatePaymentReceipt(request), serviceResponse, requestNewRequest);
                        break;
                    default:
                        PrepareHttpError(serviceResponse, requestNewRequest);
                        break;
                }
            }
            catch (Exception httpException)
            {
                PrepareReponseException(serviceResponse, httpException);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Metodo para generar la nueva fecha de pago
        /// </summary>
        /// <returns>ServiceResponse</returns>
        public async Task<ServiceResponse> CreateNewPaymentDate(CreateNewPaymentDateRequest request)
        {
            var serviceResponse = new ServiceResponse();
            try
            {
                if (!GetNetworkStatus())
                {
                    MasterBase.PrepareNoInternetResponse(serviceResponse);
                    return serviceResponse;
                }
                Type typeService = Instance.GetType();
                ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[typeService]];
                string token = await CallToken(modelEnvironment).ConfigureAwait(false);
                if (string.IsNullOrEmpty(token))
                    return serviceResponse;
                PrepareClient(token);
                // As in CreatePaymentReceipt, null properties are dropped from the body.
                string jsonObjRequest = JsonConvert.SerializeObject(request, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                var httpContent = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                // A new payment date is requested through the CREATE_PATH endpoint.
                HttpResponseMessage requestNewRequest = await HttpClient.PostAsync(
                    getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH),
                    httpContent).ConfigureAwait(continueOnCapturedContext: false);
                string json = await requestNewRequest.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                switch (requestNewRequest.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        JObject jObject = JObject.Parse(json);
                        string codigoResultado = jObject["Body"]["CodigoResultado"].ToString();
                        // "ERR000" and "ERR006" are treated as successes alongside "0": the reply
                        // is deserialized and StatusCode is set to 0. Any other code goes to
                        // PrepareErrorResponse.
                        if (codigoResultado == "0" || codigoResultado == "ERR000" || codigoResultado == "ERR006")
                        {
                            CreateNewPaymentDateResponse? createPaymentResponse = JsonConvert.DeserializeObject<CreateNewPaymentDateResponse>(json);
                            serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                            serviceResponse.ResponseBody = createPaymentResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else
                        {
                            PrepareErrorResponse(serviceResponse, jObject);
                        }
                        break;
                    case System.Net.HttpStatusCode.Unauthorized:
                        ServiceDataManager.tokensServices[typeService] = string.Empty;
                        // Here the retry result is returned directly instead of being assigned and
                        // falling through to the final return. The effect is the same, since
                        // nothing after the switch changes the response.
                        return await RetryUnauthorized(() => CreateNewPaymentDate(request), serviceResponse, requestNewRequest);
                    default:
                        PrepareHttpError(serviceResponse, requestNewRequest);
                        break;
                }
            }
            catch (Exception httpException)
            {
                PrepareReponseException(serviceResponse, httpException);
            }
            return serviceResponse;
        }


        /// <summary>
        /// Creates an ATS record from the FARO request model by posting to CREATE_PATH. It keeps
        /// the same network, token, retry and error flow as the other methods, and accepts result
        /// codes "0", "ERR000" and "000".
        /// </summary>
        public async Task<ServiceResponse> CreateAts(CreateAtsRequestFaro request)
        {
            var serviceResponse = new ServiceResponse();
            try
            {
                if (!GetNetworkStatus())
                {
                    MasterBase.PrepareNoInternetResponse(serviceResponse);
                    return serviceResponse;
                }

                Type typeService = Instance.GetType();
                ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[typeService]];
                string token = await CallToken(modelEnvironment).ConfigureAwait(false);
                if (string.IsNullOrEmpty(token))
                    return serviceResponse;
                PrepareClient(token);
                // Null properties of the request are omitted from the serialized body.
                string jsonObjRequest = JsonConvert.SerializeObject(request, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                // Writes the serialized request body, prefixed with the method name, to standard
                // output before it is sent.
                System.Console.WriteLine("CreateAts jsonObjRequest" + jsonObjRequest);
                var httpContent = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");

                HttpResponseMessage requestNewRequest = await
                    HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH),
                        httpContent).ConfigureAwait(continueOnCapturedContext: false);
                string json = await requestNewRequest.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);

                switch (requestNewRequest.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        JObject jObject = JObject.Parse(json);
                        string codigoResultado = jObject["Body"]["CodigoResultado"].ToString();
                        // Three codes count as success here; "ERR006", which CreateNewPaymentDate
                        // accepts, is not among them and leads to PrepareErrorResponse.
                        if (codigoResultado == "0" || codigoResultado == "ERR000" || codigoResultado == "000")
                        {
                            CreateAtsResponse? createAtsResponse = JsonConvert.DeserializeObject<CreateAtsResponse>(json);
                            serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                            serviceResponse.ResponseBody = createAtsResponse;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else
                            PrepareErrorResponse(serviceResponse, jObject);
                        break;

                    case System.Net.HttpStatusCode.Unauthorized:
                        ServiceDataManager.tokensServices[typeService] = string.Empty;
                        // The retry result is returned straight away, skipping the break and the
                        // final return.
                        return await RetryUnauthorized(() => CreateAts(request), serviceResponse, requestNewRequest);

                    default:
                        PrepareHttpError(serviceResponse, requestNewRequest);
                        break;
                }
            }
            catch (Exception httpException)
            {
                // A failure to parse the reply, for example a non-JSON error page with status 200,
                // ends here.
                PrepareReponseException(serviceResponse, httpException);
            }
            return serviceResponse;
        }

        #endregion

        /// <summary>
        /// Validates an ATS by posting to RETRIEVE_PATH. The request is typed as object, so any
        /// value compiles, but a success needs its serialized JSON to carry Header.SistemaOrigen
        /// equal to "OH".
        /// </summary>
        public async Task<ServiceResponse> GetValidateATS(object request)
        {
            var serviceResponse = new ServiceResponse();
            try
            {
                if (!GetNetworkStatus())
                {
                    MasterBase.PrepareNoInternetResponse(serviceResponse);
                    return serviceResponse;
                }
                Type typeService = Instance.GetType();
                ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[typeService]];
                string token = await CallToken(modelEnvironment).ConfigureAwait(false);
                if (string.IsNullOrEmpty(token))
                    return serviceResponse;
                PrepareClient(token);
                // The request is serialized with default settings, so null properties are kept. If
                // the object serializes to something other than a JSON object, the JObject.Parse
                // of it in the OK branch throws and the catch handles it.
                string jsonObjRequest = JsonConvert.SerializeObject(request);
                var httpContent = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                HttpResponseMessage requestPaymentRetrieve = await HttpClient.PostAsync(
                    getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH),
                    httpContent).ConfigureAwait(continueOnCapturedContext: false);
                string json = await requestPaymentRetrieve.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                switch (requestPaymentRetrieve.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                        // As elsewhere, the source system is read from the outgoing JSON only
                        // after the reply comes back with status 200.
                        string jsonSOrigen = Convert.ToString(JObject.Parse(jsonObjRequest)["Header"]["SistemaOrigen"]);
                        JObject jObject = JObject.Parse(json);
                        string codigoResultado = jObject["Body"]["CodigoResultado"].ToString();
                        bool ValidationSwitch = false;

                        // Only the OH source is accepted, and its result code is not compared with
                        // any list, so a 200 reply from OH is deserialized into
                        // GetValidateATSResponse whatever value its CodigoResultado node holds.
                        // Any other source system goes to PrepareErrorResponse, and a 009 code
                        // gets no separate handling here.
                        if (jsonSOrigen == "OH" && codigoResultado != null)
                        {
                            ValidationSwitch = true;
                            GetValidateATSResponse jsonDataResponse =
                                JsonConvert.DeserializeObject<GetValidateATSResponse>(json);
                            serviceResponse.ResponseBody = jsonDataResponse;
                        }

                        if (ValidationSwitch)
                        {
                            serviceResponse.Message = requestPaymentRetrieve.StatusCode.ToString();
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else
                        {
                            PrepareErrorResponse(serviceResponse, jObject);
                        }
                        break;
                    case System.Net.HttpStatusCode.Unauthorized:
                        ServiceDataManager.tokensServices[typeService] = string.Empty;
                        // The retry lambda passes the same object back in, so it is serialized
                        // again on the repeated call.
                        serviceResponse = await RetryUnauthorized(() => GetValidateATS(request), serviceResponse, requestPaymentRetrieve);
                        break;
                    default:
                        PrepareHttpError(serviceResponse, requestPaymentRetrieve);
                        break;
                }
            }
            catch (Exception httpException)
            {
                // Exceptions from the lookups, the POST or the JSON parsing are turned into the
                // response here, so the method always returns a ServiceResponse rather than
                // throwing.
                PrepareReponseException(serviceResponse, httpException);
            }
            return serviceResponse;
        }
    }
}
