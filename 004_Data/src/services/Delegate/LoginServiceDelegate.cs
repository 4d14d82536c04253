/*
 * Signs users in against the backend's token endpoint and builds the authorize links used for
 * social sign-in. LoginUser, RefreshToken and SocialLogin share one pattern: look up the UID
 * environment entry through the runtime type of Instance, get a client id and secret for the
 * country, set them as a Basic credential with PrepareClientLogin, and post a form-encoded grant
 * to the login path. They differ only in the grant fields they send, and all three map the reply
 * the same way. A 200 gives a DataSession, and a 400 gives either the exuid header value with code
 * 444 or the raw body with 400. The link builders reuse the same per-country client id to put
 * together authorize query strings.
 */
using Data.models.Environment;
using Data.models.Request.User.Retrieve;
using Data.models.Request.User.Update;
using Data.models.Response.User.Create;
using Data.services.Base;
using Data.services.Properties;
using Data.services.Result;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Data.services.Delegate
{
    public sealed class LoginServiceDelegate : ServiceBase<LoginServiceDelegate>
    {
        /// <summary>
        /// The private constructor stops callers from using new; every method reaches its settings
        /// through the inherited Instance.
        /// </summary>
        private LoginServiceDelegate() { }

        /// <summary>
        /// Signs in with the OAuth password grant; country chooses which client id and secret go
        /// into the Basic credential.
        /// </summary>
        public async Task<ServiceResponse> LoginUser(LoginBody request, string country)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironmentUID model = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];

                    // Client id and secret are resolved on each call from the country and the UID
                    // environment entry, so nothing about them is kept between calls.
                    string clientId = GetClientId(country, model);
                    string secretId = GetSecretId(country, model);
                    // Builds the Basic credential: id and secret are joined with a colon, encoded
                    // as ISO-8859-1 bytes, then converted to Base64. For example, id "a" and
                    // secret "b" give "a:b" and then "YTpi". Characters outside Latin-1 are
                    // replaced by the encoder instead of being kept.
                    string modelAuthB64 = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(clientId + ":" + secretId));

                    if (!string.IsNullOrEmpty(modelAuthB64))
                    {
                        // Sets up the shared client with the Basic client credential, unlike the
                        // data delegates, which call PrepareClient with a token.
                        PrepareClientLogin(modelAuthB64);

                        var jsonRequest = JsonConvert.SerializeObject(request);
                        // Form fields for the password grant with scope openid.
                        // FormUrlEncodedContent escapes the values, so usernames and passwords
                        // with symbols are sent as typed.
                        List<KeyValuePair<string, string>> content = new List<KeyValuePair<string, string>>();
                        content.Add(new KeyValuePair<string, string>("grant_type", "password"));
                        content.Add(new KeyValuePair<string, string>("scope", "openid"));
                        content.Add(new KeyValuePair<string, string>("username", request.username));
                        content.Add(new KeyValuePair<string, string>("password", request.password));

                        var requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(model, ObjetctModelEnvironmentUID.LOGIN_PATH), new FormUrlEncodedContent(content));

                        string responseContent = await requestClientRetrieve.Content.ReadAsStringAsync();

                        IEnumerable<string> headers;
                        string exuid = string.Empty;
                        // The exuid header is read from the response headers before the status is
                        // checked. Only its first value is kept, and it is used only when the
                        // status is 400.
                        if (requestClientRetrieve.Headers.TryGetValues("exuid", out headers))
                        {
                            exuid = headers.FirstOrDefault();
                        }



                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // JObject.Parse throws on a body that is not JSON, so a non-JSON 200
                            // reply reaches the catch before deserialization.
                            var jObject = Newtonsoft.Json.Linq.JObject.Parse(responseContent);

                            DataSession responseDeserializeObject = JsonConvert.DeserializeObject<DataSession>(responseContent);
                            serviceResponse.ResponseBody = responseDeserializeObject;
                            serviceResponse.StatusCode = 200;
                            serviceResponse.Success = true;
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            // A 400 that carries exuid is reported as the custom code 444 with the
                            // header value as the body. This lets callers tell it apart from a
                            // plain 400, whose raw body text is passed back unchanged.
                            if (exuid != "")
                            {
                                serviceResponse.ResponseBody = exuid;
                                serviceResponse.StatusCode = 444;
                                serviceResponse.Success = false;
                            }
                            else
                            {
                                serviceResponse.ResponseBody = responseContent;
                                serviceResponse.StatusCode = 400;
                                serviceResponse.Success = false;
                            }
                        }
                        else
                        {
                            // Every other status, 401 included, goes to PrepareHttpError; this
                            // method neither clears a token nor retries.
                            serviceResponse = PrepareHttpError(serviceResponse, requestClientRetrieve);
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
        /// <summary>
        /// RefreshToken
        /// </summary>
        /// <param name="request"></param>
        /// <param name="country"></param>
        /// <returns></returns>
        public async Task<ServiceResponse> RefreshToken(models.Session.UserSession request, string country)
        {
            // Same flow as LoginUser, but with the refresh_token grant to get a new session from
            // an earlier one.
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironmentUID model = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];

                    string clientId = GetClientId(country, model);
                    string secretId = GetSecretId(country, model);
                    string modelAuthB64 = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(clientId + ":" + secretId));

                    if (!string.IsNullOrEmpty(modelAuthB64))
                    {
                        PrepareClientLogin(modelAuthB64);

                        var jsonRequest = JsonConvert.SerializeObject(request);
                        List<KeyValuePair<string, string>> content = new List<KeyValuePair<string, string>>();
                        content.Add(new KeyValuePair<string, string>("grant_type", "refresh_token"));
                        content.Add(new KeyValuePair<string, string>("scope", "openid"));
                        // The refresh token travels in the session's Password property and is sent
                        // as the refresh_token field; the Basic client credential is built exactly
                        // as for LoginUser.
                        content.Add(new KeyValuePair<string, string>("refresh_token", request.Password));

                        var requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(model, ObjetctModelEnvironmentUID.LOGIN_PATH), new FormUrlEncodedContent(content));

                        string responseContent = await requestClientRetrieve.Content.ReadAsStringAsync();

                        IEnumerable<string> headers;
                        string exuid = string.Empty;
                        if (requestClientRetrieve.Headers.TryGetValues("exuid", out headers))
                        {
                            exuid = headers.FirstOrDefault();
                        }



                        // Result mapping matches LoginUser: a successful refresh returns a new
                        // DataSession, and a 400 splits into 444 with exuid or 400 with the raw
                        // body.
                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            var jObject = Newtonsoft.Json.Linq.JObject.Parse(responseContent);

                            DataSession responseDeserializeObject = JsonConvert.DeserializeObject<DataSession>(responseContent);
                            serviceResponse.ResponseBody = responseDeserializeObject;
                            serviceResponse.StatusCode = 200;
                            serviceResponse.Success = true;
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            if (exuid != "")
                            {
                                serviceResponse.ResponseBody = exuid;
                                serviceResponse.StatusCode = 444;
                                serviceResponse.Success = false;
                            }
                            else
                            {
                                serviceResponse.ResponseBody = responseContent;
                                serviceResponse.StatusCode = 400;
                                serviceResponse.Success = false;
                            }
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
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Exchanges the authorization code returned to the social sign-in redirect for a session,
        /// using the same client credential and reply mapping as LoginUser.
        /// </summary>
        public async Task<ServiceResponse> SocialLogin(SocialLoginBody request, string country)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    ModelEnvironmentUID model = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];

                    string clientId = GetClientId(country, model);
                    string secretId = GetSecretId(country, model);
                    string modelAuthB64 = Convert.ToBase64String(Encoding.GetEncoding("ISO-8859-1").GetBytes(clientId + ":" + secretId));

                    if (!string.IsNullOrEmpty(modelAuthB64))
                    {
                        PrepareClientLogin(modelAuthB64);

                        List<KeyValuePair<string, string>> content = new List<KeyValuePair<string, string>>();
                        // In the OAuth 2.0 authorization_code grant, redirect_uri must equal the
                        // one sent in the authorize request that produced the code, and code is
                        // the value the redirect received.
                        content.Add(new KeyValuePair<string, string>("grant_type", "authorization_code"));
                        content.Add(new KeyValuePair<string, string>("scope", "openid"));
                        content.Add(new KeyValuePair<string, string>("redirect_uri", request.redirect_uri));
                        content.Add(new KeyValuePair<string, string>("code", request.code));

                        var requestClientRetrieve = await HttpClient.PostAsync(getURLServicesUID(model, ObjetctModelEnvironmentUID.LOGIN_PATH), new FormUrlEncodedContent(content));

                        string responseContent = await requestClientRetrieve.Content.ReadAsStringAsync();

                        IEnumerable<string> headers;
                        string exuid = string.Empty;
                        if (requestClientRetrieve.Headers.TryGetValues("exuid", out headers))
                        {
                            exuid = headers.FirstOrDefault();
                        }

                        if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            // As in the other grants, a body that is not JSON throws here and is
                            // turned into an error response by the catch.
                            var jObject = Newtonsoft.Json.Linq.JObject.Parse(responseContent);

                            DataSession responseDeserializeObject = JsonConvert.DeserializeObject<DataSession>(responseContent);
                            serviceResponse.ResponseBody = responseDeserializeObject;
                            serviceResponse.StatusCode = 200;
                            serviceResponse.Success = true;
                        }
                        else if (requestClientRetrieve.StatusCode == System.Net.HttpStatusCode.BadRequest)
                        {
                            // A 400 with an exuid header gives 444 and the header value; without
                            // one, the raw body is returned with 400.
                            if (exuid != "")
                            {
                                serviceResponse.ResponseBody = exuid;
                                serviceResponse.StatusCode = 444;
                                serviceResponse.Success = false;
                            }
                            else
                            {
                                serviceResponse.ResponseBody = responseContent;
                                serviceResponse.StatusCode = 400;
                                serviceResponse.Success = false;
                            }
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
            catch (Exception ex)
            {
                serviceResponse = PrepareReponseException(serviceResponse, ex);
            }

            return serviceResponse;
        }

        /// <summary>
        /// Returns the Android redirect for a country from ServicesConstants.GetFBRedirect, passing
        /// the PRD value of the UID environment entry.
        /// </summary>
        public string GetFacebookRedirectURIForAndroid(string country)
        {
            ModelEnvironmentUID model = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];
            return ServicesConstants.GetFBRedirect(model.PRD, country);
        }

        /// <summary>
        /// Builds the authorize link for a provider; the country sets client_id.
        /// </summary>
        public string GetURLSocialLogin(string provider, string country)
        {
            // Only the client id comes from the environment entry; the base address comes from
            // ServicesConstants.BACKEND_URL.
            ModelEnvironmentUID model = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];

            string loginUrl = ServicesConstants.BACKEND_URL + "/oauth2/authorize";

            // Values are inserted without URL escaping, so provider and the client id must already
            // be valid in a query string. The redirect and scope are fixed, and fidp carries the
            // provider name.
            loginUrl += $"?response_type=code&client_id={GetClientId(country, model)}&redirect_uri=https://app-callback.example:3333&scope=openid&fidp={provider}";

            return loginUrl;
        }

        public string GetURLFacebookForPlatform(string provider, string country, string platform)
        {
            // The link starts like the one from GetURLSocialLogin; only the redirect differs by
            // platform, and device is added.
            ModelEnvironmentUID model = ServicesConstants.SERVICE_URL_UID[ServicesConstants.TYPE_SERVICE_UID[Instance.GetType()]];

            string loginUrl = ServicesConstants.BACKEND_URL + "/oauth2/authorize";

            loginUrl += $"?response_type=code&client_id={GetClientId(country, model)}";

            // Exact, case-sensitive match: only "ANDROID" gets the per-country redirect. Any other
            // value, including "android", uses the fixed redirect.
            if (platform == "ANDROID")
            {
                // The [REDIRECT] placeholder is replaced with the country's Android redirect
                // before device is added. Both branches end with device set to platform.
                loginUrl += $"&redirect_uri=[REDIRECT]&scope=openid&fidp={provider}".Replace("[REDIRECT]", GetFacebookRedirectURIForAndroid(country)) + $"&device={platform}";
            }
            else
            {
                loginUrl += $"&redirect_uri=https://app-callback.example:3333&scope=openid&fidp={provider}&device={platform}";
            }

            return loginUrl;
        }
    }
}
