/*
 * Sends user, account, contract and verification requests to a remote service and turns each HTTP
 * reply into a ServiceResponse for the caller. Every public method follows one path. It checks
 * connectivity with GetNetworkStatus, finds this service's ModelEnvironment through the runtime
 * type of Instance, and gets a token from CallToken, which it hands to PrepareClient. It then
 * POSTs the request as UTF-8 JSON to a create, retrieve or update path from getURLServices. A 200
 * reply is judged by a result code in the JSON body that must match a method-specific string
 * exactly. A 401 blanks the token cached for this service type and, in most methods, hands a
 * re-run of the same method to RetryUnauthorized; other statuses go to PrepareHttpError and thrown
 * exceptions to PrepareReponseException.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Data.models.Environment;
using Data.models.Request.CBill;
using Data.models.Request.User.Create;
using Data.models.Request.User.Retrieve;
using Data.models.Request.User.Update;
using Data.models.Response;
using Data.models.Response.SearchClient.CheckCode;
using Data.models.Response.SearchClient.GetClientProfile;
using Data.models.Response.SearchClient.SendCode;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Response.User.Update;
using Data.services.Base;
using Data.services.Caching;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data.services.Delegate
{
    /// <summary>
    /// The members used below without a declaration here (Instance, HttpClient, GetNetworkStatus,
    /// CallToken, PrepareClient, getURLServices and the Prepare* builders) come from ServiceBase,
    /// which takes this class as its type argument. State that outlives one call lives in three
    /// places: the serviceResponse field, the HttpClient that PrepareClient is handed tokens for,
    /// and the per-type token table in ServiceDataManager.
    /// </summary>
    public class UserServiceDelegate : ServiceBase<UserServiceDelegate>
    {
        #region Services Url
        
        private const string deleteSocialAccounts =
            "https://api-prod.example/social/deleteSocialIdSocialProvider/";
        private const string associateSocialAccounts =
            "https://api-prod.example/social/createSocialIdSocialProvider/";
        private const string retrieveSocialAccounts =
            "https://api-prod.example/social/getSocialAccount/";

        private const string updateConsents = "https://api-prod.example/register/updateConsentIdAccount/";
        private const string addPersonalId = "https://api-prod.example/register/updateIdAccount/";
        private const string deleteAccount = "https://api-prod.example/register/deleteIdAccount/";
        private const string searchAccountInfo = "https://api-prod.example/profile/searchAccount";

        private const string changeUsername = "https://api-prod.example/provisioning/changeUser/";
        private const string changePass = "https://api-prod.example/provisioning/changePassword/";
        private const string resetUsername = "https://api-prod.example/provisioning/resetUsername";
        private const string resetPassword = "https://api-prod.example/provisioning/resetPassword";

        private const string merge = "https://api-prod.example/migration/createPortalAssociate/";
        private const string mergeMigrationProcess = "https://api-prod.example/migration/createAssociate/";
        private const string reverseMerge = "https://api-prod.example/migration/createReserveAssociate";
        private const string autologin = "https://api-prod.example/migration/createAutologin";
        private const string notifyUser = "https://api-prod.example/migration/createNotify/";
        private const string migrateAccount = "https://api-prod.example/migration/createAccount";
        private const string getLegacyUser = "https://api-prod.example/migration/createUser";
        private const string loginOAuth2 = "https://accounts.example/oauth2/token";
        private const string getUserAccounts = "https://api-prod.example/migration/retrieveAccount";

        private const string verifyOTP = "https://api-prod.example/register/createVerifyOTP";
        private const string sendMobileOTP = "https://api-prod.example/register/createRequestOTP";
        
        private const string retrieveConsentsURL = "https://api-prod.example/register/retrieveConsentAccount";
        private const string retrieveUserConsents = "https://api-prod.example/register/retrieveConsentIdAccount/";
        
        private const string userRetrieveUrlSF = "https://api-prod.example/user/retrieve";
        private const string userCreateUrlDTT = "https://api-prod.example/register/createAccount";
        private const string userCreateUrlSF = "https://api-prod.example/user/create";
        private const string userCreateUrl = "https://api-prod.example/user/create";
        private const string userDeleteUrl = "https://api-prod.example/user/delete";
        
        private const string userRetrieveUrl = "https://api-prod.example/user/retrieve";
        
        private const string userUpdateUrl = "https://api-prod.example/user/update";
        #endregion

        /// <summary>
        /// Shared only by CreateNewAccount, CreateNewSocialAccount and GetProfile; every other
        /// method declares a local of the same name that hides it. In those three methods the 401
        /// retry's answer is assigned back to this field, which the outer call then returns.
        /// </summary>
        private ServiceResponse serviceResponse;

        /// <summary>
        /// Takes any object and serializes its runtime shape as the body. Overload choice depends
        /// on the argument's static type: a GetClientProfileRequest variable binds to the typed
        /// overload further down, but the same instance held in an object variable reaches this
        /// one. This overload reads the SearchClient response model and accepts two codes, "00" and
        /// "03".
        /// </summary>
        public async Task<ServiceResponse> GetClientProfile(object request)
        {
            // Created before the try, so the catch block fills in this same object rather than a
            // new one.
            ServiceResponse serviceResponse = new ServiceResponse();

            // Everything from the network check to the JSON reads sits in one try. A failed table
            // lookup, a malformed body, a missing JSON property or a network exception therefore
            // ends in the catch instead of reaching the caller as an exception.
            try
            {
                // GetNetworkStatus is checked synchronously before any await. When it returns
                // false, no token is requested and nothing is posted.
                if (GetNetworkStatus())
                {
                    // Two lookups chain here. TYPE_SERVICE maps the runtime type of Instance to a
                    // service key, and SERVICE_URL maps that key to the ModelEnvironment whose
                    // paths getURLServices reads below. Instance.GetType() is also the key of the
                    // token entry blanked on a 401, so both tables are keyed by the same type.
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The token is awaited before the body is built; the check below stops the
                    // exchange if it comes back null or empty.
                    string Token = await CallToken(modelEnvironment);

                    // string.IsNullOrEmpty treats null and "" alike, and either one skips the post
                    // entirely.
                    if (!string.IsNullOrEmpty(Token))
                    {
                        // PrepareClient is handed the token just before the post. PostAsync below
                        // passes no headers of its own, so the request carries whatever
                        // PrepareClient set on HttpClient.
                        PrepareClient(Token);
                        
                        // JsonConvert.SerializeObject with default settings writes the object's
                        // runtime type, so any model or anonymous object works. The content is
                        // encoded as UTF-8 with media type application/json.
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        
                        // RETRIEVE_PATH picks which path of the environment getURLServices
                        // returns. No cancellation token is given, so only the HttpClient's own
                        // timeout bounds the wait.
                        HttpResponseMessage requestGetClientProfileRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), stringContent);
                        
                        // The whole body is read as text before the status is checked, so the 200
                        // branch can parse it without another read.
                        string responseGetClientProfileRetrieve = await requestGetClientProfileRetrieve.Content.ReadAsStringAsync();
                        
                        // Only an exact 200 counts as a reply to parse. A 201 or 204 goes to
                        // PrepareHttpError like any failure, and 401 has its own branch.
                        if (requestGetClientProfileRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // JObject.Parse throws when the text is not a JSON object, for example
                            // an empty body or a top-level array. That exception lands in the
                            // catch.
                            JObject json = JObject.Parse(responseGetClientProfileRetrieve);
                            
                            // json[BODY] yields null when that property is absent, and indexing
                            // the null throws, so a reply missing either level goes to the catch
                            // rather than to PrepareErrorResponse. ToString gives the token's
                            // text: a string "00" stays "00", while a numeric 3 becomes "3", not
                            // "03".
                            string codeResult = json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString();
                            
                            // String.Equals is an exact, case-sensitive comparison, so "00" passes
                            // here while "0" and "000" do not. Each method spells out the exact
                            // codes it accepts.
                            if(codeResult.Equals("00"))
                            {
                                // Devolvemos la informacion del cliente seleccionado para continuar con el login
                                Data.models.Response.SearchClient.GetClientProfile.GetClientProfileResponse result = JsonConvert.DeserializeObject<Data.models.Response.SearchClient.GetClientProfile.GetClientProfileResponse>(responseGetClientProfileRetrieve);
                                
                                // Message holds the HTTP status name, which is "OK" for a 200, not
                                // any text from the body.
                                serviceResponse.Message = requestGetClientProfileRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = result;
                                // USER_PASS_CODE marks a finished step. The "03" branch fills the
                                // same four fields except that StatusCode is STILL_GOING_CODE, so
                                // callers tell the two apart by StatusCode, since Success is true
                                // in both.
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else if (codeResult.Equals("03"))
                            {
                                // Devolvemos la informacion del cliente seleccionado para continuar con el login
                                Data.models.Response.SearchClient.GetClientProfile.GetClientProfileResponse result = JsonConvert.DeserializeObject<Data.models.Response.SearchClient.GetClientProfile.GetClientProfileResponse>(responseGetClientProfileRetrieve);
                                
                                serviceResponse.Message = requestGetClientProfileRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = result;
                                // Example: a body whose code is "03" returns Success true, the
                                // parsed profile in ResponseBody, and STILL_GOING_CODE instead of
                                // USER_PASS_CODE.
                                serviceResponse.StatusCode = ServicesConstants.STILL_GOING_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Any other code, including an empty string, goes to
                                // PrepareErrorResponse along with the parsed JSON. Its return
                                // value replaces the local response.
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        }
                        else if (requestGetClientProfileRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // Blanks the token stored under this service type in
                            // ServiceDataManager. This overload makes no second attempt.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            // The ref form of PrepareHttpError updates the local in place. Later
                            // methods call the overload that returns the response instead.
                            PrepareHttpError(ref serviceResponse, requestGetClientProfileRetrieve);
                        }
                    }
                    else
                    {
                        // Reached when CallToken yields null or empty. The caller then receives
                        // the same response shape as for a connectivity failure.
                        PrepareNoInternetResponse(ref serviceResponse);
                    }
                }
                
                // One return serves every path that does not throw; which fields are set depends
                // on the branch taken above.
                return serviceResponse;
            }
            catch (Exception ex)
            {
                // The exception's details go into the same object created at the top of the
                // method, through the ref overload.
                PrepareReponseException(ref serviceResponse, ex);
                
                return serviceResponse;
            }
        }

        /// <summary>
        /// Metodo que envia el codigo OTP
        /// </summary>
        public async Task<ServiceResponse> SendCodeVerification(object request)
        {
            // Posts to the update path and accepts only "00" as success; there is no in-progress
            // code for this call.
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The same token flow as GetClientProfile: a null or empty token skips the
                    // post and goes to the no-internet response below.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        
                        // UPDATE_PATH, in the same environment that CheckCodeVerification later
                        // posts to on its retrieve path.
                        HttpResponseMessage requestSendCodeUpdate = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);
                        
                        // Read before the status check so the 200 branch can parse the text
                        // directly.
                        string responseSendCodeUpdate = await requestSendCodeUpdate.Content.ReadAsStringAsync();
                        
                        if (requestSendCodeUpdate.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject json = JObject.Parse(responseSendCodeUpdate);
                            
                            // Only the exact text "00" succeeds. A body whose code is the number 0
                            // renders as "0" and goes to the error branch.
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("00"))
                            {
                                // The same string is parsed a second time into SendCodeResponse;
                                // the JObject served only to read the code.
                                SendCodeResponse result = JsonConvert.DeserializeObject<SendCodeResponse>(responseSendCodeUpdate);
                                
                                serviceResponse.Message = requestSendCodeUpdate.StatusCode.ToString();
                                serviceResponse.ResponseBody = result;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Any code other than "00" is handed to PrepareErrorResponse with
                                // the parsed JSON.
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        }
                        else if (requestSendCodeUpdate.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // The token entry for this type is blanked. No retry follows in this
                            // method.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            // Every non-200, non-401 status goes through the ref form of
                            // PrepareHttpError.
                            PrepareHttpError(ref serviceResponse, requestSendCodeUpdate);
                        }
                    }
                    else
                    {
                        // The empty-token case maps to the no-internet response, as in
                        // GetClientProfile(object).
                        PrepareNoInternetResponse(ref serviceResponse);
                    }
                }
                
                return serviceResponse;
            }
            catch (Exception ex)
            {
                // Timeouts, parse failures and missing JSON properties all arrive here and are
                // written into the local response.
                PrepareReponseException(ref serviceResponse, ex);
                
                return serviceResponse;
            }
        }
        
        /// <summary>
        /// Metodo que compara el codigo OTP
        /// </summary>
        public async Task<ServiceResponse> CheckCodeVerification(object request)
        {
            // Two codes succeed here with different StatusCode values, and both set Success. A
            // caller that checks only Success cannot tell "00" from "01"; it must read StatusCode.
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The token is fetched again per call; nothing is reused from
                    // SendCodeVerification beyond what CallToken itself keeps.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        
                        // RETRIEVE_PATH, the same path GetClientProfile(object) uses; only the
                        // request body sets the two operations apart.
                        HttpResponseMessage requestCheckCodeRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), stringContent);
                        
                        string responseCheckCodeRetrieve = await requestCheckCodeRetrieve.Content.ReadAsStringAsync();
                        
                        // Exact 200 check; any other 2xx still goes to PrepareHttpError.
                        if (requestCheckCodeRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject json = JObject.Parse(responseCheckCodeRetrieve);
                            
                            // The code is read once and compared twice. A reply without the body
                            // property throws here, before any typed parse.
                            string codeResult = json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString();
                            
                            // El código enviado es el mismo que el guardado 
                            if (codeResult.Equals("00"))
                            {
                                // CheckCodeResponse is filled from the same string that was parsed
                                // into the JObject.
                                CheckCodeResponse result = JsonConvert.DeserializeObject<CheckCodeResponse>(responseCheckCodeRetrieve);
                                
                                serviceResponse.Message = requestCheckCodeRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = result;
                                // "00" gives USER_PASS_CODE. Example: the code "00" returns
                                // Success true with USER_PASS_CODE; "01" returns Success true with
                                // STILL_GOING_CODE.
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else if (codeResult.Equals("01"))
                            {
                                // The "01" branch deserializes the same model as "00", so the body
                                // is available to the caller in both cases.
                                CheckCodeResponse result = JsonConvert.DeserializeObject<CheckCodeResponse>(responseCheckCodeRetrieve);
                                
                                serviceResponse.Message = requestCheckCodeRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = result;
                                // STILL_GOING_CODE with Success true means the reply is usable but
                                // the step is not marked complete.
                                serviceResponse.StatusCode = ServicesConstants.STILL_GOING_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                // Codes other than "00" and "01", for example "02", go to
                                // PrepareErrorResponse.
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        }
                        else if (requestCheckCodeRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // Blanks the cached token for this type; this method does not re-run
                            // itself.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            // Non-200, non-401 statuses are reported through the ref overload.
                            PrepareHttpError(ref serviceResponse, requestCheckCodeRetrieve);
                        }
                    }
                    else
                    {
                        // A null or empty token yields the no-internet response here.
                        PrepareNoInternetResponse(ref serviceResponse);
                    }
                }
                
                return serviceResponse;
            }
            catch (Exception ex)
            {
                // Exceptions from the post, the read or the JSON navigation are recorded on the
                // local response.
                PrepareReponseException(ref serviceResponse, ex);
                
                return serviceResponse;
            }
        }

        /// <summary>
        /// Reads the code from the RESULT key, not CODIGO_RESULTADO, and requires the
        /// three-character "000".
        /// </summary>
        public async Task<ServiceResponse> GetContract(object request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The token flow is unchanged from the methods above: an empty token means no
                    // post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // A retrieve-path post with no caller-side cancellation.
                        HttpResponseMessage requestGetContractRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), stringContent);

                        string responseGetContractRetrieve = await requestGetContractRetrieve.Content.ReadAsStringAsync();

                        if (requestGetContractRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // Parsed first so the RESULT value can be read without a typed model.
                            JObject json = JObject.Parse(responseGetContractRetrieve);
                            
                            // Exact match on "000": a reply of "0" or "00" under RESULT goes to
                            // PrepareErrorResponse. A missing RESULT property throws on ToString
                            // and reaches the catch.
                            if (json[ServicesConstants.BODY][ServicesConstants.RESULT].ToString().Equals("000"))
                            {
                                // GetContractResponse is deserialized only after the code check
                                // passes.
                                GetContractResponse result = JsonConvert.DeserializeObject<GetContractResponse>(responseGetContractRetrieve);

                                serviceResponse.Message = requestGetContractRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = result;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        }
                        else if (requestGetContractRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // Blanks the token for this type without retrying.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                        }
                        else
                        {
                            // Other statuses are handled through the ref overload.
                            PrepareHttpError(ref serviceResponse, requestGetContractRetrieve);
                        }
                    }
                    else
                    {
                        // The empty-token case again maps to the no-internet response.
                        PrepareNoInternetResponse(ref serviceResponse);
                    }
                }

                return serviceResponse;
            }
            catch (Exception ex)
            {
                // Exceptions are recorded on the same local response.
                PrepareReponseException(ref serviceResponse, ex);

                return serviceResponse;
            }
        }

        /// <summary>
        /// The first method with the full retry pattern. A 401 blanks the token and hands
        /// RetryUnauthorized a delegate that calls ReportGeneration again with the same request
        /// object; success is judged from the typed model, with "000" in Body.result.
        /// </summary>
        public async Task<ServiceResponse> ReportGeneration(ReportGenerationRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                // When GetNetworkStatus is false, control skips to the else at the bottom, which
                // builds the no-internet response.
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        // PrepareClient is called with the non-empty token right before the body
                        // is serialized.
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // CREATE_PATH is used here, so this request goes to the environment's
                        // create path rather than retrieve or update.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        // An exact 200 is needed to reach the parse.
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // The JObject is built only for PrepareErrorResponse in the failure
                            // branch; success is judged from the typed model below.
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Deserialized before the check, unlike the JObject-based methods. A
                            // reply without Body, or with a null result, makes the comparison on
                            // the next line throw, and the catch handles it.
                            ReportGenerationResponse response = JsonConvert.DeserializeObject<ReportGenerationResponse>(responseClientRetrieve);

                            // Exact "000" on the model's result string; "0" goes to the error
                            // branch.
                            if (response.Body.result.Equals("000"))
                            {
                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                // The whole ReportGenerationResponse goes to the caller, not only
                                // its Body.
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // The token entry is cleared first, so by the time RetryUnauthorized
                            // runs the delegate, this type's entry is already empty.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The lambda captures request, so a re-run posts the identical object.
                            // The current response and the 401 reply are passed too, and whatever
                            // RetryUnauthorized returns becomes this call's result.
                            serviceResponse = await RetryUnauthorized(() => this.ReportGeneration(request), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            // The overload that returns the response; its result replaces the
                            // local.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    // Here the no-network case gets the no-internet response. An empty token
                    // leaves serviceResponse as constructed.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            }
            catch (Exception ex)
            {
                // The returning overload of PrepareReponseException replaces the local with its
                // result.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// Follows ReportGeneration's shape, but success is judged from the JSON code "0" and the
        /// post is limited to ten seconds.
        /// </summary>
        public async Task<ServiceResponse> AddAddress(AddAddressRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // CallToken runs before the timeout source below exists, so the ten seconds do
                    // not include fetching the token.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // new TimeSpan(0,0,10) is 0 hours, 0 minutes and 10 seconds. When it
                        // elapses, PostAsync throws an OperationCanceledException, which the catch
                        // turns into the exception response. PostAsync buffers the content by
                        // default, so the limit covers receiving the body as well.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), stringContent, new CancellationTokenSource(new TimeSpan(0,0,10)).Token);

                        // The content is already buffered by PostAsync, so this read does not
                        // depend on the cancellation token.
                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject json = JObject.Parse(responseClientRetrieve);
                            
                            // A single "0" is required, so a reply of "00" or "000" is treated as
                            // an error here.
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0"))
                            {
                                // The generic Response model is used; AddAddress has no dedicated
                                // response type.
                                Data.models.Response.Response response = JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // The token for this type is blanked before the retry delegate is
                            // handed over.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run creates a new CancellationTokenSource, so each attempt
                            // gets its own ten seconds.
                            serviceResponse = await RetryUnauthorized(() => this.AddAddress(request), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            // The returned object from PrepareHttpError replaces the local.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    // Only the no-network case reaches this builder.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            }
            catch (Exception ex)
            {
                // A ten-second cancellation also ends here, as an OperationCanceledException.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }

        /// <summary>
        /// Accepts "0" as created. Four other codes get the not-registered response, and everything
        /// else gets the generic error response. The result is kept in the shared field rather than
        /// a local.
        /// </summary>
        public async Task<ServiceResponse> CreateNewAccount(NewAccountRequest request)
        {
            // Trace: the outer call stores response A in the field and posts. On a 401,
            // this.serviceResponse is evaluated as A when RetryUnauthorized is called. If the
            // delegate runs, the inner call replaces the field with B at its own start. The outer
            // assignment then stores whatever RetryUnauthorized returned, and that is what is
            // returned.
            this.serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The token is fetched before the field is touched again, so an empty token
                    // leaves the field as the fresh object from above.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // CREATE_PATH with no caller-side timeout, unlike CreateNewSocialAccount.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), stringContent);
                        
                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // Parsed once and then read twice, for the result code and the
                            // description.
                            JObject json = JObject.Parse(responseClientRetrieve);
                            
                            // Read before branching, so the tests below compare one string.
                            string southResponseCode = json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString();
                            string southResponseMessage = json[ServicesConstants.BODY][ServicesConstants.DESCRIPCION_RESULTADO].ToString();
                            
                            // Exactly "0" means created; "00" falls through to the error branch.
                            if (southResponseCode.Equals("0"))
                            {
                                // The generic Response model becomes the response body.
                                Data.models.Response.Response response = JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                this.serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                this.serviceResponse.ResponseBody = response;
                                this.serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                this.serviceResponse.Success = true;
                            }
                            else if (southResponseCode.Equals("15") ||
                                     southResponseCode.Equals("32") ||
                                     southResponseCode.Equals("55") ||
                                     southResponseCode.Equals("25"))
                            {
                                // Example: "32" reaches PrepareNotRegisteredResponse, while "032"
                                // or "16" do not, since each test is exact. The parsed JSON is
                                // passed on as with PrepareErrorResponse.
                                this.serviceResponse = PrepareNotRegisteredResponse(this.serviceResponse, json);
                            }
                            else
                            {
                                // Codes outside the five listed above go to the generic error
                                // builder.
                                this.serviceResponse = PrepareErrorResponse(this.serviceResponse, json);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // Clearing happens before the delegate is created, so the nested
                            // CreateNewAccount starts with this type's token entry already empty.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The retried call's answer is kept in this.serviceResponse, the
                            // field this call returns.
                            this.serviceResponse = await RetryUnauthorized(() => this.CreateNewAccount(request), this.serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            // Non-200, non-401 statuses are written back into the field.
                            this.serviceResponse = PrepareHttpError(this.serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    // The no-internet response is stored in the field, which is what this call
                    // returns.
                    this.serviceResponse = PrepareNoInternetResponse(this.serviceResponse);
                }

                return this.serviceResponse;
            }
            catch (Exception ex)
            {
                // Exceptions are recorded on the field's current object and that object is
                // returned.
                this.serviceResponse = PrepareReponseException(this.serviceResponse, ex);

                return this.serviceResponse;
            }
        }
        
        
        /// <summary>
        /// Metodo que crea un cliente social en SF vema.
        /// </summary>
        public async Task<ServiceResponse> CreateNewSocialAccount(NewSocialAccountRequest request)
        {
            // The same field-based flow as CreateNewAccount, with a ten-second limit on the post.
            // Only "0" succeeds: the four not-registered codes handled there have no branch here
            // and go to PrepareErrorResponse.
            this.serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // An empty token skips the post and leaves the field as the object just
                    // created.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        // The social request model is serialized as is; no fields are added here.
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // CREATE_PATH with a ten-second TimeSpan. A timeout surfaces in the catch
                        // as an exception response, not as an HTTP error.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.CREATE_PATH), stringContent, new CancellationTokenSource(new TimeSpan(0,0,10)).Token);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Exact "0". A numeric 0 in the JSON also renders as "0" and passes.
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0"))
                            {
                                // The generic Response model becomes ResponseBody.
                                Data.models.Response.Response response = JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                this.serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                this.serviceResponse.ResponseBody = response;
                                this.serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                this.serviceResponse.Success = true;
                            }
                            else
                            {
                                this.serviceResponse = PrepareErrorResponse(this.serviceResponse, json);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // The token entry is blanked before RetryUnauthorized is given the
                            // re-run delegate.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The retried call's answer is kept in this.serviceResponse, as in
                            // CreateNewAccount.
                            this.serviceResponse = await RetryUnauthorized(() => this.CreateNewSocialAccount(request), this.serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            // HTTP failures other than 401 are written into the field.
                            this.serviceResponse = PrepareHttpError(this.serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    // Reached only when GetNetworkStatus returns false.
                    this.serviceResponse = PrepareNoInternetResponse(this.serviceResponse);
                }

                return this.serviceResponse;
            }
            catch (Exception ex)
            {
                // The catch writes into and returns the field.
                this.serviceResponse = PrepareReponseException(this.serviceResponse, ex);

                return this.serviceResponse;
            }
        }

        /// <summary>
        /// Success is read from the typed GetContactResponse, whose Body.result must equal "000".
        /// </summary>
        public async Task<ServiceResponse> GetContact(GetContactRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The token gate matches the other methods: null or empty means no post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // Retrieve-path post without a caller-side timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), stringContent);
                        
                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject jsonObject = JObject.Parse(responseClientRetrieve);
                            
                            // Deserialized before the check. A missing Body or result makes the
                            // comparison throw, and the catch records it.
                            GetContactResponse response = JsonConvert.DeserializeObject<GetContactResponse>(responseClientRetrieve);

                            // Exact "000"; "0" and "00" do not pass.
                            if (response.Body.result.Equals("000"))
                            {
                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                // The full GetContactResponse is returned to the caller.
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // Blanks this type's token entry before the retry.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The captured request is posted again by the re-run GetContact.
                            serviceResponse = await RetryUnauthorized(() => this.GetContact(request), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            // Other statuses go through the returning overload.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                
                return serviceResponse;
            }
            catch (Exception ex)
            {
                // Exceptions replace the local with the exception response.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// A retrieve call with a ten-second limit; only the code "0" yields the
        /// AsssociatedUsersResponse model.
        /// </summary>
        public async Task<ServiceResponse> AsssociatedUsers(AsssociatedUsersRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The token is requested per call, before the timeout source exists.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // The ten seconds start when the CancellationTokenSource is constructed,
                        // right as the post begins.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), stringContent, new CancellationTokenSource(new TimeSpan(0,0,10)).Token);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Exact "0" under CODIGO_RESULTADO; a missing body throws and is
                            // handled by the catch.
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0"))
                            {
                                // AsssociatedUsersResponse is filled from the same text that was
                                // parsed above.
                                AsssociatedUsersResponse response = JsonConvert.DeserializeObject<AsssociatedUsersResponse>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // The token entry is blanked before the retry is handed over.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run gets a fresh timeout and the same request object.
                            serviceResponse = await RetryUnauthorized(() => this.AsssociatedUsers(request), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            // Other HTTP failures go through the returning overload.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    // Reached only when there is no network.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            }
            catch (Exception ex)
            {
                // A timeout or parse failure ends here.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// A retrieve call with no caller-side timeout; "0" yields a CheckCredentialResponse.
        /// </summary>
        public async Task<ServiceResponse> CheckCredential(CheckCredentialRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();
            
            try {
                if (GetNetworkStatus()) {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The token comes before serialization, so an empty token means the request is
                    // never serialized.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // RETRIEVE_PATH, with no cancellation token.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Only "0" passes; "00" goes to PrepareErrorResponse.
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0")) {
                                // The typed model is deserialized only after the code check.
                                CheckCredentialResponse response =
                                    JsonConvert.DeserializeObject<CheckCredentialResponse>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // This type's token entry is cleared before retrying.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // RetryUnauthorized receives the delegate, the current local and the
                            // 401 reply, and its result replaces the local.
                            serviceResponse = await RetryUnauthorized(() => this.CheckCredential(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // The no-network case builds the no-internet response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// Posts a CheckSocialAccCountRequest to the retrieve path with a ten-second limit; "0"
        /// yields a CheckSocialAccCountResponse.
        /// </summary>
        public async Task<ServiceResponse> SocialAccount(CheckSocialAccCountRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // An empty token skips the post and returns the default response.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // The ten-second source is created per attempt, including retried
                        // attempts.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), stringContent, new CancellationTokenSource(new TimeSpan(0,0,10)).Token);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Exact match on "0".
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0")) {
                                // The typed model is parsed from the same text as the JObject.
                                CheckSocialAccCountResponse response =
                                    JsonConvert.DeserializeObject<CheckSocialAccCountResponse>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // Blanks the token before the retry.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same request object.
                            serviceResponse = await RetryUnauthorized(() => this.SocialAccount(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // Reached when GetNetworkStatus returns false.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // A cancellation after ten seconds ends here.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// Keeps its result in the serviceResponse field, as CreateNewAccount does, so a retried
        /// inner call writes the same field its caller later assigns.
        /// </summary>
        public async Task<ServiceResponse> GetProfile(GetProfileRequest request) {
            this.serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // With no token, the field keeps the fresh object set just above.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
                        // Retrieve-path post without a timeout; the body is the serialized
                        // GetProfileRequest.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Only "0" counts as success.
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0")) {
                                // GetProfileResponse becomes the body stored in the field.
                                GetProfileResponse response = JsonConvert.DeserializeObject<GetProfileResponse>(responseClientRetrieve);

                                this.serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                this.serviceResponse.ResponseBody = response;
                                this.serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                this.serviceResponse.Success = true;
                            }
                            else
                            {
                                this.serviceResponse = PrepareErrorResponse(this.serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // Cleared before the retry delegate is built.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The retried call's answer is kept in this.serviceResponse, which
                            // is then returned.
                            this.serviceResponse = await RetryUnauthorized(() => this.GetProfile(request), this.serviceResponse, requestClientRetrieve);
                        } else {
                            // HTTP failures other than 401 are stored in the field.
                            this.serviceResponse = PrepareHttpError(this.serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // The no-internet response is stored in the field.
                    this.serviceResponse = PrepareNoInternetResponse(this.serviceResponse);
                }

                return this.serviceResponse;
            } catch (Exception ex) {
                // The exception response is stored in and returned from the field.
                this.serviceResponse = PrepareReponseException(this.serviceResponse, ex);

                return this.serviceResponse;
            }
        }
        
        /// <summary>
        /// A retrieve call with a ten-second limit; "0" yields a UserContractInfoResponse.
        /// </summary>
        public async Task<ServiceResponse> ContractInfo(UserContractInfoRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The token check guards the whole exchange.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // A ten-second cancellation on the retrieve post.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), stringContent, new CancellationTokenSource(new TimeSpan(0,0,10)).Token);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Exact "0" under CODIGO_RESULTADO.
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0")) {
                                // The typed model is deserialized after the check.
                                UserContractInfoResponse response =
                                    JsonConvert.DeserializeObject<UserContractInfoResponse>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token entry for this type is blanked.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run carries its own ten-second limit.
                            serviceResponse = await RetryUnauthorized(() => this.ContractInfo(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // Only the no-network path reaches this builder.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Cancellations and parse errors end here.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// The typed overload, chosen when the argument's static type is GetClientProfileRequest.
        /// Unlike the object overload, it reads the User.Retrieve response model, accepts "00" only
        /// and retries on 401.
        /// </summary>
        public async Task<ServiceResponse> GetClientProfile(GetClientProfileRequest request)
        {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The same environment lookup and token flow as the object overload.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // The same retrieve path as the object overload, without a timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.RETRIEVE_PATH), stringContent);
                        
                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // "00" only; the "03" in-progress case of the other overload goes to
                            // PrepareErrorResponse here.
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("00")) {
                                // The full namespace is spelled out because both imported
                                // namespaces define a GetClientProfileResponse, so the short name
                                // alone would be ambiguous.
                                Data.models.Response.User.Retrieve.GetClientProfileResponse response = JsonConvert.DeserializeObject<Data.models.Response.User.Retrieve.GetClientProfileResponse>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token is blanked, then the retry is handed over.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The lambda calls the typed overload, since request is a
                            // GetClientProfileRequest.
                            serviceResponse = await RetryUnauthorized(() => this.GetClientProfile(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No network leads to the no-internet response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// Reads RESULT like GetContract, but accepts both "0" and "000".
        /// </summary>
        public async Task<ServiceResponse> SetContract(SetContractRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // An empty token skips the update post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no caller-side timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject json = JObject.Parse(responseClientRetrieve);
                            // The code comes from the RESULT key; a missing key throws on ToString
                            // and reaches the catch.
                            string resultCode = json[ServicesConstants.BODY][ServicesConstants.RESULT].ToString();

                            // Either spelling passes, "0" or "000"; "00" does not.
                            if (resultCode.Equals("0") || resultCode.Equals("000"))
                            {
                                // The generic Response model is returned as the body.
                                Data.models.Response.Response response = JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        }
                        else
                        {
                            // Any status other than 200 goes to PrepareHttpError in this method.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    // The no-network case is reported here.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            }
            catch (Exception ex)
            {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// An update call judged from the typed SetConsentTermResponse, whose Body.result must be
        /// "000".
        /// </summary>
        public async Task<ServiceResponse> SetConsentTerm(SetConsentTermRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The token check guards the post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // The JObject is kept for PrepareErrorResponse if the typed check
                            // fails.
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Deserialized before the check; a null Body or result throws on the
                            // next line and reaches the catch.
                            SetConsentTermResponse response = JsonConvert.DeserializeObject<SetConsentTermResponse>(responseClientRetrieve);

                            // Exact "000".
                            if (response.Body.result.Equals("000"))
                            {
                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token entry is blanked before the retry.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same request.
                            serviceResponse = await RetryUnauthorized(() => this.SetConsentTerm(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // Only reached without network.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// An update call judged from SetDataConfirmationResponse's Body.result, which must be
        /// "000".
        /// </summary>
        public async Task<ServiceResponse> SetDataConfirmation(SetDataConfirmationRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // No token means no post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no cancellation token.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // The parsed JSON goes to PrepareErrorResponse only when the typed
                            // check fails.
                            JObject json = JObject.Parse(responseClientRetrieve);
                            
                            // A missing Body or result makes the comparison throw into the catch.
                            SetDataConfirmationResponse response = JsonConvert.DeserializeObject<SetDataConfirmationResponse>(responseClientRetrieve);

                            // Only the three-character "000" passes.
                            if (response.Body.result.Equals("000"))
                            {
                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token for this type is blanked.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The retry re-runs SetDataConfirmation with the captured request.
                            serviceResponse = await RetryUnauthorized(() => this.SetDataConfirmation(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// An update call judged from SetImmobileResponse's Body.result, which must be "000".
        /// </summary>
        public async Task<ServiceResponse> SetImmobile(SetImmobileRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // An empty token skips the post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // The JObject is used only on the error path.
                            JObject json = JObject.Parse(responseClientRetrieve);
                            
                            // A null Body or result ends in the catch.
                            SetImmobileResponse response = JsonConvert.DeserializeObject<SetImmobileResponse>(responseClientRetrieve);

                            // Exact "000".
                            if (response.Body.result.Equals("000"))
                            {
                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token is cleared ahead of the retry.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The same request object is posted again.
                            serviceResponse = await RetryUnauthorized(() => this.SetImmobile(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// An update call judged from SetContactResponse's Body.result, which must be "000".
        /// </summary>
        public async Task<ServiceResponse> SetContact(SetContactRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // No token, no post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = requestClientRetrieve.Content.ReadAsStringAsync().Result;
                        
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject json = JObject.Parse(responseClientRetrieve);
                            
                            // Deserialized before the check; a missing result throws into the
                            // catch.
                            SetContactResponse response = JsonConvert.DeserializeObject<SetContactResponse>(responseClientRetrieve);

                            // Exact "000".
                            if (response.Body.result.Equals("000"))
                            {
                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token entry is cleared before retrying.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same SetContactRequest.
                            serviceResponse = await RetryUnauthorized(() => this.SetContact(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// An update call that accepts two codes, "0" and "05", both reported as a finished step
        /// with USER_PASS_CODE.
        /// </summary>
        public async Task<ServiceResponse> ActivateAccount(ActivateAccountRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // An empty token skips the post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);
                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Read once, for the two-way test below.
                            string codigoResultado = json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString();

                            // Example: "05" passes, but a numeric 5 in the JSON renders as "5" and
                            // goes to the error branch; "00" also fails.
                            if (codigoResultado.Equals("0") || codigoResultado.Equals("05"))
                            {
                                // The generic Response model becomes the body for both accepted
                                // codes.
                                Data.models.Response.Response response = JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // This type's token entry is blanked.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same request.
                            serviceResponse = await RetryUnauthorized(() => this.ActivateAccount(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// Three codes, "0", "01" and "00", map to the same finished result. In
        /// CheckCodeVerification, "01" instead means still in progress.
        /// </summary>
        public async Task<ServiceResponse> RecoverPassword(RecoverPasswordRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // No token, no post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Read once and tested against three spellings.
                            string codeResult = json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString();
                            // Example: "01" returns Success true with USER_PASS_CODE here; "1" or
                            // "001" go to PrepareErrorResponse.
                            if (codeResult.Equals("0") || 
                                codeResult.Equals("01") || 
                                codeResult.Equals("00")) {
                                // RecoverPasswordResponse is returned for any of the three codes.
                                RecoverPasswordResponse response =
                                    JsonConvert.DeserializeObject<RecoverPasswordResponse>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            } else {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token is blanked before retrying.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same request.
                            serviceResponse = await RetryUnauthorized(() => this.RecoverPassword(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// An update call with a ten-second limit; only "0" succeeds.
        /// </summary>
        public async Task<ServiceResponse> SetConsents(SetConsentsRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // The token fetch is not covered by the ten-second limit, which is created
                    // later.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // A timeout here throws an OperationCanceledException, which becomes the
                        // exception response in the catch.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent, new CancellationTokenSource(new TimeSpan(0,0,10)).Token);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Exact "0".
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0")) {
                                // The generic Response model is returned.
                                Data.models.Response.Response response =
                                    JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token is cleared ahead of the retry.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // Each retried attempt gets its own ten seconds.
                            serviceResponse = await RetryUnauthorized(() => this.SetConsents(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Cancellations also end here.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// Like SetConsents: an update post with a ten-second limit, and "0" as the only success
        /// code.
        /// </summary>
        public async Task<ServiceResponse> SetAddress(SetAddressRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // No token, no post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // Ten seconds from when the source is created.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent, new CancellationTokenSource(new TimeSpan(0,0,10)).Token);
                        
                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Only "0" passes.
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0")) {
                                // The generic Response model is returned.
                                Data.models.Response.Response response =
                                    JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token is blanked, then the retry runs.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same address request.
                            serviceResponse = await RetryUnauthorized(() => this.SetAddress(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// An update call that accepts "00" or "0" as success.
        /// </summary>
        public async Task<ServiceResponse> SendMail(SendMailRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // An empty token skips the post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseClientRetrieve);
                            
                            // Read once for the two-way test.
                            string resultCode = json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString();
                            // Example: "00" and "0" pass; "000" goes to PrepareErrorResponse.
                            if (resultCode.Equals("00") || resultCode.Equals("0")) {
                                // The generic Response model is returned.
                                Data.models.Response.Response response =
                                    JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token entry for this type is blanked.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same mail request.
                            serviceResponse = await RetryUnauthorized(() => this.SendMail(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// "0" finishes the step with Success true. "01" returns the body with STILL_GOING_CODE but
        /// Success false; any other code is an error.
        /// </summary>
        public async Task<ServiceResponse> SetPassword(SetPasswordRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // No token, no post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseClientRetrieve);
                            
                            // Read once for the two branches.
                            string results = json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString();
                            // Exact "0" is the finished case.
                            if (results.Equals("0"))
                            {
                                Data.models.Response.Response response = JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else if (results.Equals("01"))
                            {
                                // The "01" branch still deserializes the body, so the caller can
                                // read it.
                                Data.models.Response.Response response = JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                // STILL_GOING_CODE, as in CheckCodeVerification and
                                // GetClientProfile(object).
                                serviceResponse.StatusCode = ServicesConstants.STILL_GOING_CODE;
                                // Success is false here, unlike those in-progress branches, so a
                                // caller that tests only Success treats "01" like a failure even
                                // though the body is attached.
                                serviceResponse.Success = false;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token is blanked before retrying.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same password request.
                            serviceResponse = await RetryUnauthorized(() => this.SetPassword(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// An update call with "0" as the only success code and no caller-side timeout.
        /// </summary>
        public async Task<ServiceResponse> SetProfile(SetProfileRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // An empty token skips the post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH for the profile request.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Exact "0".
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0"))
                            {
                                // The generic Response model is returned.
                                Data.models.Response.Response response = JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // The token is cleared before the retry.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same profile request.
                            serviceResponse = await RetryUnauthorized(() => this.SetProfile(request), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            }
            catch (Exception ex)
            {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// The same shape as SetProfile, with a SetProfileMigrationRequest body.
        /// </summary>
        public async Task<ServiceResponse> SetProfileMigration(SetProfileMigrationRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // No token, no post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Exact "0".
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0"))
                            {
                                // The generic Response model is returned.
                                Data.models.Response.Response response = JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                        {
                            // The token entry is blanked.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same migration request.
                            serviceResponse = await RetryUnauthorized(() => this.SetProfileMigration(request), serviceResponse, requestClientRetrieve);
                        }
                        else
                        {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                }
                else
                {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            }
            catch (Exception ex)
            {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// An update call; only "0" succeeds.
        /// </summary>
        public async Task<ServiceResponse> ChangePassword(ChangePasswordRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // An empty token skips the post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Exact "0"; "00" fails.
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0"))
                            {
                                // The generic Response model is returned.
                                Data.models.Response.Response response = JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token is blanked before retrying.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same request.
                            serviceResponse = await RetryUnauthorized(() => this.ChangePassword(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// An update call; only "0" succeeds.
        /// </summary>
        public async Task<ServiceResponse> ChangeEmail(ChangeEmailRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // No token, no post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no timeout.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Exact "0".
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("0")) {
                                // The generic Response model is returned.
                                Data.models.Response.Response response =
                                    JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token entry is blanked.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same request.
                            serviceResponse = await RetryUnauthorized(() => this.ChangeEmail(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// An update call with a ten-second limit whose success code is the text "SUC001" rather
        /// than a number-like string.
        /// </summary>
        public async Task<ServiceResponse> CheckClientNumber(CheckClientNumberRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // An empty token skips the post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // The update post is limited to ten seconds; a timeout becomes the
                        // exception response.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent, new CancellationTokenSource(new TimeSpan(0,0,10)).Token);
                        
                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Exact, case-sensitive "SUC001"; "suc001" or "0" go to
                            // PrepareErrorResponse.
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("SUC001")) {
                                // CheckClientNumberResponse is deserialized after the check
                                // passes.
                                CheckClientNumberResponse response =
                                    JsonConvert.DeserializeObject<CheckClientNumberResponse>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token is blanked before retrying.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // Each retried attempt has its own ten seconds.
                            serviceResponse = await RetryUnauthorized(() => this.CheckClientNumber(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Cancellations end here too.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// Shares CheckClientNumber's "SUC001" success code, but has no caller-side timeout.
        /// </summary>
        public async Task<ServiceResponse> SetCBillInfo(SetCBillRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // No token, no post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no cancellation token.
                        HttpResponseMessage requestClientRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseClientRetrieve = await requestClientRetrieve.Content.ReadAsStringAsync();

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseClientRetrieve);

                            // Exact "SUC001".
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("SUC001")) {
                                // The generic Response model is returned.
                                Data.models.Response.Response response =
                                    JsonConvert.DeserializeObject<Data.models.Response.Response>(responseClientRetrieve);

                                serviceResponse.Message = requestClientRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token entry is blanked.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same request.
                            serviceResponse = await RetryUnauthorized(() => this.SetCBillInfo(request), serviceResponse, requestClientRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// An update call whose success code is "1". The code "0" that most methods here accept is
        /// an error for this call.
        /// </summary>
        public async Task<ServiceResponse> VirtualInvoiceSendConfirmationMail(VirtualInvoiceSendConfirmationMailRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // An empty token skips the post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no timeout.
                        HttpResponseMessage requestsendConfirmationMailRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responsesendConfirmationMailRetrieve = await requestsendConfirmationMailRetrieve.Content.ReadAsStringAsync();

                        if (requestsendConfirmationMailRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responsesendConfirmationMailRetrieve);

                            // Example: "1" passes, while "0", "01" and "00" go to
                            // PrepareErrorResponse.
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("1")) {
                                // Namespace-qualified model from User.Update, parsed from the same
                                // text as the JObject.
                                Data.models.Response.User.Update.VirtualInvoiceSendConfirmationEmailResponse response =
                                    JsonConvert.DeserializeObject<Data.models.Response.User.Update.VirtualInvoiceSendConfirmationEmailResponse>(
                                        responsesendConfirmationMailRetrieve);

                                serviceResponse.Message = requestsendConfirmationMailRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestsendConfirmationMailRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token is blanked before retrying.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same request.
                            serviceResponse = await RetryUnauthorized(() => this.VirtualInvoiceSendConfirmationMail(request), serviceResponse, requestsendConfirmationMailRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestsendConfirmationMailRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }
        
        /// <summary>
        /// Same shape and success code "1" as VirtualInvoiceSendConfirmationMail, with a
        /// VirtualInvoiceModifyEmailRequest body.
        /// </summary>
        public async Task<ServiceResponse> VirtualInvoiceModifyMail(VirtualInvoiceModifyEmailRequest request) {
            ServiceResponse serviceResponse = new ServiceResponse();

            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironment modelEnvironment =
                        ServicesConstants.SERVICE_URL[ServicesConstants.TYPE_SERVICE[Instance.GetType()]];

                    // No token, no post.
                    string Token = await CallToken(modelEnvironment);

                    if (!string.IsNullOrEmpty(Token))
                    {
                        PrepareClient(Token);
                        StringContent stringContent = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");

                        // UPDATE_PATH with no timeout.
                        HttpResponseMessage requestModifyMailRetrieve = await HttpClient.PostAsync(getURLServices(modelEnvironment, ObjetctModelEnvironment.UPDATE_PATH), stringContent);

                        string responseModifyMailRetrieve = await requestModifyMailRetrieve.Content.ReadAsStringAsync();

                        if (requestModifyMailRetrieve.StatusCode == System.Net.HttpStatusCode.OK) {
                            JObject json = JObject.Parse(responseModifyMailRetrieve);

                            // Exact "1".
                            if (json[ServicesConstants.BODY][ServicesConstants.CODIGO_RESULTADO].ToString().Equals("1")) {
                                // Namespace-qualified model from User.Update.
                                Data.models.Response.User.Update.VirtualInvoiceModifyEmailResponse response =
                                    JsonConvert.DeserializeObject<Data.models.Response.User.Update.VirtualInvoiceModifyEmailResponse>(
                                        responseModifyMailRetrieve);

                                serviceResponse.Message = requestModifyMailRetrieve.StatusCode.ToString();
                                serviceResponse.ResponseBody = response;
                                serviceResponse.StatusCode = ServicesConstants.USER_PASS_CODE;
                                serviceResponse.Success = true;
                            }
                            else
                            {
                                serviceResponse = PrepareErrorResponse(serviceResponse, json);
                            }
                        } else if (requestModifyMailRetrieve.StatusCode == System.Net.HttpStatusCode.Unauthorized) {
                            // The token entry is blanked.
                            ServiceDataManager.tokensServices[Instance.GetType()] = string.Empty;
                            // The re-run posts the same request.
                            serviceResponse = await RetryUnauthorized(() => this.VirtualInvoiceModifyMail(request), serviceResponse, requestModifyMailRetrieve);
                        } else {
                            serviceResponse = PrepareHttpError(serviceResponse, requestModifyMailRetrieve);
                        }
                    }
                } else {
                    // No-network response.
                    serviceResponse = PrepareNoInternetResponse(serviceResponse);
                }

                return serviceResponse;
            } catch (Exception ex) {
                // Exceptions replace the local.
                serviceResponse = PrepareReponseException(serviceResponse, ex);

                return serviceResponse;
            }
        }

        /// <summary>
        /// Private, so code outside this class cannot create an instance with new. The methods
        /// above key their service lookup and token entry on Instance.GetType().
        /// </summary>
        private UserServiceDelegate()
        {
        }
    }
}
