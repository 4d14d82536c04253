/*
 * Sends JSON request models by POST to one of three endpoint paths (CREATE_PATH, RETRIEVE_PATH or
 * UPDATE_PATH) and turns each reply into a ServiceResponse. StatusCode and Success in that
 * response come from the Body.CodigoResultado string of the reply. Every public method runs the
 * same pipeline: check the network, resolve the environment for this service type, get a token,
 * prepare the shared HttpClient, post, then branch on HTTP status and result code. A 401 blanks
 * the token entry kept for this type in ServiceDataManager and passes a fresh call of the same
 * method to RetryUnauthorized. Other non-200 statuses go to PrepareHttpError, and exceptions
 * thrown inside the try become a response through PrepareReponseException. The mapping from result
 * codes to StatusCode differs per method and, in several methods, per request origin
 * (Header.SistemaOrigen), so one code string can mean success in one method and an error in
 * another.
 */
using System;
using System.Text;
using System.Net.Http;
using Data.services.Base;
using System.Threading.Tasks;
using Data.services.Result;
using System.Net;
using System.Linq;
using Newtonsoft.Json;
using Data.services.Caching;
using Data.services.Properties;
using Newtonsoft.Json.Linq;
using Data.models.Request.Case.Create;
using Data.models.Request.Case.Retrieve;
using Data.models.Response.Case.Retrieve;
using Data.models.Response.Case.Update;
using Data.models.Request.Case.Update;
using Data.models.Response.Case.Create;
using Data.models.Environment;
using Data.models.Response;
using Data.services.Management;

namespace Data.services.Delegate
{
    /// <summary>
    /// Sealed, with ServiceBase&lt;CaseServiceDelegate&gt; as its base, which supplies the static
    /// HttpClient, Instance and the helpers called below. The methods declare no fields of their
    /// own, so per-call state lives in locals. The only shared state they touch is that static
    /// client and the token table in ServiceDataManager.
    /// </summary>
    public sealed class CaseServiceDelegate : ServiceBase<CaseServiceDelegate>
    {
        /// <summary>
        /// Private, so no code outside this class can create it with new. Callers reach it through
        /// the inherited Instance, and Instance.GetType() is the key every method uses for the
        /// environment lookup and for the token table.
        /// </summary>
        private CaseServiceDelegate() { }

        /// <summary>
        /// Posts a MeterReadingRequest to CREATE_PATH. An HTTP 200 with CodigoResultado "OK" gives
        /// StatusCode 0 and Success true. Each listed ERRnnn code gives Success false and a
        /// StatusCode equal to the number in the code, so "ERR013" gives 13 and "ERR021" gives 21.
        /// Codes with no branch, such as "ERR004" or "ERR010", fall to PrepareErrorResponse, so
        /// supporting a new code means adding a branch with its number written out.
        /// </summary>
        public async Task<ServiceResponse> newMeterReading(MeterReadingRequest request)
        {
            // Created before the try, so every path has an object to fill, including the offline
            // and exception paths. When the token comes back empty, this object is returned with
            // none of the fields that this method sets.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                // Checked before any lookup or token call, so an offline run does no dictionary
                // access and no HTTP. The outer else returns PrepareNoInternetResponse instead.
                if (GetNetworkStatus())
                {
                    // A two-step lookup. TYPE_SERVICE maps this runtime type to a key, and
                    // SERVICE_URL maps that key to the ModelEnvironment that both CallToken and
                    // getURLServices receive. Anything these lookups throw is caught at the bottom
                    // and reported through PrepareReponseException.
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    // A null or empty token skips the post and every branch below. The method then
                    // returns the response as it was constructed, without going through any of the
                    // Prepare helpers.
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        // Receives the fresh token right before the post. The client used on the
                        // next lines is the static one on the base class, shared by every method
                        // here, so keep this call ahead of PostAsync.
                        PrepareClient(jsonToken);
                        // Default serializer settings, so null properties of the request are
                        // written as JSON null. NewCasePix, NewRequest and the reconnection
                        // methods use NullValueHandling.Ignore and omit them instead.
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // CREATE_PATH selects the endpoint inside the resolved environment. The
                        // retrieve and update methods pass RETRIEVE_PATH or UPDATE_PATH to the
                        // same getURLServices call and keep the rest of the flow unchanged.
                        HttpResponseMessage requestMeterReadingCreate = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        // The body is read before the status check, for any status. Only the 200
                        // path parses it; the 401 and other-status paths hand the
                        // HttpResponseMessage itself to their helpers.
                        var responseContents = await requestMeterReadingCreate.Content.ReadAsStringAsync();
                        // HTTP success and service success are separate checks. A 200 whose body
                        // carries an unlisted code still ends as an error through
                        // PrepareErrorResponse, while a 500 never reaches the code table.
                        if (requestMeterReadingCreate.StatusCode == HttpStatusCode.OK)
                        {

                            // JObject.Parse throws if the body is not a JSON object, such as an
                            // empty body or a bare array. The next line throws a
                            // NullReferenceException when Body or CodigoResultado is absent. Both
                            // cases end in the catch rather than in PrepareErrorResponse.
                            JObject receivedText = JObject.Parse(responseContents);
                            // Compared below with ordinal, case-sensitive string equality. A reply
                            // of "ok" or "OK " does not match "OK" and goes to
                            // PrepareErrorResponse.
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();
                            if (codigoResultado == "OK")
                            {
                                // The full reply string is deserialized again into the typed
                                // model. receivedText is used only for the code test and for the
                                // error path.
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                // HttpStatusCode.OK.ToString() yields "OK", so Message holds the
                                // HTTP status name, not the service's own result text. Every
                                // branch in this class that sets Message works the same way.
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                // StatusCode 0 with Success true is the success pair here. The
                                // error branches below still fill ResponseBody, so callers can
                                // read the reply's own fields when Success is false.
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "ERR001")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                // ERR001 to ERR003 map to 1 to 3. The number is written out in
                                // each branch rather than parsed from the code, so a code and its
                                // StatusCode must be kept in step by hand.
                                serviceResponse.StatusCode = 1;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR002")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 2;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR003")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 3;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR011")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                // The listed codes jump from ERR003 to ERR011. ERR004 to ERR010
                                // have no branch and reach PrepareErrorResponse at the end of the
                                // chain.
                                serviceResponse.StatusCode = 11;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR012")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 12;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR013")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 13;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR014")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 14;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR015")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 15;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR016")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 16;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR017")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 17;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR018")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 18;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR019")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 19;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR020")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 20;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR021")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 21;
                                serviceResponse.Success = false;
                            }
                            else
                            {
                                // Unlisted codes pass the parsed JObject, not the raw string, to
                                // PrepareErrorResponse, and its return value replaces
                                // serviceResponse. On this path this method does not set
                                // ResponseBody itself.
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestMeterReadingCreate.StatusCode)
                        {
                            // Blanks the token entry stored under this service's type in the
                            // shared ServiceDataManager table. Every method here uses the same
                            // key, so the blank is seen by all of them, not only by this call.
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // RetryUnauthorized receives a lambda that calls newMeterReading again
                            // with the same request object. A retry repeats the whole flow:
                            // network check, lookup, CallToken, PrepareClient and post. Its result
                            // replaces the current response.
                            serviceResponse = await RetryUnauthorized(() => newMeterReading(request), serviceResponse, requestMeterReadingCreate);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestMeterReadingCreate);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                // Catches everything thrown inside the try: exceptions from PostAsync, JSON parse
                // failures, null dereferences on missing reply fields and lookup failures. The
                // caller gets these back as a ServiceResponse rather than as an exception.
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Posts a NewCasePixRequest to CREATE_PATH with the same code tables as NewRequest.
        /// Origins CELG, COE and AMP accept "0" or "SUC001" as success, "ERRGDI068" or "SUMCONAVI"
        /// as StatusCode 2, and "ERR031" as 3. Every other origin accepts "00-01" or "0" as success
        /// and "00-02" as 2. Both groups send any other code to PrepareErrorResponse.
        /// </summary>
        public async Task<ServiceResponse> NewCasePix(NewCasePixRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        // NullValueHandling.Ignore drops null-valued properties from the JSON. An
                        // optional field left null is sent with no key at all rather than as
                        // "field": null.
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore })
                            , Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewCasePix = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        var responseContents = await requestNewCasePix.Content.ReadAsStringAsync();
                        if (requestNewCasePix.StatusCode == HttpStatusCode.OK)
                        {
                            JObject receivedText = JObject.Parse(responseContents);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();
                            // The origin is read from the request object, not from the reply, and
                            // compared exactly. A null Header throws here and ends in the catch,
                            // and an origin of "celg" would take the second group.
                            if (request.Header.SistemaOrigen == "CELG" || request.Header.SistemaOrigen == "COE" || request.Header.SistemaOrigen == "AMP")
                            {
                                // "0" counts as success in both origin groups. The group decides
                                // only whether "SUC001" or "00-01" also counts.
                                if (codigoResultado == "0" || codigoResultado == "SUC001")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewCasePix.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = 0;
                                    serviceResponse.Success = true;
                                }
                                else if (codigoResultado == "ERRGDI068" || codigoResultado == "SUMCONAVI")
                                {
                                    // Two different codes share StatusCode 2 with Success false.
                                    // Callers that need to tell them apart must read the code from
                                    // ResponseBody.
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewCasePix.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = 2;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "ERR031")
                                {
                                    // ERR031 is recognised only in the CELG/COE/AMP group. From
                                    // any other origin it reaches PrepareErrorResponse.
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewCasePix.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = 3;
                                    serviceResponse.Success = false;
                                }
                                else
                                {
                                    serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                                }
                            }
                            else
                            {
                                // The second group covers every origin outside CELG, COE and AMP,
                                // including a null SistemaOrigen, because null == "CELG" is false.
                                if (codigoResultado == "00-01" || codigoResultado == "0")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewCasePix.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = 0;
                                    serviceResponse.Success = true;
                                }
                                else if (codigoResultado == "00-02")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewCasePix.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    // StatusCode 2 comes from "00-02" in this group and from
                                    // "ERRGDI068" or "SUMCONAVI" in the first. The number alone
                                    // does not show which code arrived.
                                    serviceResponse.StatusCode = 2;
                                    serviceResponse.Success = false;
                                }
                                else
                                {
                                    serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                                }
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewCasePix.StatusCode)
                        {
                            // The token entry is blanked before the retry call below. This puts
                            // the shared table in that state before RetryUnauthorized runs the
                            // lambda.
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The lambda calls NewCasePix again with the same request object, so
                            // the request is serialized afresh on the retry.
                            serviceResponse = await RetryUnauthorized(() => NewCasePix(request), serviceResponse, requestNewCasePix);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewCasePix);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }


        /// <summary>
        /// Same flow and same origin-dependent code tables as NewCasePix; only the request type
        /// differs. A change to the code mapping of one method is not carried over to the other.
        /// </summary>
        public async Task<ServiceResponse> NewRequest(NewCaseRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        // Ignores nulls. NewRequestEmergencies takes the same NewCaseRequest type
                        // but serializes it with default settings, so one request object can
                        // produce different JSON through the two methods.
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore })
                            , Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        var responseContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            JObject receivedText = JObject.Parse(responseContents);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();
                            // The same three-origin test as NewCasePix. COE belongs to this group
                            // here but is absent from the CELG/AMP group of NewRequestEmergencies.
                            if (request.Header.SistemaOrigen == "CELG" || request.Header.SistemaOrigen == "COE" || request.Header.SistemaOrigen == "AMP")
                            {
                                if (codigoResultado == "0" || codigoResultado == "SUC001")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = 0;
                                    serviceResponse.Success = true;
                                }
                                else if (codigoResultado == "ERRGDI068" || codigoResultado == "SUMCONAVI")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    // Reached for "ERRGDI068" or "SUMCONAVI" from CELG, COE or AMP
                                    // only. From other origins these codes go to
                                    // PrepareErrorResponse.
                                    serviceResponse.StatusCode = 2;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "ERR031")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = 3;
                                    serviceResponse.Success = false;
                                }
                                else
                                {
                                    serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                                }
                            }
                            else
                            {
                                // Any origin outside the three named ones lands here. "SUC001" is
                                // not a success code in this group and goes to
                                // PrepareErrorResponse.
                                if (codigoResultado == "00-01" || codigoResultado == "0")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = 0;
                                    serviceResponse.Success = true;
                                }
                                else if (codigoResultado == "00-02")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = 2;
                                    serviceResponse.Success = false;
                                }
                                else
                                {
                                    serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                                }
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The lambda calls NewRequest again with the same request, so the
                            // origin test and the code tables are applied afresh to the retried
                            // reply.
                            serviceResponse = await RetryUnauthorized(() => NewRequest(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Posts a NewCaseRequest to CREATE_PATH and maps reply codes per origin group, with
        /// districtCode as an extra selector. In most groups "00-01" gives success and "00-0n"
        /// gives StatusCode n with Success false. The exceptions are "00-08", which gives 3 where
        /// it appears, and EDEL's "0" branch, which reads EstadoSuministro.
        /// </summary>
        public async Task<ServiceResponse> NewRequestEmergencies(NewCaseRequest request, string districtCode = "UNDEFINED")
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        // Default serialization, so null properties are sent as JSON null.
                        // NewRequest sends the same request type with nulls omitted.
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        var responseContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            JObject receivedText = JObject.Parse(responseContents);
                            // Read once and shared by all five groups below; each group then
                            // compares it against its own list.
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();
                            // Branch order matters here. Origin EDEL is tested first, then CELG or
                            // AMP, then the districtCode argument, then origin CH, then everything
                            // else. A request with districtCode "TORNERO" whose origin is EDEL, CELG
                            // or AMP takes the origin branch and never reaches the TORNERO branch.
                            // Because the default districtCode is "UNDEFINED", callers must pass
                            // "TORNERO" explicitly to reach it.
                            if (request.Header.SistemaOrigen == "EDEL")
                            {
                                // In the EDEL group a plain "0" does not set success by itself.
                                // The outcome comes from the EstadoSuministro substrings checked
                                // below.
                                if (codigoResultado == "0")
                                {
                                    // The EDEL and CH branches deserialize NewRequestResponse. The
                                    // CELG/AMP, TORNERO and final branches deserialize
                                    // NewRequestEmergenciesResponse. The type in ResponseBody
                                    // therefore depends on the origin that was sent, and callers
                                    // must cast by that same origin.
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    // The five checks are independent ifs, not an else-if chain,
                                    // so each match overwrites the one before and the last match
                                    // wins. An EstadoSuministro of "00-01;00-03" ends with
                                    // StatusCode 3. Here a "00-01" substring gives StatusCode 1
                                    // with Success false, unlike "00-01" as CodigoResultado. A
                                    // null Body or EstadoSuministro throws and is handled by the
                                    // catch.
                                    if (responseObj.Body.EstadoSuministro.Contains("00-01")) { serviceResponse.StatusCode = 1; serviceResponse.Success = false; }
                                    if (responseObj.Body.EstadoSuministro.Contains("00-02")) { serviceResponse.StatusCode = 2; serviceResponse.Success = false; }
                                    if (responseObj.Body.EstadoSuministro.Contains("00-03")) { serviceResponse.StatusCode = 3; serviceResponse.Success = false; }
                                    if (responseObj.Body.EstadoSuministro.Contains("00-04")) { serviceResponse.StatusCode = 4; serviceResponse.Success = false; }
                                    if (responseObj.Body.EstadoSuministro.Contains("00-05")) { serviceResponse.StatusCode = 5; serviceResponse.Success = false; }
                                }
                                else if (codigoResultado == "00-01")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    // "00-01" as the result code means success in this group
                                    // (StatusCode 0), in contrast to the same text inside
                                    // EstadoSuministro above.
                                    serviceResponse.StatusCode = 0;
                                    serviceResponse.Success = true;
                                }
                                else if (codigoResultado == "00-02")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 2;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-03")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 3;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-04")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 4;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-05")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 5;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-06")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 6;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-08")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    // "00-08" maps to StatusCode 3, the same number as "00-03", so
                                    // the ServiceResponse does not tell them apart without
                                    // ResponseBody. This group has no "00-07" branch, so that code
                                    // reaches PrepareErrorResponse.
                                    serviceResponse.StatusCode = 3;
                                    serviceResponse.Success = false;
                                }
                                else
                                {
                                    serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                                }
                            }
                            else if (request.Header.SistemaOrigen == "CELG" || request.Header.SistemaOrigen == "AMP")
                            {
                                // The CELG/AMP group maps "00-07" to 7 but has no "00-06" or
                                // "00-08" branch. Those two codes go to PrepareErrorResponse here,
                                // while the EDEL, CH and final groups map them.
                                if (codigoResultado == "00-01")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 0;
                                    serviceResponse.Success = true;
                                }
                                else if (codigoResultado == "00-02")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 2;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-03")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 3;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-04")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 4;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-05")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 5;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-07")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 7;
                                    serviceResponse.Success = false;
                                }
                                else
                                {
                                    serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                                }
                            }
                            else if (districtCode == "TORNERO")
                            {
                                // Reached only when the origin is neither EDEL, CELG nor AMP and
                                // districtCode is exactly "TORNERO". The table matches the
                                // CELG/AMP group. For an origin of COE, "00-07" gives 7 with
                                // district "TORNERO" but reaches PrepareErrorResponse in the final
                                // group without it.
                                if (codigoResultado == "00-01")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 0;
                                    serviceResponse.Success = true;
                                }
                                else if (codigoResultado == "00-02")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 2;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-03")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 3;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-04")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 4;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-05")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 5;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-07")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 7;
                                    serviceResponse.Success = false;
                                }
                                else
                                {
                                    serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                                }
                            }
                            else if (request.Header.SistemaOrigen == "CH")
                            {
                                // CH is tested after the district check. A CH request with
                                // districtCode "TORNERO" is therefore handled by the TORNERO group
                                // and gets NewRequestEmergenciesResponse instead of
                                // NewRequestResponse. CH has no "0" branch, so "0" from CH is an
                                // error here.
                                if (codigoResultado == "00-01")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 0;
                                    serviceResponse.Success = true;
                                }
                                else if (codigoResultado == "00-02")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 2;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-03")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 3;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-04")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 4;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-05")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 5;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-06")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 6;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-08")
                                {
                                    NewRequestResponse responseObj = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    // As in the EDEL group, "00-08" gives StatusCode 3, the same
                                    // value as "00-03".
                                    serviceResponse.StatusCode = 3;
                                    serviceResponse.Success = false;
                                }
                                else
                                {
                                    serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                                }
                            }
                            else
                            {
                                // Any remaining origin lands here, such as APP or COE, when
                                // districtCode is not "TORNERO". The table matches the CH group,
                                // including "00-08" to 3 and no "00-07", but the body is
                                // NewRequestEmergenciesResponse.
                                if (codigoResultado == "00-01")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 0;
                                    serviceResponse.Success = true;
                                }
                                else if (codigoResultado == "00-02")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 2;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-03")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 3;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-04")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 4;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-05")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 5;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-06")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 6;
                                    serviceResponse.Success = false;
                                }
                                else if (codigoResultado == "00-08")
                                {
                                    NewRequestEmergenciesResponse responseObj = JsonConvert.DeserializeObject<NewRequestEmergenciesResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = responseObj;
                                    serviceResponse.StatusCode = 3;
                                    serviceResponse.Success = false;
                                }
                                else
                                {
                                    serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                                }
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            // Blanks this type's token entry before the retry. The shared table
                            // changes for all methods of the class, not just this one.
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => NewRequestEmergencies(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Posts a street-lighting case to CREATE_PATH. Only "00-01" succeeds, and "00-02" gives
        /// StatusCode 2 with Success false. Other codes go to PrepareErrorResponseALP rather than
        /// PrepareErrorResponse; no other method in this class calls that helper.
        /// </summary>
        public async Task<ServiceResponse> NewRequestStreetLighting(NewCaseStreetLightingRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        // Default serialization, so null properties are sent as JSON null.
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        var responseContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {

                            JObject receivedText = JObject.Parse(responseContents);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();
                            // Neither "0" nor "SUC001" counts as success in this method. A reply
                            // carrying either goes to PrepareErrorResponseALP.
                            if (codigoResultado == "00-01")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "00-02")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                serviceResponse.StatusCode = 2;
                                serviceResponse.Success = false;                                
                            }
                            else
                            {
                                // Receives the parsed JObject, as PrepareErrorResponse does
                                // elsewhere. Its result replaces serviceResponse.
                                serviceResponse = PrepareErrorResponseALP(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => NewRequestStreetLighting(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }



        /// <summary>
        /// Posts a MeterReadingRequest to RETRIEVE_PATH and deserializes a MeterReadingResponse.
        /// "0" gives StatusCode 0 and "02" gives 2, both with Success true, so callers must check
        /// StatusCode, not only Success, to tell them apart. Another overload of the same name
        /// takes a CaseRetrieveRequest and a district.
        /// </summary>
        public async Task<ServiceResponse> GetRequest(MeterReadingRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // Same request type as newMeterReading but sent to RETRIEVE_PATH, so the
                        // endpoint, not the payload type, separates the create and retrieve calls.
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), httpContent);
                        var responseContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {

                            JObject receivedText = JObject.Parse(responseContents);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();                                
                            // Exact string match. "00" or "2" equal neither "0" nor "02" and go to
                            // the error path.
                            if (codigoResultado == "0")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "02")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 2;
                                // Success stays true for "02"; only StatusCode 2 separates this
                                // outcome from "0".
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Binds to this overload because request is statically a
                            // MeterReadingRequest, so the retry re-enters the same method.
                            serviceResponse = await RetryUnauthorized(() => GetRequest(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Retrieval on RETRIEVE_PATH with one success rule. "0" or "SUC001" give a
        /// CaseRetrieveResponseBR_RIO body, StatusCode 0 and Success true. Every other code goes to
        /// PrepareErrorResponse.
        /// </summary>
        public async Task<ServiceResponse> GetRequestBR_RIO(CaseRetrieveRequest2BR_RIO request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        // Serialized once into a string. That exact JSON is both sent and parsed
                        // again after a 200.
                        string jsonObjRequest = JsonConvert.SerializeObject(request);
                        HttpContent httpContent = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), httpContent);
                        var responseContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {

                            JObject receivedText = JObject.Parse(responseContents);
                            string SistemaOrigem = Convert.ToString(((JObject)JObject.Parse(jsonObjRequest)["Header"])["SistemaOrigen"]);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();

                            // Two success spellings share one branch. Anything else goes to
                            // PrepareErrorResponse here, including "02", which both GetRequest
                            // overloads accept as success.
                            if (codigoResultado == "0" || codigoResultado == "SUC001")
                            {
                                CaseRetrieveResponseBR_RIO caseRetrieveResponseObj = JsonConvert.DeserializeObject<CaseRetrieveResponseBR_RIO>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = caseRetrieveResponseObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Without a second success code, this path also handles replies
                                // that the generic GetRequest would count as success.
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => GetRequestBR_RIO(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Retrieves a TORNERO case with the same codes as the RIO variant, deserializing
        /// CaseRetrieveResponseBR_TORNERO.
        /// </summary>
        public async Task<ServiceResponse> GetRequestBR_TORNERO(CaseRetrieveRequest2BR_TORNERO request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        // Serialized once and kept as a string, as in the RIO variant.
                        string jsonObjRequest = JsonConvert.SerializeObject(request);
                        HttpContent httpContent = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), httpContent);
                        var responseContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            JObject receivedText = JObject.Parse(responseContents);
                            string SistemaOrigem = Convert.ToString(((JObject)JObject.Parse(jsonObjRequest)["Header"])["SistemaOrigen"]);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();

                            // The same two success codes as the RIO variant. Only the deserialized
                            // type on the next line differs.
                            if (codigoResultado == "0" || codigoResultado == "SUC001")
                            {
                                // The body type is fixed by the method, not by the reply, so
                                // callers cast ResponseBody according to which variant they
                                // called.
                                CaseRetrieveResponseBR_TORNERO caseRetrieveResponseObj = JsonConvert.DeserializeObject<CaseRetrieveResponseBR_TORNERO>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = caseRetrieveResponseObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The lambda re-enters the TORNERO variant with the same request.
                            serviceResponse = await RetryUnauthorized(() => GetRequestBR_TORNERO(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }


        /// <summary>
        /// Retrieval overload that chooses the body type from origin and district. An APP origin
        /// with code "200" is tested first. Otherwise "0" or "SUC001" give StatusCode 0 and "02"
        /// gives 2, all with Success true and a CaseRetieveResponse body. APP with "0" reaches the
        /// second branch, and "200" from any other origin reaches PrepareErrorResponse.
        /// </summary>
        public async Task<ServiceResponse> GetRequest(CaseRetrieveRequest request, string district = "")
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        // Kept as a string so the origin can be read back from the JSON after a
                        // 200 reply.
                        string jsonObjRequest = JsonConvert.SerializeObject(request);

                        HttpContent httpContent = new StringContent(jsonObjRequest, Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), httpContent);
                        var responseContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {

                            JObject receivedText = JObject.Parse(responseContents);
                            // Reads SistemaOrigen from the JSON that was sent. Convert.ToString on
                            // a missing key yields an empty string, which never equals "APP". A
                            // missing Header makes the indexer throw and ends in the catch.
                            string SistemaOrigem = Convert.ToString(((JObject)JObject.Parse(jsonObjRequest)["Header"])["SistemaOrigen"]);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();

                            // Both conditions must hold. "200" is a success code only for APP, and
                            // APP replies with "0" or "SUC001" fall through to the branch below.
                            if (SistemaOrigem == "APP" && codigoResultado == "200")
                            {
                                // Only "TORNERO" and "RIO" assign a typed body. With the default
                                // empty district, or any other value, ResponseBody is not set in
                                // this branch, while StatusCode 0 and Success true are still set
                                // below.
                                switch (district)
                                {
                                    case "TORNERO":
                                        serviceResponse.ResponseBody = JsonConvert.DeserializeObject<CaseRetrieveResponseBR_TORNERO>(responseContents);
                                        break;
                                    case "RIO":
                                        serviceResponse.ResponseBody = JsonConvert.DeserializeObject<CaseRetrieveResponseBR_RIO>(responseContents);
                                        break;
                                }
                                // Set after the switch, so the success pair is written even when
                                // the district matched no case.
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "0" || codigoResultado == "SUC001")
                            {
                                // CaseRetieveResponse is the body type for every non-APP success
                                // here, whatever district was passed.
                                CaseRetieveResponse caseRetrieveResponseObj = JsonConvert.DeserializeObject<CaseRetieveResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = caseRetrieveResponseObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "02")
                            {
                                CaseRetieveResponse caseRetrieveResponseObj = JsonConvert.DeserializeObject<CaseRetieveResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = caseRetrieveResponseObj;
                                serviceResponse.StatusCode = 2;
                                // Success is true with StatusCode 2, as in the MeterReadingRequest
                                // overload, so "02" is a non-error result in both.
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            // Blanks the shared token entry for this type before the retry runs.
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => GetRequest(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Retrieval on RETRIEVE_PATH that accepts only "0" and returns a GetConsultaCasoResponse.
        /// The code is tested inline without a local, and any other value, such as "SUC001", goes
        /// to PrepareErrorResponse.
        /// </summary>
        public async Task<ServiceResponse> GetConsultaCaso(GetConsultaCasoRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestConsultaCasoRetrieve = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), httpContent);
                        var consultaCasoContents = await requestConsultaCasoRetrieve.Content.ReadAsStringAsync();
                        if (requestConsultaCasoRetrieve.StatusCode == HttpStatusCode.OK)
                        {
                            JObject receivedText = JObject.Parse(consultaCasoContents);
                            // Evaluated without storing the code. The same null or missing-field
                            // rules apply: a missing Body throws into the catch.
                            if (receivedText["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                GetConsultaCasoResponse consultaCasoResponseObj = JsonConvert.DeserializeObject<GetConsultaCasoResponse>(consultaCasoContents);
                                serviceResponse.Message = requestConsultaCasoRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = consultaCasoResponseObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Error path for every code other than "0".
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestConsultaCasoRetrieve.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => GetConsultaCaso(request), serviceResponse, requestConsultaCasoRetrieve);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestConsultaCasoRetrieve);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }
        /// <summary>
        /// Posts a CaseUpdateRequest to UPDATE_PATH. Only "0" succeeds, with a CaseUpdateResponse
        /// body; any other code goes to PrepareErrorResponse.
        /// </summary>
        public async Task<ServiceResponse> SendDistributedGenerationInfo(CaseUpdateRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestSendDistributedGenerationInfo = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), httpContent);
                        var sendDistributedGenerationInfoContents = await requestSendDistributedGenerationInfo.Content.ReadAsStringAsync();
                        if (requestSendDistributedGenerationInfo.StatusCode == HttpStatusCode.OK)
                        {
                            JObject receivedText = JObject.Parse(sendDistributedGenerationInfoContents);
                            // The single success code is "0". "SUC001", accepted by setProtocolo
                            // on the same path, is an error here.
                            if (receivedText["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                CaseUpdateResponse caseUpdateResponseObj = JsonConvert.DeserializeObject<CaseUpdateResponse>(sendDistributedGenerationInfoContents);
                                serviceResponse.Message = requestSendDistributedGenerationInfo.StatusCode.ToString();
                                serviceResponse.ResponseBody = caseUpdateResponseObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestSendDistributedGenerationInfo.StatusCode)
                        {
                            // Blanks this type's token entry and retries the same update with the
                            // same request object, so the update is posted again.
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => SendDistributedGenerationInfo(request), serviceResponse, requestSendDistributedGenerationInfo);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestSendDistributedGenerationInfo);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Posts a SetProtocoloRequest to UPDATE_PATH and on success stores a SetProtocoloResponse.
        /// The 401 retry re-enters this generic variant, not the RIO or TORNERO one, because the
        /// lambda names setProtocolo.
        /// </summary>
        public async Task<ServiceResponse> setProtocolo(SetProtocoloRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // Same UPDATE_PATH as SendDistributedGenerationInfo. Only the request body
                        // and the accepted code tell the two calls apart.
                        HttpResponseMessage requestSetProtocolo = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), httpContent);
                        var setProtocoloContents = await requestSetProtocolo.Content.ReadAsStringAsync();
                        if (requestSetProtocolo.StatusCode == HttpStatusCode.OK)
                        {
                            JObject receivedText = JObject.Parse(setProtocoloContents);
                            // This generic variant accepts only "SUC001". The RIO and TORNERO
                            // variants below accept only "0". Swapping request types between them
                            // changes which code counts as success.
                            if (receivedText["Body"]["CodigoResultado"].ToString() == "SUC001")
                            {
                                SetProtocoloResponse setProtocoloResponseObj = JsonConvert.DeserializeObject<SetProtocoloResponse>(setProtocoloContents);
                                serviceResponse.Message = requestSetProtocolo.StatusCode.ToString();
                                serviceResponse.ResponseBody = setProtocoloResponseObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestSetProtocolo.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Retries with the same request after the token entry is blanked.
                            serviceResponse = await RetryUnauthorized(() => setProtocolo(request), serviceResponse, requestSetProtocolo);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestSetProtocolo);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }



        /// <summary>
        /// RIO variant of the protocol record on UPDATE_PATH. Only "0" succeeds and yields a
        /// SetProtocoloResponseBR_RIO body; other codes go to PrepareErrorResponse.
        /// </summary>
        public async Task<ServiceResponse> setProtocoloBR_RIO(SetProtocoloRequestBR_RIO request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestSetProtocolo = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), httpContent);
                        var setProtocoloContents = await requestSetProtocolo.Content.ReadAsStringAsync();
                        if (requestSetProtocolo.StatusCode == HttpStatusCode.OK)
                        {
                            JObject receivedText = JObject.Parse(setProtocoloContents);
                            // "0" is the only success code here, so a "SUC001" reply becomes an
                            // error through PrepareErrorResponse.
                            if (receivedText["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                SetProtocoloResponseBR_RIO setProtocoloResponseObj = JsonConvert.DeserializeObject<SetProtocoloResponseBR_RIO>(setProtocoloContents);
                                serviceResponse.Message = requestSetProtocolo.StatusCode.ToString();
                                serviceResponse.ResponseBody = setProtocoloResponseObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestSetProtocolo.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // The lambda re-enters the RIO variant with its own request type.
                            serviceResponse = await RetryUnauthorized(() => setProtocoloBR_RIO(request), serviceResponse, requestSetProtocolo);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestSetProtocolo);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }
        /// <summary>
        /// TORNERO protocol record on UPDATE_PATH with the same rule as the RIO variant: only "0"
        /// succeeds.
        /// </summary>
        public async Task<ServiceResponse> setProtocoloBR_TORNERO(SetProtocoloRequestBR_TORNERO request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        // Default serialization, as in the RIO variant.
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestSetProtocolo = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), httpContent);
                        var setProtocoloContents = await requestSetProtocolo.Content.ReadAsStringAsync();
                        if (requestSetProtocolo.StatusCode == HttpStatusCode.OK)
                        {
                            JObject receivedText = JObject.Parse(setProtocoloContents);
                            // Only "0" succeeds, as in the RIO variant; the next line differs only
                            // in the deserialized type.
                            if (receivedText["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                SetProtocoloResponseBR_TORNERO setProtocoloResponseObj = JsonConvert.DeserializeObject<SetProtocoloResponseBR_TORNERO>(setProtocoloContents);
                                serviceResponse.Message = requestSetProtocolo.StatusCode.ToString();
                                serviceResponse.ResponseBody = setProtocoloResponseObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestSetProtocolo.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Retries the TORNERO variant with the same request.
                            serviceResponse = await RetryUnauthorized(() => setProtocoloBR_TORNERO(request), serviceResponse, requestSetProtocolo);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestSetProtocolo);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Posts a self-reading case to CREATE_PATH. "00-01" gives StatusCode 0 with Success true,
        /// and "00-02" gives 2 with Success false. Any other code, including "0", goes to
        /// PrepareErrorResponse.
        /// </summary>
        public async Task<ServiceResponse> NewRequestSelfReading(NewCaseSelfReadingRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        var responseContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            JObject receivedText = JObject.Parse(responseContents);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();
                            // Only "00-01" counts as success. "0", which NewAgreementRequest also
                            // accepts, is an error in this method.
                            if (codigoResultado == "00-01")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "00-02")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                serviceResponse.StatusCode = 2;
                                // The reply is still deserialized, so callers can read its fields
                                // while Success is false.
                                serviceResponse.Success = false;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => NewRequestSelfReading(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Posts an agreement case to CREATE_PATH. "00-01" or "0" give StatusCode 0 with Success
        /// true, and "00-02" gives 2 with Success false. Other codes go to PrepareErrorResponse.
        /// </summary>
        public async Task<ServiceResponse> NewAgreementRequest(NewAgreementCaseRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        var responseContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            JObject receivedText = JObject.Parse(responseContents);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();
                            // Either code gives the same success pair, so the ServiceResponse does
                            // not record which one arrived.
                            if (codigoResultado == "00-01" || codigoResultado == "0")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "00-02")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                serviceResponse.StatusCode = 2;
                                serviceResponse.Success = false;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => NewAgreementRequest(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }



        /// <summary>
        /// Posts a MeterReadingRequestBRZendetor to CREATE_PATH. SUC001, VAL006, SUC204, VAL205 and
        /// VAL204 all give StatusCode 0 and Success true, so the ServiceResponse alone does not say
        /// which one arrived; callers read it from the MeterReadingResponse body.
        /// NewMeterReadingBRRio and NewMeterReadingBRTornero accept the same codes except VAL204.
        /// </summary>
        public async Task<ServiceResponse> NewMeterReadingBRZendetor(MeterReadingRequestBRZendetor request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestMeterReadingCreate = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        var responseContents = await requestMeterReadingCreate.Content.ReadAsStringAsync();
                        if (requestMeterReadingCreate.StatusCode == HttpStatusCode.OK)
                        {

                            JObject receivedText = JObject.Parse(responseContents);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();                         
                            if (codigoResultado == "SUC001")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                        else if (codigoResultado == "VAL006")
                        {
                            // The VAL codes count as success here, giving the same pair as SUC001.
                            MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                            serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                            serviceResponse.ResponseBody = meterReadingObj;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (codigoResultado == "SUC204")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "VAL205")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "VAL204")
                            {
                                // VAL204 is accepted only in this variant. In the RIO and TORNERO
                                // variants it reaches PrepareErrorResponse.
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Any code outside the five above, including "0", goes to
                                // PrepareErrorResponse.
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestMeterReadingCreate.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => NewMeterReadingBRZendetor(request), serviceResponse, requestMeterReadingCreate);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestMeterReadingCreate);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// RIO meter reading on CREATE_PATH. SUC001, VAL006, SUC204 and VAL205 give StatusCode 0
        /// with Success true; everything else, VAL204 included, goes to PrepareErrorResponse.
        /// </summary>
        public async Task<ServiceResponse> NewMeterReadingBRRio(MeterReadingRequestBRRio request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestMeterReadingCreate = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        var responseContents = await requestMeterReadingCreate.Content.ReadAsStringAsync();
                        if (requestMeterReadingCreate.StatusCode == HttpStatusCode.OK)
                        {

                            JObject receivedText = JObject.Parse(responseContents);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();
                            if (codigoResultado == "SUC001")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                        else if (codigoResultado == "VAL006")
                        {
                            MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                            serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                            serviceResponse.ResponseBody = meterReadingObj;
                            serviceResponse.StatusCode = 0;
                            serviceResponse.Success = true;
                        }
                        else if (codigoResultado == "SUC204")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "VAL205")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Reached by VAL204, unlike in the Zendetor variant.
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestMeterReadingCreate.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => NewMeterReadingBRRio(request), serviceResponse, requestMeterReadingCreate);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestMeterReadingCreate);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// TORNERO meter reading on CREATE_PATH with the same four success codes as the RIO
        /// variant, each giving StatusCode 0 and Success true.
        /// </summary>
        public async Task<ServiceResponse> NewMeterReadingBRTornero(MeterReadingRequestBRTornero request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestMeterReadingCreate = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        var responseContents = await requestMeterReadingCreate.Content.ReadAsStringAsync();
                        if (requestMeterReadingCreate.StatusCode == HttpStatusCode.OK)
                        {

                            JObject receivedText = JObject.Parse(responseContents);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();
                            if (codigoResultado == "SUC001")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "VAL006")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "SUC204")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "VAL205")
                            {
                                MeterReadingResponse meterReadingObj = JsonConvert.DeserializeObject<MeterReadingResponse>(responseContents);
                                serviceResponse.Message = requestMeterReadingCreate.StatusCode.ToString();
                                serviceResponse.ResponseBody = meterReadingObj;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Any code outside the four above goes to PrepareErrorResponse,
                                // VAL204 included.
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestMeterReadingCreate.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => NewMeterReadingBRTornero(request), serviceResponse, requestMeterReadingCreate);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestMeterReadingCreate);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Posts a reconnection case to CREATE_PATH with nulls omitted. The code table applies to
        /// origin APP: "0" or "SUC001" succeed, and VAL171, VAL174, ERR031, ERR042 and ERR044 give
        /// Success false with the number from the code as StatusCode.
        /// </summary>
        public async Task<ServiceResponse> NewRequestReconnection(NewCaseReconnectionRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        // NullValueHandling.Ignore leaves null-valued request properties out of
                        // the JSON.
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore })
                        , Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        var responseContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {

                            JObject receivedText = JObject.Parse(responseContents);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();
                        // Exact comparison with "APP", read from the request object; a null Header
                        // throws into the catch.
                        if (request.Header.SistemaOrigen == "APP")
                        {
                            if (codigoResultado == "0" || codigoResultado == "SUC001")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else if (codigoResultado == "VAL171")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                // StatusCode reuses the digits of the code, so VAL171 gives 171
                                // and ERR031 gives 31. This goes beyond the 0 to 21 range used
                                // elsewhere, so callers switching on StatusCode need these values.
                                serviceResponse.StatusCode = 171;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "VAL174")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                serviceResponse.StatusCode = 174;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR031")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                serviceResponse.StatusCode = 31;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR042")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                serviceResponse.StatusCode = 42;
                                serviceResponse.Success = false;
                            }
                            else if (codigoResultado == "ERR044")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                serviceResponse.StatusCode = 44;
                                serviceResponse.Success = false;
                            }
                            else
                            {
                                // Codes outside the six handled above go to PrepareErrorResponse
                                // for APP requests.
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => NewRequestReconnection(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// RIO reconnection on CREATE_PATH, keyed on origin AMP. The codes include a literal
        /// trailing '#', so "SUC056" without it does not match. For AMP requests, any code that
        /// matches no branch still gets a NewRequestResponse body,
        /// Status.ServerResponseSuccessButOtherValue and Success false; this method never calls
        /// PrepareErrorResponse.
        /// </summary>
        public async Task<ServiceResponse> NewRequestReconnectionBR_RIO(NewCaseReconnectionRequestBR_RIO request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore })
                        , Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        var responseContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {

                            JObject receivedText = JObject.Parse(responseContents);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();
                            // Exact comparison with "AMP", read from the request object.
                            if (request.Header.SistemaOrigen == "AMP")
                            {
                                // Either code gives the same Status value, so callers tell them
                                // apart only from ResponseBody.
                                if (codigoResultado == "SUC056#" || codigoResultado == "SUC057#")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    // StatusCode comes from the Status constants rather than from
                                    // numeric literals, so callers should compare against those
                                    // names.
                                    serviceResponse.StatusCode = Status.NormalReconnectProtInfoPayment;
                                    serviceResponse.Success = true; //esse StatusCode em espcefico ficou true
                                }
                                else if (codigoResultado == "OPI066#")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = Status.NormalReconnectChannelingDone;
                                    serviceResponse.Success = true; //esse StatusCode em espcefico ficou true
                                }
                                else if (codigoResultado == "OPI015#")
                                {                                
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = Status.BlankField;
                                    serviceResponse.Success = true; //esse StatusCode em espcefico ficou true
                                }
                                else
                                {
                                    // The catch-all for AMP requests deserializes the reply
                                    // instead of delegating. The body is available to callers even
                                    // for codes this method does not list.
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = Status.ServerResponseSuccessButOtherValue;
                                    serviceResponse.Success = false;
                                }
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Re-enters the RIO reconnection with the same request after the token
                            // entry is blanked.
                            serviceResponse = await RetryUnauthorized(() => NewRequestReconnectionBR_RIO(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// TORNERO reconnection on CREATE_PATH. It mirrors the RIO variant but keys on origin "COE".
        /// </summary>
        public async Task<ServiceResponse> NewRequestReconnectionBR_TORNERO(NewCaseReconnectionRequestBR_TORNERO request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore })
                        , Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        var responseContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {

                            JObject receivedText = JObject.Parse(responseContents);
                            string codigoResultado = receivedText["Body"]["CodigoResultado"].ToString();
                            // The TORNERO variant keys on "COE" instead of "AMP"; the code list
                            // and Status values below are the same.
                            if (request.Header.SistemaOrigen == "COE")
                            {
                                // Same literal '#' suffix as the RIO variant; both codes map to
                                // one Status value.
                                if (codigoResultado == "SUC056#" || codigoResultado == "SUC057#")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = Status.NormalReconnectProtInfoPayment;
                                    serviceResponse.Success = true; //esse StatusCode em espcefico ficou true
                                }
                                else if (codigoResultado == "OPI066#")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = Status.NormalReconnectChannelingDone;
                                    serviceResponse.Success = true; //esse StatusCode em espcefico ficou true
                                }
                                else if (codigoResultado == "OPI015#")
                                {
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = Status.BlankField;
                                    serviceResponse.Success = true; //esse StatusCode em espcefico ficou true
                                }
                                else
                                {
                                    // As in the RIO variant, unlisted codes get a deserialized
                                    // body and Status.ServerResponseSuccessButOtherValue with
                                    // Success false.
                                    NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(responseContents);
                                    serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                    serviceResponse.ResponseBody = newCase;
                                    serviceResponse.StatusCode = Status.ServerResponseSuccessButOtherValue;
                                    serviceResponse.Success = false;
                                }
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            // Retries the TORNERO reconnection with the same request.
                            serviceResponse = await RetryUnauthorized(() => NewRequestReconnectionBR_TORNERO(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }

        /// <summary>
        /// Posts an automatic-debit registration to CREATE_PATH. Only "0" succeeds, with a
        /// NewRequestResponse body; any other code goes to PrepareErrorResponse.
        /// </summary>
        public async Task<ServiceResponse> NewRequestAutomaticDebitRegistration(NewRequestAutomaticDebitRegistrationRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment = ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];
                    string jsonToken = await CallToken(modelEnvironment);
                    if (!String.IsNullOrEmpty(jsonToken))
                    {
                        PrepareClient(jsonToken);
                        HttpContent httpContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        HttpResponseMessage requestNewRequest = await ServiceBase<CaseServiceDelegate>.HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), httpContent);
                        // Despite its name, this local holds the reply body, which is parsed and
                        // deserialized below.
                        var requestContents = await requestNewRequest.Content.ReadAsStringAsync();
                        if (requestNewRequest.StatusCode == HttpStatusCode.OK)
                        {
                            JObject receivedText = JObject.Parse(requestContents);
                            // Only "0" counts as success. "00-01" and "SUC001", accepted by other
                            // CREATE_PATH methods here, are errors in this one.
                            if (receivedText["Body"]["CodigoResultado"].ToString() == "0")
                            {
                                NewRequestResponse newCase = JsonConvert.DeserializeObject<NewRequestResponse>(requestContents);
                                serviceResponse.Message = requestNewRequest.StatusCode.ToString();
                                serviceResponse.ResponseBody = newCase;
                                serviceResponse.StatusCode = 0;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, receivedText);
                            }
                        }
                        else if (HttpStatusCode.Unauthorized == requestNewRequest.StatusCode)
                        {
                            ServiceDataManager.tokensServices[Instance.GetType()] = String.Empty;
                            serviceResponse = await RetryUnauthorized(() => NewRequestAutomaticDebitRegistration(request), serviceResponse, requestNewRequest);
                        }
                        else
                            serviceResponse = PrepareHttpError(serviceResponse, requestNewRequest);
                    }
                }
                else
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
            }
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }
            return serviceResponse;
        }
    }
}
