/*
 * Looks up an app's store listing by bundle id through the public iTunes lookup endpoint and wraps
 * the outcome in a ServiceResponse. A missing network connection and thrown errors become
 * responses through the base class helpers instead of reaching the caller.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Data.models.Response.AppStore;
using Data.services.Base;
using Data.services.Result;
using Newtonsoft.Json;

namespace Data.services.Delegate
{
    public class AppStoreServiceDelegate : ServiceBase<AppStoreServiceDelegate>
    {

        /// <summary>
        /// Callers should check Success, because zero or several matches return the response
        /// exactly as it was constructed.
        /// </summary>
        public async Task<ServiceResponse> GetDetailsAboutApplication(string country, string bundle)
        {
            var serviceResponse = new ServiceResponse();
            try
            {
                if (GetNetworkStatus())
                {
                    var url = "https://itunes.apple.com/" + country + "/lookup?bundleId=" + bundle;
                    var lookupBundleResponse = JsonConvert.DeserializeObject<LookupBundleResponse>(await HttpClientWithoutSSLPinning.GetStringAsync(url).ConfigureAwait(false));
                    // Only an exact single match counts as success, and there is no else branch to
                    // set a message.
                    if (lookupBundleResponse.resultCount == 1 )
                    {
                        serviceResponse.Message = HttpStatusCode.OK.ToString();
                        serviceResponse.ResponseBody = lookupBundleResponse.results.FirstOrDefault();
                        serviceResponse.StatusCode = (int)(HttpStatusCode.OK);
                        serviceResponse.Success = true;
                    }
                }
                else
                {
                    PrepareNoInternetResponse(ref serviceResponse);
                }
            }
            catch (Exception ex)
            {
                // Failed requests and unreadable JSON end up here, so the method returns a
                // response for them instead of throwing.
                PrepareReponseException(ref serviceResponse, ex);
            }
            return serviceResponse;
        }
    }
}
