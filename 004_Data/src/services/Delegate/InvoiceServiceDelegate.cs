/*
 * Wraps a remote invoice service behind async methods that each post one JSON request and return a
 * Result.ServiceResponse instead of throwing. Every method follows the same path: check the
 * network, look up the environment for this service type, get a token, prepare the HttpClient
 * member with it, post the serialized request to the create, retrieve, update or delete path, then
 * read Body.CodigoResultado from the reply to decide success. Which result codes count as success
 * differs per method, and for some retrieves also per SistemaOrigen in the request header. A 401
 * empties the token cached in ServiceDataManager.tokensServices for this type and re-runs the same
 * method through RetryUnauthorized. Other HTTP statuses, a missing network and exceptions are
 * turned into error responses by inherited helpers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net;
using Newtonsoft.Json;
using Data.services.Properties;
using Data.services.Caching;
using Data.models.Environment;
using Data.models.Response.Invoice.Create;
using Data.models.Response.Invoice.Retrieve;
using Data.models.Response.Invoice.Update;
using Data.models.Request.Invoice.Retrieve;
using Data.models.Request.Invoice.Create;
using Newtonsoft.Json.Linq;
using Data.models.Request.Invoice.Update;
using Data.models.Request.Invoice.Delete;
using Data.services.Base;

namespace Data.services.Delegate
{
    /// <summary>
    /// Invoice service delegate
    /// </summary>
    public sealed class InvoiceServiceDelegate : ServiceBase<InvoiceServiceDelegate>
    {
        /// <summary>
        /// Private, so no caller can build another object with new. None of the methods below use
        /// fields of this class; configuration and the cached token are reached through Instance
        /// and its runtime type.
        /// </summary>
        private InvoiceServiceDelegate()
        {
        }

        /// <summary>
        /// Subscribe to the digital invoice
        /// </summary>
        /// <returns>Created digital invoice</returns>
        /// <param name="request">Request.</param>
        public async Task<Result.ServiceResponse> SubcribeDigitalInvoice(SubscribeDigitalInvoiceRequest request)
        {
            // Created up front so that every path returns this one object. If CallToken yields an
            // empty or null token, none of the branches below run, and the object is returned
            // exactly as constructed, with none of its fields set here.
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            // The try covers the environment lookup, the token call, the post and the JSON
            // parsing. A missing configuration key, a network failure, malformed JSON, or a reply
            // without Body.CodigoResultado all end in PrepareReponseException instead of escaping
            // to the caller.
            try
            {
                // With no network, no token is fetched and nothing is posted. Only the no-internet
                // response is prepared.
                if (this.GetNetworkStatus())
                {

                    // Two dictionary lookups. The runtime type of Instance selects a service key
                    // in TYPE_SERVICE, and that key selects the environment in SERVICE_URL that
                    // getURLServices later turns into URLs. A type or key that is absent throws
                    // KeyNotFoundException, which the catch below handles.
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);

                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // Must run after the token is known and before PostAsync, because the post
                        // goes through the HttpClient member that this call prepares with the
                        // token.
                        PrepareClient(tokenService);

                        #region insert operation
                        // The whole request object is serialized with Newtonsoft's default
                        // settings and sent as UTF-8 text with the application/json media type.
                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // The subscribe variants post to CREATE_PATH of the environment. The
                        // retrieve methods use RETRIEVE_PATH, the updates UPDATE_PATH and the
                        // unsubscribe DELETE_PATH. No cancellation token is passed, so the wait is
                        // bounded only by the HttpClient's own Timeout.
                        var requestSubcribDigitalInvoiceRetrieve = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.CREATE_PATH), serializeRequest);

                        // The body is read before the status is checked, for every status. Only
                        // the 200 branch uses the text, which it parses twice: once to check the
                        // code and once into the typed response.
                        var responseContent = await requestSubcribDigitalInvoiceRetrieve.Content.ReadAsStringAsync();

                        // Only HTTP 200 leads to the result-code check. The service can answer 200
                        // and still report a failure in CodigoResultado, which then goes to
                        // PrepareErrorResponse.
                        if (requestSubcribDigitalInvoiceRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            // If Body or CodigoResultado is missing, the indexer yields null, and
                            // the next line throws NullReferenceException into the outer catch
                            // rather than reaching PrepareErrorResponse.
                            var resultJSON = JObject.Parse(responseContent);

                            // JToken.ToString returns the bare text, so both a numeric 0 and a
                            // string "0" in the reply pass. A string such as "00" or "000" does
                            // not match.
                            if (resultJSON["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                // everything is ok, service has answered
                                var subscribeDigitalInvoice = JsonConvert.DeserializeObject<SubscribeDigitalInvoiceResponse>(responseContent);

                                // Message carries the name of the HTTP status, "OK" on this
                                // branch, not text sent by the service.
                                standardResponse.Message = requestSubcribDigitalInvoiceRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = subscribeDigitalInvoice;
                                // StatusCode is the app-level code, 0 for plain success. Other
                                // methods use 2, 29 or 1 to mark a success that the caller may
                                // need to tell apart.
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestSubcribDigitalInvoiceRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // Clearing the cached token for this service type makes the next
                            // CallToken fetch a fresh one. The call then repeats in full with the
                            // same request, once: a 401 inside the retry comes back as an HTTP
                            // error.
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The lambda calls this same public method with the original request.
                            // The re-run therefore repeats the network check, environment lookup,
                            // token fetch and post from the start. The current response and the
                            // 401 message are handed to RetryUnauthorized with it.
                            standardResponse = await RetryUnauthorized(() => this.SubcribeDigitalInvoice(request), standardResponse, requestSubcribDigitalInvoiceRetrieve);
                        }
                        else
                        {
                            // Any status other than 200 or 401, for example 404 or 500, goes to
                            // PrepareHttpError together with the whole HttpResponseMessage. The
                            // result code is not looked at on this path.
                            standardResponse = PrepareHttpError(standardResponse, requestSubcribDigitalInvoiceRetrieve);
                        }
                        #endregion
                    }
                }
                else {
                    // Leaves the token cache and the HttpClient untouched.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {

                // Catches every exception type thrown inside the try, including those from the
                // awaited calls and from JSON parsing, and turns it into a response object for the
                // caller.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// Subscribe to the digital invoice
        /// </summary>
        /// <returns>Created digital invoice</returns>
        /// <param name="request">Request.</param>
        public async Task<Result.ServiceResponse> SubcribeDigitalInvoiceCL(SubscribeDigitalInvoiceRequestCL request)
        {
            // Same flow as SubcribeDigitalInvoice. The differences are the request type and an
            // extra result code that reports a partial success.
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {

                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);

                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        PrepareClient(tokenService);

                        #region insert operation
                        // Serializes SubscribeDigitalInvoiceRequestCL, so the posted JSON follows
                        // that type. The reply is still read as the same
                        // SubscribeDigitalInvoiceResponse as the other subscribe variants.
                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // Same CREATE_PATH as the other subscribe methods. Only the body sent
                        // differs.
                        var requestSubcribDigitalInvoiceRetrieve = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.CREATE_PATH), serializeRequest);

                        var responseContent = await requestSubcribDigitalInvoiceRetrieve.Content.ReadAsStringAsync();

                        if (requestSubcribDigitalInvoiceRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            var resultJSON = JObject.Parse(responseContent);
                            // Read once into a local so that each branch below compares the same
                            // string instead of walking the JSON again.
                            var tmpCodigoResultado = resultJSON["Body"]["CodigoResultado"].ToString();
                            // "0", or a numeric 0, is full success with StatusCode 0.
                            if (tmpCodigoResultado == "0")
                            {
                                // everything is ok, service has answered
                                var subscribeDigitalInvoice = JsonConvert.DeserializeObject<SubscribeDigitalInvoiceResponse>(responseContent);

                                standardResponse.Message = requestSubcribDigitalInvoiceRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = subscribeDigitalInvoice;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else if (tmpCodigoResultado == "29")
                            {
                                // everything is ok, but not all meter numbers where added to the digital bill
                                var subscribeDigitalInvoice = JsonConvert.DeserializeObject<SubscribeDigitalInvoiceResponse>(responseContent);

                                standardResponse.Message = requestSubcribDigitalInvoiceRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = subscribeDigitalInvoice;
                                //we give a soft error to show the popup
                                standardResponse.StatusCode = 29;
                                // Success stays true for 29. A caller that checks only Success
                                // sees no difference from code 0 and has to read StatusCode to
                                // tell the partial case apart.
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestSubcribDigitalInvoiceRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            // The cached token is emptied before the re-run, as in
                            // SubcribeDigitalInvoice. The lambda calls SubcribeDigitalInvoiceCL
                            // with the same CL request.
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            standardResponse = await RetryUnauthorized(() => this.SubcribeDigitalInvoiceCL(request), standardResponse, requestSubcribDigitalInvoiceRetrieve);
                        }
                        else
                        {
                            // Statuses other than 200 and 401 skip the result-code logic,
                            // including the soft 29 case.
                            standardResponse = PrepareHttpError(standardResponse, requestSubcribDigitalInvoiceRetrieve);
                        }
                        #endregion
                    }
                }
                else {
                    // No network: nothing is serialized or posted.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {

                // Exceptions from parsing or posting end here. This includes a reply whose Body
                // lacks CodigoResultado.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// A subscribe variant with its own request type. It accepts two success codes and, unlike
        /// the CL variant, never sets a partial-success StatusCode.
        /// </summary>
        public async Task<Result.ServiceResponse> SubcribeDigitalInvoiceBR(SubscribeDigitalInvoiceRequestBR request)
        {
            // As in the other methods, an empty token leaves this object unchanged when it is
            // returned.
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {

                    // Uses the same type-keyed lookup as the other subscribe methods, so all of
                    // them share one environment and one cached token entry.
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);

                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        PrepareClient(tokenService);

                        #region insert operation
                        // Serializes SubscribeDigitalInvoiceRequestBR, with the same encoding and
                        // media type as the other variants.
                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // Same CREATE_PATH as the other subscribe methods.
                        var requestSubcribDigitalInvoiceRetrieve = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.CREATE_PATH), serializeRequest);

                        var responseContent = await requestSubcribDigitalInvoiceRetrieve.Content.ReadAsStringAsync();

                        if (requestSubcribDigitalInvoiceRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            var resultJSON = JObject.Parse(responseContent);
                            // Both success codes here are compared as text, so "SUC001" can only
                            // come from a JSON string.
                            var tmpCodigoResultado = resultJSON["Body"]["CodigoResultado"].ToString();
                            // "SUC001" and "200" below produce identical responses with StatusCode
                            // 0. A plain "0" is not accepted by this variant and goes to
                            // PrepareErrorResponse.
                            if (tmpCodigoResultado == "SUC001")
                            {
                                // everything is ok, service has answered
                                var subscribeDigitalInvoice = JsonConvert.DeserializeObject<SubscribeDigitalInvoiceResponse>(responseContent);

                                standardResponse.Message = requestSubcribDigitalInvoiceRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = subscribeDigitalInvoice;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else if (tmpCodigoResultado == "200")
                            {
                                // everything is ok, service has answered
                                var subscribeDigitalInvoice = JsonConvert.DeserializeObject<SubscribeDigitalInvoiceResponse>(responseContent);

                                standardResponse.Message = requestSubcribDigitalInvoiceRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = subscribeDigitalInvoice;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestSubcribDigitalInvoiceRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The re-run calls SubcribeDigitalInvoiceBR with the same request,
                            // after the cached token for this type has been emptied.
                            standardResponse = await RetryUnauthorized(() => this.SubcribeDigitalInvoiceBR(request), standardResponse, requestSubcribDigitalInvoiceRetrieve);
                        }
                        else
                        {
                            // Any non-200, non-401 status is mapped from the HTTP response alone.
                            standardResponse = PrepareHttpError(standardResponse, requestSubcribDigitalInvoiceRetrieve);
                        }
                        #endregion
                    }
                }
                else {
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {

                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// Get historical invoices of the service
        /// </summary>
        /// <returns>Digital invoice data</returns>
        /// <param name="request">Get digital invoice request.</param>
        public async Task<Result.ServiceResponse> GetHistoricalInvoices(GetHistoricalInvoicesRequest request, string districtCode = "UNDEFINED")
        {
            // districtCode defaults to "UNDEFINED", which matches no rule below. Only a caller
            // passing "TORNERO" changes the acceptance logic.
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                // No network means no token fetch and no post, only the no-internet response.
                if (this.GetNetworkStatus()) {
                    // Same environment and token entry as every other method of this class.
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);

                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // Prepares the HttpClient member with the token before the post below uses
                        // it.
                        PrepareClient(tokenService);

                        // Kept as a string because it is both posted and parsed again below, to
                        // read Header.SistemaOrigen from the JSON that was actually sent.
                        string jsonObjRequest = JsonConvert.SerializeObject(request);

                        var serializeRequest = new StringContent(jsonObjRequest, System.Text.Encoding.UTF8, "application/json");

                        // Posts to RETRIEVE_PATH without a cancellation token, unlike
                        // GetInvoicesDetail and GetInvoiceExpiryDate.
                        var requestDigitalInvoiceRetrieve = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.RETRIEVE_PATH), serializeRequest);

                        var responseContent = await requestDigitalInvoiceRetrieve.Content.ReadAsStringAsync();

                        if (requestDigitalInvoiceRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            var resultJSON = JObject.Parse(responseContent);

                            // Re-reading the serialized request gives ser, which only the OH rule
                            // uses. The CH, EDEL, COD and APP rules read request.Header directly,
                            // so a null Header throws into the outer catch.
                            var reqFunc = JObject.Parse(jsonObjRequest);
                            //recover service variable
                            string ser = Convert.ToString(reqFunc["Header"]["SistemaOrigen"]);

                            // Read as text. A numeric 0 and a string "0" both give "0". "000" can
                            // only come from a JSON string, since a JSON number cannot have
                            // leading zeros.
                            var returnCodigoResultado = resultJSON["Body"]["CodigoResultado"].ToString();

                            // Only ever set to true below, never reset. Once any rule matches, a
                            // later rule cannot undo it, so the rules act as alternatives across
                            // origins.
                            bool accepted = false;

                            //assign accepted depending on the service
                            if (request.Header.SistemaOrigen == "CH") {
                                // For CH, both the one-digit and the three-digit zero count as
                                // success.
                                if (returnCodigoResultado == "0" || returnCodigoResultado == "000") { 
                                    accepted = true;
                                }
                            }
                            // EDEL accepts only "100". A "0" from EDEL is rejected unless
                            // districtCode is "TORNERO", because that rule below checks the code
                            // alone, whatever the origin.
                            if (request.Header.SistemaOrigen == "EDEL" && returnCodigoResultado == "100") { 
                                accepted = true;
                            }
                            // COD accepts only "0". For example, COD with "000" fails here and is
                            // not rescued by any later rule, since OH needs ser to be "OH".
                            if (request.Header.SistemaOrigen == "COD" && returnCodigoResultado == "0")
                            {
                                accepted = true;
                            }
                            // TORNERO takes precedence over the APP rules that follow. With that
                            // district, only "0" is accepted there, whatever CodSistema says.
                            if (districtCode == "TORNERO")
                            {
                                if (returnCodigoResultado == "0")
                                {
                                    accepted = true;
                                }
                            }
                            else if(request.Header.CodSistema == "RIOSAPSYN" && request.Header.SistemaOrigen == "APP")
                            {
                                // Example: SistemaOrigen "APP", CodSistema "RIOSAPSYN", result
                                // "SUC001". This branch is taken and the "0" test fails. The
                                // SUC001 rule is an else-if, so it is never tried, and the reply
                                // is rejected.
                                if (returnCodigoResultado == "0")
                                {
                                    accepted = true;
                                }
                            }
                            else if (request.Header.SistemaOrigen == "APP" && returnCodigoResultado == "SUC001") {
                                // Reached only when districtCode is not "TORNERO" and the request
                                // is not an APP call with CodSistema "RIOSAPSYN".
                                accepted = true;
                            }
                            // Checked last, so it applies whatever the earlier rules decided. OH
                            // with "000" builds its own success response and returns at once,
                            // skipping the accepted check below.
                            if (ser == "OH" && returnCodigoResultado == "000") {
                                accepted = true;
                                // OH replies are read as GetHistoricalInvoicesResponseFaro, while
                                // accepted replies from the other origins are read as
                                // GetHistoricalInvoicesResponse. The type found in ResponseBody
                                // depends on SistemaOrigen.
                                var historicalInvoiceList = JsonConvert.DeserializeObject<GetHistoricalInvoicesResponseFaro>(responseContent);
                                standardResponse.Message = requestDigitalInvoiceRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = historicalInvoiceList;
                                standardResponse.ResponseBody = historicalInvoiceList;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                                // Returns from inside the try, so the return at the end of the
                                // method is not reached on this path.
                                return standardResponse;
                            }

                            // Every accepted non-OH reply becomes StatusCode 0, whichever code or
                            // rule let it pass.
                            if (accepted)
                            {
                                // everything is ok, service has answered
                                var historicalInvoiceList = JsonConvert.DeserializeObject<GetHistoricalInvoicesResponse>(responseContent);

                                standardResponse.Message = requestDigitalInvoiceRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = historicalInvoiceList;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestDigitalInvoiceRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The retry also passes districtCode, so the re-run applies the same
                            // acceptance rules as the first attempt.
                            standardResponse = await RetryUnauthorized(() => this.GetHistoricalInvoices(request, districtCode), standardResponse, requestDigitalInvoiceRetrieve);
                        }
                        else
                        {
                            // Non-200, non-401 statuses skip the SistemaOrigen rules altogether.
                            standardResponse = PrepareHttpError(standardResponse, requestDigitalInvoiceRetrieve);
                        }
                    }

                } else {
                    // No network: neither the request nor the district is looked at.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {

                // Errors from the SistemaOrigen lookups, such as a request without Header, also
                // end here.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// Get the PDF of a historical invoice in base64
        /// </summary>
        /// <returns>Digital invoice data</returns>
        /// <param name="request">Get digital invoice request.</param>
        public async Task<Result.ServiceResponse> GetHistoricalInvoicesPDFBase64(GetHistoricalInvoicesPDFBase64Request request)
        {
            // Same flow with a single success code. The PDF content is whatever
            // GetHistoricalInvoicesPDFBase64Response maps from the reply.
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {

                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);

                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        PrepareClient(tokenService);

                        // The request is serialized directly, without keeping the JSON text,
                        // because no rule here depends on the request header.
                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // Posts to RETRIEVE_PATH, the same path as the other retrieves; the
                        // request body selects the operation. No cancellation token is passed.
                        var requestDigitalInvoiceRetrieve = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.RETRIEVE_PATH), serializeRequest);

                        var responseContent = await requestDigitalInvoiceRetrieve.Content.ReadAsStringAsync();

                        // The reply is parsed only on HTTP 200.
                        if (requestDigitalInvoiceRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            var resultJSON = JObject.Parse(responseContent);

                            // Only "0" or a numeric 0 is success. Any other code goes to
                            // PrepareErrorResponse.
                            if (resultJSON["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                // everything is ok, service has answered
                                var historicalInvoicePDF = JsonConvert.DeserializeObject<GetHistoricalInvoicesPDFBase64Response>(responseContent);

                                standardResponse.Message = requestDigitalInvoiceRetrieve.StatusCode.ToString();
                                // The typed response, including any Base64 content it holds, is
                                // stored as ResponseBody with no further decoding here.
                                standardResponse.ResponseBody = historicalInvoicePDF;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestDigitalInvoiceRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Re-runs GetHistoricalInvoicesPDFBase64 with the same request after
                            // emptying the cached token for this type.
                            standardResponse = await RetryUnauthorized(() => this.GetHistoricalInvoicesPDFBase64(request), standardResponse, requestDigitalInvoiceRetrieve);
                        }
                        else
                        {
                            // Other HTTP statuses are mapped without parsing the body.
                            standardResponse = PrepareHttpError(standardResponse, requestDigitalInvoiceRetrieve);
                        }
                    }
                } else {
                    // No network: the PDF is not requested.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {

                // Covers parse failures of large replies as well as network errors.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// A status lookup that accepts four result codes. Only "02" is reported with a StatusCode
        /// of its own.
        /// </summary>
        public async Task<Result.ServiceResponse> GetDigitalInvoicesStatus(GetDigitalInvoicesStatusRequest request)
        {
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {

                    // Same type-keyed environment lookup as the other methods.
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);


                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // The HttpClient member must be prepared with this token before the post.
                        PrepareClient(tokenService);

                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // Posts to RETRIEVE_PATH without a cancellation token.
                        var requestDigitalInvoiceStatusRetrieve = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.RETRIEVE_PATH), serializeRequest);

                        var responseContent = await requestDigitalInvoiceStatusRetrieve.Content.ReadAsStringAsync();

                        if (requestDigitalInvoiceStatusRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            var resultJSON = JObject.Parse(responseContent);
                            // Read once so that the four comparisons below use the same text.
                            var returnCodigoResultado = resultJSON["Body"]["CodigoResultado"].ToString();

                            // "0" or a numeric 0 is plain success, StatusCode 0.
                            if (returnCodigoResultado == "0")
                            {
                                // everything is ok, service has answered
                                var statusDigitalInvoiceList = JsonConvert.DeserializeObject<GetDigitalInvoicesStatusResponse>(responseContent);

                                standardResponse.Message = requestDigitalInvoiceStatusRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = statusDigitalInvoiceList;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else if (returnCodigoResultado == "02")
                            {
                                // everything is ok, service has answered
                                var statusDigitalInvoiceList = JsonConvert.DeserializeObject<GetDigitalInvoicesStatusResponse>(responseContent);

                                standardResponse.Message = requestDigitalInvoiceStatusRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = statusDigitalInvoiceList;
                                // "02" maps to StatusCode 2 with Success still true. The reply
                                // must carry the string "02": a numeric 2 gives "2" and falls
                                // through to the error branch.
                                standardResponse.StatusCode = 2;
                                standardResponse.Success = true;
                            }
                            else if (returnCodigoResultado == "SUC001")
                            {
                                // "SUC001" gives the same response as "0": StatusCode 0 and
                                // Success true.
                                var statusDigitalInvoiceList = JsonConvert.DeserializeObject<GetDigitalInvoicesStatusResponse>(responseContent);
                                standardResponse.Message = requestDigitalInvoiceStatusRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = statusDigitalInvoiceList;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else if (returnCodigoResultado == "200")
                            {
                                // everything is ok, service has answered
                                var statusDigitalInvoiceList = JsonConvert.DeserializeObject<GetDigitalInvoicesStatusResponse>(responseContent);


                                // "200" as a body code, string or number, also gives StatusCode 0,
                                // like "0" and "SUC001".
                                standardResponse.Message = requestDigitalInvoiceStatusRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = statusDigitalInvoiceList;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestDigitalInvoiceStatusRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Re-runs GetDigitalInvoicesStatus with the same request after the
                            // token for this type has been emptied.
                            standardResponse = await RetryUnauthorized(() => this.GetDigitalInvoicesStatus(request), standardResponse, requestDigitalInvoiceStatusRetrieve);
                        }
                        else
                        {
                            // Mapped from the HTTP response only.
                            standardResponse = PrepareHttpError(standardResponse, requestDigitalInvoiceStatusRetrieve);
                        }
                    }
                } else {
                    // No network: no status is requested.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {

                // Includes a reply body that is not valid JSON.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// Get the detail of the invoices
        /// </summary>
        /// <returns>Digital invoice data</returns>
        /// <param name="request">Get digital invoice request.</param>
        public async Task<Result.ServiceResponse> GetInvoicesDetail(GetInvoicesDetailRequest request)
        {
            // Same single-code flow as the PDF call. The difference is a 10-second limit on the
            // post.
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {

                    // Same environment and token entry as every other method here.
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);

                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // Prepares the HttpClient member with the token before the timed post.
                        PrepareClient(tokenService);

                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // The CancellationTokenSource cancels after 10 seconds. With PostAsync's
                        // default completion option, the body is buffered before the task
                        // completes, so the limit also covers downloading the content. On expiry
                        // the call throws an OperationCanceledException, which the outer catch
                        // turns into the exception response, not the HTTP error or retry path.
                        var requestDigitalInvoiceDetailRetrieve = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.RETRIEVE_PATH), serializeRequest, new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token);

                        // Reads the body already buffered by PostAsync, so this step is not
                        // limited separately.
                        var responseContent = await requestDigitalInvoiceDetailRetrieve.Content.ReadAsStringAsync();

                        if (requestDigitalInvoiceDetailRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            var resultJSON = JObject.Parse(responseContent);

                            // Only "0" or a numeric 0 is success.
                            if (resultJSON["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                // everything is ok, service has answered
                                var historicalInvoiceDetailList = JsonConvert.DeserializeObject<GetInvoicesDetailResponse>(responseContent);

                                // Message is the HTTP status name, as elsewhere.
                                standardResponse.Message = requestDigitalInvoiceDetailRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = historicalInvoiceDetailList;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestDigitalInvoiceDetailRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The retry re-enters GetInvoicesDetail, which creates a new 10-second
                            // token source, so each attempt gets its own limit.
                            standardResponse = await RetryUnauthorized(() => this.GetInvoicesDetail(request), standardResponse, requestDigitalInvoiceDetailRetrieve);
                        }
                        else
                        {
                            // Statuses other than 200 and 401 are mapped from the HTTP response.
                            standardResponse = PrepareHttpError(standardResponse, requestDigitalInvoiceDetailRetrieve);
                        }
                    }
                }
                else
                {
                    // No network: nothing is posted and no time limit starts.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {

                // A timeout of the post arrives here as a cancellation exception.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// Unlike the other retrieves, success here is result code "1", and that value is passed
        /// through as StatusCode 1.
        /// </summary>
        public async Task<Result.ServiceResponse> GetInvoiceExpiryDate(GetInvoiceExpiryDateRequest request)
        {
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {

                    // Same environment lookup as the other methods.
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);


                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // The HttpClient member is prepared with the token before the timed post.
                        PrepareClient(tokenService);

                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // Same 10-second cancellation as GetInvoicesDetail, covering the post and
                        // the buffered body. A timeout goes to the outer catch.
                        var requestGetInvoiceExpiryDateRetrieve = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.RETRIEVE_PATH), serializeRequest, new CancellationTokenSource(TimeSpan.FromSeconds(10)).Token);

                        // The body is already buffered when this read runs.
                        var responseContent = await requestGetInvoiceExpiryDateRetrieve.Content.ReadAsStringAsync();

                        if (requestGetInvoiceExpiryDateRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            var resultJSON = JObject.Parse(responseContent);

                            // "1" or a numeric 1 passes. A "0", which is success in most other
                            // methods, is treated as an error here.
                            if (resultJSON["Body"]["CodigoResultado"].ToString() == "1")
                            {
                                // everything is ok, service has answered
                                var invoiceExpiryDate = JsonConvert.DeserializeObject<GetInvoiceExpiryDateResponse>(responseContent);

                                standardResponse.Message = requestGetInvoiceExpiryDateRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = invoiceExpiryDate;
                                // StatusCode is 1 on success from this method, not 0 as elsewhere,
                                // while Success is true. A caller that tests StatusCode against 0
                                // sees a difference here.
                                standardResponse.StatusCode = 1;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestGetInvoiceExpiryDateRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The re-run creates a new 10-second limit for its own post.
                            standardResponse = await RetryUnauthorized(() => this.GetInvoiceExpiryDate(request), standardResponse, requestGetInvoiceExpiryDateRetrieve);
                        }
                        else
                        {
                            // Statuses other than 200 and 401 are mapped from the HTTP response.
                            standardResponse = PrepareHttpError(standardResponse, requestGetInvoiceExpiryDateRetrieve);
                        }
                    }
                }
                else
                {
                    // No network: the expiry date is not requested.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {

                // Includes cancellation after 10 seconds.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// Posts to RETRIEVE_PATH and deserializes a GetBillResponse.
        /// </summary>
        public async Task<Result.ServiceResponse> GetBill(GetBillRequest request)
        {
            // Same flow as the other retrieves, with "0" as the only success code and no
            // cancellation token.
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    // As in every method here, an empty token leaves the response returned
                    // unchanged.
                    string tokenService = await CallToken(environment);

                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // Prepares the HttpClient member with the token before the post.
                        PrepareClient(tokenService);

                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // Posts to RETRIEVE_PATH without a time limit of its own.
                        var requestBillRetrieve = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.RETRIEVE_PATH), serializeRequest);

                        // Read for every status, but parsed only on 200.
                        var responseContent = await requestBillRetrieve.Content.ReadAsStringAsync();

                        if (requestBillRetrieve.StatusCode == HttpStatusCode.OK)
                        {

                            // If Body is missing, the lookup on the next line throws into the
                            // outer catch.
                            var resultJSON = JObject.Parse(responseContent);

                            // Only "0" or a numeric 0 passes.
                            if (resultJSON["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                // The reply is read again as GetBillResponse. Fields it does not
                                // declare are ignored by the default Newtonsoft settings.
                                var bill = JsonConvert.DeserializeObject<GetBillResponse>(responseContent);
                                standardResponse.Message = requestBillRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = bill;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestBillRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Re-runs GetBill with the same request after the token for this type
                            // has been emptied.
                            standardResponse = await RetryUnauthorized(() => this.GetBill(request), standardResponse, requestBillRetrieve);
                        }
                        else
                        {
                            // Statuses other than 200 and 401 are mapped from the HTTP response.
                            standardResponse = PrepareHttpError(standardResponse, requestBillRetrieve);
                        }
                    }
                }
                else
                {
                    // No network: the bill is not requested.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {
                // Catches every exception from the try block.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// Same flow as GetBill. The difference is that a parse failure of the reply body is
        /// handled inside its own try.
        /// </summary>
        public async Task<Result.ServiceResponse> getBarcodeGroup(GetBarcodeGroupRequest request)
        {
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    // Same token source as every other method.
                    string tokenService = await CallToken(environment);

                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // Prepares the HttpClient member with the token.
                        PrepareClient(tokenService);

                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // Posts to RETRIEVE_PATH with no cancellation token.
                        var requestBarcodeGroupRetrieve = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.RETRIEVE_PATH), serializeRequest);

                        var responseContent = await requestBarcodeGroupRetrieve.Content.ReadAsStringAsync();

                        if (requestBarcodeGroupRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            // Starts as an empty object so the variable is assigned even when
                            // parsing fails.
                            JObject resultJSON = new JObject();
                            try
                            {
                                // If the body is not valid JSON, the exception is swallowed and
                                // resultJSON stays empty. The Body lookup below then yields null,
                                // and indexing into it throws a NullReferenceException, which the
                                // outer catch turns into the exception response.
                                resultJSON = JObject.Parse(responseContent);

                            }
                            catch (Exception)
                            {
                            }
                            // everything is ok, service has answered
                            if (resultJSON["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                // Reached only with "0" or a numeric 0. The same text is
                                // deserialized again into the typed response.
                                var barcodeGroupList = JsonConvert.DeserializeObject<GetBarcodeGroupResponse>(responseContent);

                                standardResponse.Message = requestBarcodeGroupRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = barcodeGroupList;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestBarcodeGroupRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Re-runs this method with the same request after the cached token is
                            // emptied.
                            standardResponse = await RetryUnauthorized(() => this.getBarcodeGroup(request), standardResponse, requestBarcodeGroupRetrieve);
                        }
                        else
                        {
                            // Statuses other than 200 and 401 are mapped from the HTTP response.
                            standardResponse = PrepareHttpError(standardResponse, requestBarcodeGroupRetrieve);
                        }
                    }

                }
                else
                {
                    // No network: nothing is posted.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {
                // This is where an unparseable body ends, by way of the null lookup described
                // above.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// Same shape as the barcode-group call, but success is the three-character code "000".
        /// </summary>
        public async Task<Result.ServiceResponse> GetBoleta(GetBoletaRequest request)
        {
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    // Same token source as the rest of the class.
                    string tokenService = await CallToken(environment);

                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // Prepares the HttpClient member with the token.
                        PrepareClient(tokenService);

                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // Posts to RETRIEVE_PATH with no cancellation token.
                        var requestBoletaRetrieve = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.RETRIEVE_PATH), serializeRequest);

                        var responseContent = await requestBoletaRetrieve.Content.ReadAsStringAsync();

                        if (requestBoletaRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            // Empty until parsing succeeds, so the variable is always assigned.
                            JObject resultJSON = new JObject();
                            try
                            {
                                // A parse failure is swallowed here. The Body lookup below then
                                // throws, and the outer catch handles it.
                                resultJSON = JObject.Parse(responseContent);

                            }
                            catch (Exception)
                            {
                            }
                            // everything is ok, service has answered
                            if (resultJSON["Body"]["CodigoResultado"].ToString() == "000")
                            {
                                // Reached only when the reply sends the string "000". A numeric 0
                                // gives "0" and goes to the error branch.
                                var boletaList = JsonConvert.DeserializeObject<GetBoletaResponse>(responseContent);

                                standardResponse.Message = requestBoletaRetrieve.StatusCode.ToString();
                                standardResponse.ResponseBody = boletaList;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestBoletaRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Re-runs GetBoleta with the same request after the token for this
                            // type has been emptied.
                            standardResponse = await RetryUnauthorized(() => this.GetBoleta(request), standardResponse, requestBoletaRetrieve);
                        }
                        else
                        {
                            // Statuses other than 200 and 401 are mapped from the HTTP response.
                            standardResponse = PrepareHttpError(standardResponse, requestBoletaRetrieve);
                        }
                    }

                }
                else
                {
                    // No network: nothing is posted.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {
                // Catches every exception from the try block.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// Get the express invoice of the service
        /// </summary>
        /// <returns>Digital invoice data</returns>
        /// <param name="request">Get digital invoice request.</param>
        public async Task<Result.ServiceResponse> GetExpressInvoice(object request)
        {
            // Takes an untyped request: anything Newtonsoft can serialize is posted. The reply is
            // treated as success only when the serialized Header.SistemaOrigen is COLSAP.
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {

                    // Same type-keyed environment as the typed methods.
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);

                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // Prepares the HttpClient member with the token before the post.
                        PrepareClient(tokenService);
                        // Serialized once and kept as text so the same JSON can be parsed back
                        // below. The request parameter is typed as object, so Header cannot be
                        // read from it directly.
                        string jsonObjRequest = JsonConvert.SerializeObject(request);

                        var serializeRequest = new StringContent(jsonObjRequest, System.Text.Encoding.UTF8, "application/json");

                        // Posts to RETRIEVE_PATH with no cancellation token.
                        var requestInvoiceRetrive = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.RETRIEVE_PATH), serializeRequest);

                        var responseContent = await requestInvoiceRetrive.Content.ReadAsStringAsync();

                        if (requestInvoiceRetrive.StatusCode == HttpStatusCode.OK)
                        {
                            //Take the request
                            var reqFunc = JObject.Parse(jsonObjRequest);
                            //recover service variable
                            string ser = Convert.ToString(reqFunc["Header"]["SistemaOrigen"]);

                            // Parsed only after the request JSON. An object without Header throws
                            // before the reply is looked at.
                            var resultJSON = JObject.Parse(responseContent);
                            // Read as text, so "030" can only come from a JSON string; a number
                            // cannot have a leading zero.
                            var returnCodigoResultado = resultJSON["Body"]["CodigoResultado"].ToString();

                            // Only the COLSAP rule sets it.
                            bool accepted = false;
                            // validar el error cuando es COLSAP
                            if (ser == "COLSAP" && returnCodigoResultado == "030")
                            {
                                // "030" is the only success for COLSAP. Any other origin or code
                                // goes to PrepareErrorResponse.
                                accepted = true;
                                // ResponseBody is filled inside the rule, so the success block
                                // below sets only Message, StatusCode and Success.
                                var ceInvoice = JsonConvert.DeserializeObject<GetExpressInvoiceResponse>(responseContent);
                                standardResponse.ResponseBody = ceInvoice;
                            }

                            if (accepted)
                            {
                                // everything is ok, service has answered
                                standardResponse.Message = requestInvoiceRetrive.StatusCode.ToString();
                                // A COLSAP "030" is reported as StatusCode 0.
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestInvoiceRetrive.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Re-runs GetExpressInvoice with the same untyped request after the
                            // token for this type has been emptied.
                            standardResponse = await RetryUnauthorized(() => this.GetExpressInvoice(request), standardResponse, requestInvoiceRetrive);
                        }
                        else
                        {
                            // This method uses the ref overloads. PrepareHttpError updates
                            // standardResponse through the reference instead of returning a new
                            // value.
                            PrepareHttpError(ref standardResponse, requestInvoiceRetrive);
                        }
                    }
                }
                else
                {
                    // Ref overload: standardResponse is updated in place.
                    PrepareNoInternetResponse(ref standardResponse);
                }
            }
            catch (Exception ex)
            {
                // Ref overload for exceptions, used in the same way as the two above.
                PrepareReponseException(ref standardResponse, ex);
            }

            // Returns whatever the ref helpers or the branches above left in standardResponse.
            return standardResponse;
        }

        /// <summary>
        /// Update the digital invoice
        /// </summary>
        /// <returns>Updated digital invoice</returns>
        /// <param name="request">Request.</param>
        public async Task<Result.ServiceResponse> UpdateDigitalInvoice(UpdateDigitalInvoiceRequest request)
        {
            // An update call posted to UPDATE_PATH. Three result codes count as success, and all
            // of them give StatusCode 0.
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    // Same environment and token entry as the other methods.
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);

                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // Prepares the HttpClient member with the token before the post.
                        PrepareClient(tokenService);

                        #region Update operation
                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // The update goes to UPDATE_PATH, with no cancellation token.
                        var requestUpdateDigitalInvoice = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.UPDATE_PATH), serializeRequest);

                        var responseContent = await requestUpdateDigitalInvoice.Content.ReadAsStringAsync();

                        if (requestUpdateDigitalInvoice.StatusCode == HttpStatusCode.OK)
                        {
                            var resultJSON = JObject.Parse(responseContent);
                            // Read once so that both branches compare the same text.
                            var returnCodigoResultado = resultJSON["Body"]["CodigoResultado"].ToString();
                            // everything is ok, service has answered
                            if (returnCodigoResultado == "0" || returnCodigoResultado == "SUC001")
                            {
                                // The typed update response is stored for "0" and "SUC001".
                                var updateDigitalInvoice = JsonConvert.DeserializeObject<UpdateDigitalInvoiceResponse>(responseContent);
                                standardResponse.Message = requestUpdateDigitalInvoice.StatusCode.ToString();
                                standardResponse.ResponseBody = updateDigitalInvoice;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else if (returnCodigoResultado == "200")
                            {
                                // "200" in the body is handled in its own branch but produces the
                                // same response as "0" and "SUC001".
                                var updateDigitalInvoice = JsonConvert.DeserializeObject<UpdateDigitalInvoiceResponse>(responseContent);
                                standardResponse.Message = requestUpdateDigitalInvoice.StatusCode.ToString();
                                standardResponse.ResponseBody = updateDigitalInvoice;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestUpdateDigitalInvoice.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Re-runs UpdateDigitalInvoice with the same request after the token
                            // for this type has been emptied.
                            standardResponse = await RetryUnauthorized(() => this.UpdateDigitalInvoice(request), standardResponse, requestUpdateDigitalInvoice);
                        }
                        else
                        {
                            // Statuses other than 200 and 401 are mapped from the HTTP response.
                            standardResponse = PrepareHttpError(standardResponse, requestUpdateDigitalInvoice);
                        }

                        #endregion
                    }
                }
                else {
                    // No network: the update is not sent.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {

                // Catches every exception from the try block.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// Update the digital invoice
        /// </summary>
        /// <returns>Updated digital invoice</returns>
        /// <param name="request">Request.</param>
        public async Task<Result.ServiceResponse> UpdateDigitalInvoiceCL(UpdateDigitalInvoiceRequestCL request)
        {
            // Same as UpdateDigitalInvoice for UpdateDigitalInvoiceRequestCL, except that "200" is
            // not accepted and goes to the error branch.
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);

                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        PrepareClient(tokenService);

                        #region Update operation
                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // Same UPDATE_PATH as the non-CL update. Only the serialized request type
                        // differs.
                        var requestUpdateDigitalInvoice = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.UPDATE_PATH), serializeRequest);

                        var responseContent = await requestUpdateDigitalInvoice.Content.ReadAsStringAsync();

                        if (requestUpdateDigitalInvoice.StatusCode == HttpStatusCode.OK)
                        {
                            var resultJSON = JObject.Parse(responseContent);
                            // Compared as text against "0" and "SUC001" only.
                            var returnCodigoResultado = resultJSON["Body"]["CodigoResultado"].ToString();
                            // everything is ok, service has answered
                            if (returnCodigoResultado == "0" || returnCodigoResultado == "SUC001")
                            {
                                // The reply is read as the same UpdateDigitalInvoiceResponse as
                                // the non-CL update.
                                var updateDigitalInvoice = JsonConvert.DeserializeObject<UpdateDigitalInvoiceResponse>(responseContent);

                                standardResponse.Message = requestUpdateDigitalInvoice.StatusCode.ToString();
                                standardResponse.ResponseBody = updateDigitalInvoice;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestUpdateDigitalInvoice.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Re-runs UpdateDigitalInvoiceCL with the same request after the token
                            // for this type has been emptied.
                            standardResponse = await RetryUnauthorized(() => this.UpdateDigitalInvoiceCL(request), standardResponse, requestUpdateDigitalInvoice);
                        }
                        else
                        {
                            // Statuses other than 200 and 401 are mapped from the HTTP response.
                            standardResponse = PrepareHttpError(standardResponse, requestUpdateDigitalInvoice);
                        }

                        #endregion
                    }
                }
                else {
                    // No network: the update is not sent.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {

                // Catches every exception from the try block.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        /// <summary>
        /// Posts to UPDATE_PATH like the digital-invoice updates, but only "0" is success.
        /// GetInvoiceExpiryDate, by contrast, treats "1" as success, so the two codes differ
        /// between reading and writing the date.
        /// </summary>
        public async Task<Result.ServiceResponse> SetInvoiceExpiryDate(SetInvoiceExpiryDateRequest request)
        {
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    // Same environment lookup as the other methods.
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string tokenService = await CallToken(environment);

                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // Prepares the HttpClient member with the token.
                        PrepareClient(tokenService);

                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // Unlike GetInvoiceExpiryDate, this post has no 10-second cancellation
                        // token.
                        var requestSetInvoiceExpiryDateInvoice = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.UPDATE_PATH), serializeRequest);

                        var responseContent = await requestSetInvoiceExpiryDateInvoice.Content.ReadAsStringAsync();

                        if (requestSetInvoiceExpiryDateInvoice.StatusCode == HttpStatusCode.OK)
                        {
                            var resultJSON = JObject.Parse(responseContent);

                            // Only "0" or a numeric 0 passes. A "1" here goes to
                            // PrepareErrorResponse.
                            if (resultJSON["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                var setInvoiceExpiryDateResponse = JsonConvert.DeserializeObject<SetInvoiceExpiryDateResponse>(responseContent);

                                standardResponse.Message = requestSetInvoiceExpiryDateInvoice.StatusCode.ToString();
                                standardResponse.ResponseBody = setInvoiceExpiryDateResponse;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestSetInvoiceExpiryDateInvoice.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Re-runs SetInvoiceExpiryDate with the same request after the token
                            // for this type has been emptied.
                            standardResponse = await RetryUnauthorized(() => this.SetInvoiceExpiryDate(request), standardResponse, requestSetInvoiceExpiryDateInvoice);
                        }
                        else
                        {
                            // Statuses other than 200 and 401 are mapped from the HTTP response.
                            standardResponse = PrepareHttpError(standardResponse, requestSetInvoiceExpiryDateInvoice);
                        }
                    }
                }
                else
                {
                    // No network: the date is not sent.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {

                // Catches every exception from the try block.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }
        /// <summary>
        /// Unsubscribe from the digital invoice
        /// </summary>
        /// <returns>Deleted digital invoice</returns>
        /// <param name="request">Request.</param>
        public async Task<Result.ServiceResponse> UnsubscribeDigitalInvoice(UnsubscribeDigitalInvoiceRequest request)
        {
            // Unsubscribe posts to DELETE_PATH. The reply is read into
            // SetInvoiceExpiryDateResponse, so callers find that type in ResponseBody.
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {
                    // Same environment and token entry as the other methods.
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);

                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // Prepares the HttpClient member with the token before the delete post.
                        PrepareClient(tokenService);

                        #region Delete operation
                        var serializeRequest = new StringContent(JsonConvert.SerializeObject(request), System.Text.Encoding.UTF8, "application/json");

                        // Still an HTTP POST; only the path comes from DELETE_PATH.
                        var requestUnsubscribeDigitalInvoice = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.DELETE_PATH), serializeRequest);

                        var responseContent = await requestUnsubscribeDigitalInvoice.Content.ReadAsStringAsync();

                        if (requestUnsubscribeDigitalInvoice.StatusCode == HttpStatusCode.OK)
                        {
                            var resultJSON = JObject.Parse(responseContent);
                            // Read once for the three accepted codes below.
                            var returnCodigoResultado = resultJSON["Body"]["CodigoResultado"].ToString();
                            // everything is ok, service has answered
                            if (returnCodigoResultado == "0" || returnCodigoResultado == "SUC001")
                            {
                                // "0" and "SUC001" both yield StatusCode 0.
                                var unsubscribeDigitalInvoiceResponse = JsonConvert.DeserializeObject<SetInvoiceExpiryDateResponse>(responseContent);
                                standardResponse.Message = requestUnsubscribeDigitalInvoice.StatusCode.ToString();
                                standardResponse.ResponseBody = unsubscribeDigitalInvoiceResponse;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else if (returnCodigoResultado == "200")
                            {
                                // "200" in the body gives the same response as the branch above.
                                var unsubscribeDigitalInvoiceResponse = JsonConvert.DeserializeObject<SetInvoiceExpiryDateResponse>(responseContent);
                                standardResponse.Message = requestUnsubscribeDigitalInvoice.StatusCode.ToString();
                                standardResponse.ResponseBody = unsubscribeDigitalInvoiceResponse;
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestUnsubscribeDigitalInvoice.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Re-runs UnsubscribeDigitalInvoice with the same request after the
                            // token for this type has been emptied.
                            standardResponse = await RetryUnauthorized(() => this.UnsubscribeDigitalInvoice(request), standardResponse, requestUnsubscribeDigitalInvoice);
                        }
                        else
                        {
                            // Statuses other than 200 and 401 are mapped from the HTTP response.
                            standardResponse = PrepareHttpError(standardResponse, requestUnsubscribeDigitalInvoice);
                        }
                        #endregion
                    }
                }
                else {
                    // No network: nothing is posted.
                    standardResponse = PrepareNoInternetResponse(standardResponse);
                }

            }
            catch (Exception ex)
            {

                // Catches every exception from the try block.
                standardResponse = PrepareReponseException(standardResponse, ex);
            }

            return standardResponse;
        }

        public async Task<Result.ServiceResponse> GetCalendar(object request)
        {
            // An untyped request like GetExpressInvoice. Only origin OH with result "000" is a
            // success.
            Result.ServiceResponse standardResponse = new Result.ServiceResponse();

            try
            {
                if (this.GetNetworkStatus())
                {

                    // Writes the runtime type of Instance to standard output on each call made
                    // while the network is up, before the lookup that uses that same type.
                    Console.WriteLine(Instance.GetType());
                    ModelEnvironment environment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    //Trigger a get token if the service needs one
                    string tokenService = await CallToken(environment);

                    //Verify if token is not empty
                    if (!String.IsNullOrEmpty(tokenService))
                    {
                        // Prepares the HttpClient member with the token before the post.
                        PrepareClient(tokenService);
                        // Kept as text so Header.SistemaOrigen can be read back from it after the
                        // reply arrives.
                        string jsonObjRequest = JsonConvert.SerializeObject(request);

                        var serializeRequest = new StringContent(jsonObjRequest, System.Text.Encoding.UTF8, "application/json");

                        // Posts to RETRIEVE_PATH with no cancellation token.
                        var requestCalendarRetrieve = await HttpClient.PostAsync(getURLServices(environment, ObjetctModelEnvironment.RETRIEVE_PATH), serializeRequest);

                        var responseContent = await requestCalendarRetrieve.Content.ReadAsStringAsync();

                        if (requestCalendarRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            //Take the request
                            var reqFunc = JObject.Parse(jsonObjRequest);
                            //recover service variable
                            string ser = Convert.ToString(reqFunc["Header"]["SistemaOrigen"]);

                            // Parsed after the request JSON. An object without Header throws
                            // before the reply is read.
                            var resultJSON = JObject.Parse(responseContent);
                            var returnCodigoResultado = resultJSON["Body"]["CodigoResultado"].ToString();

                            bool accepted = false;

                            // "000" must come as a string. With any other origin, accepted stays
                            // false and the reply goes to PrepareErrorResponse, even when it holds
                            // data.
                            if (ser == "OH" && returnCodigoResultado == "000")
                            {
                                accepted = true;
                                var calendar = JsonConvert.DeserializeObject<GetCalendarResponse>(responseContent);
                                // The body is set here, so the success block below only fills
                                // Message, StatusCode and Success.
                                standardResponse.ResponseBody = calendar;
                            }

                            if (accepted)
                            {
                                // everything is ok, service has answered
                                standardResponse.Message = requestCalendarRetrieve.StatusCode.ToString();
                                standardResponse.StatusCode = 0;
                                standardResponse.Success = true;
                            }
                            else
                            {
                                //we are showing the base azure error
                                standardResponse = PrepareErrorResponse(standardResponse, resultJSON);
                            }
                        }
                        else if (requestCalendarRetrieve.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Re-runs GetCalendar with the same untyped request after the token
                            // for this type has been emptied.
                            standardResponse = await RetryUnauthorized(() => this.GetCalendar(request), standardResponse, requestCalendarRetrieve);
                        }
                        else
                        {
                            // Ref overload: standardResponse is updated in place rather than
                            // reassigned.
                            PrepareHttpError(ref standardResponse, requestCalendarRetrieve);
                        }
                    }
                }
                else
                {
                    // Ref overload for the no-network case.
                    PrepareNoInternetResponse(ref standardResponse);
                }
            }
            catch (Exception ex)
            {
                // Ref overload for exceptions, including a request without Header.
                PrepareReponseException(ref standardResponse, ex);
            }

            return standardResponse;
        }

    }
}
