/*
 * Stores pinned domain entries in the local Realm and in DataManager.SSLValues, and checks
 * connectivity with HttpClients built by ServicePointConfiguration.config. There are two paths.
 * The plain path hands the Realm-stored entries to config and checks their domains. The AND path
 * reads its domain list from JSON in SSLRemoteConfigValues.Instance.SSLValues, parsed on each
 * call, and passes null to config. WriteKeys clears the stored entries before adding new ones, so
 * GetClient, validateRequest and validateKeys see the latest write. All the validation methods
 * report failure as false rather than throwing.
 */
using Data;
using Data.models.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Data.services.Base;

namespace Common.functions.Security
{
    public static class SecurityHelper
    {
        /// <summary>
        /// Only the Realm copy is cleared first. DataManager.SSLValues.Domains keeps any earlier
        /// entries, and the new ones are appended after them.
        /// </summary>
        public static void WriteKeys(SSLPinningKeys keys)
        {
            if (DataManager.SSLValues == null)
            {
                DataManager.SSLValues = new SSLPinningKeys();
            }

            CleanKeys();

            // Each domain goes in its own write transaction. If one Add fails, the domains before
            // it stay stored.
            foreach (var dom in keys.Domains)
            {
                DataManager.SSLValues.Domains.Add(dom);
                // Realm accepts changes only inside a write transaction, so the Add is wrapped in
                // Write.
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.Add(dom);
                });
            }
        }

        /// <summary>
        /// Looks only at Realm, not at DataManager.SSLValues.
        /// </summary>
        public static bool HasKeys()
        {
            return DataManager.RealmInstance.All<SSLPinningKeys.DomainList>().Any();
        }

        /// <summary>
        /// ToList copies the live Realm results into a plain List before returning them.
        /// </summary>
        public static List<SSLPinningKeys.DomainList> ReadAllKeys() => DataManager.RealmInstance.All<SSLPinningKeys.DomainList>().ToList();

        public static void CleanKeys()
        {
            // The Any check avoids opening a write transaction when nothing is stored.
            if (DataManager.RealmInstance.All<SSLPinningKeys.DomainList>().Any())
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.RemoveAll<SSLPinningKeys.DomainList>();
                });
            }
        }

        /// <summary>
        /// Returns true at once when the url contains a configured domain. Otherwise a request is
        /// sent and awaited, so any error from building, sending or completing it leads to
        /// false.
        /// </summary>
        public static async Task<bool> validateRequestAND(string url, HttpMethod method = null)
        {
            HttpClient httpClient = GetClientAND();
            httpClient.Timeout = TimeSpan.FromSeconds(10);
            // A null DomainList returns false before any request is made.
            IList <SSLPinningKeysAND.DomainItem> dom = SSLPinningKeysAND.FromJson(SSLRemoteConfigValues.Instance.SSLValues).DomainList;
            if (dom == null) {
                return false;
            }

            var domain = dom.FirstOrDefault(x => url.Contains(x.Domain));
            if (domain != null)
            {
                return true;
            }
            else
            {
                try
                {
                    // Defaults to GET. The response status is never checked, so a 404 or 500 reply
                    // still gives true, while a timeout after 10 seconds throws and gives false.
                    HttpRequestMessage request = new HttpRequestMessage(method != null ? method : HttpMethod.Get, url);
                    await httpClient.SendAsync(request).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// An empty or null url counts as valid. The call blocks until the request completes, so a
        /// failed connection turns the result to false.
        /// </summary>
        public static bool validateRequest(string url, HttpMethod Method = null)
        {
            // Returns before a client is built, so an empty url causes no network call.
            if (string.IsNullOrEmpty(url))
            {
                return true;
            }

            HttpClient httpClient = GetClient();
            httpClient.Timeout = TimeSpan.FromSeconds(10);

            try
            {
                HttpRequestMessage request = new HttpRequestMessage(Method != null ? Method : HttpMethod.Get, url);
                // GetAwaiter().GetResult() blocks the caller and rethrows the original exception
                // rather than an AggregateException.
                httpClient.SendAsync(request).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                return false;
            }
           
            return true;
        }

        public static async Task<bool> validateKeysAND()
        {
            HttpClient httpClient = GetClientAND();
            httpClient.Timeout = TimeSpan.FromSeconds(20);
            IList<SSLPinningKeysAND.DomainItem> dom = SSLPinningKeysAND.FromJson(SSLRemoteConfigValues.Instance.SSLValues).DomainList;
            if (dom == null){
                return false;
            }
            try
            {
                foreach (var dl in dom)
                {
                    var request = new HttpRequestMessage(HttpMethod.Get, "https://" + dl.Domain);
                    // Result blocks inside the async method. Its AggregateException is still
                    // caught by the catch below.
                    var re = httpClient.SendAsync(request).Result;
                }
            }
            catch (Exception E)
            {
                return false;
            }
            return true;

        }

        public static HttpClient GetClientAND()
        {
           return ServicePointConfiguration.config(null);
        }

        /// <summary>
        /// Same check as validateKeysAND, but over the domains stored in Realm, and it awaits each
        /// request. With nothing stored, it returns true without sending anything.
        /// </summary>
        public static async Task<bool> validateKeys()
        {
            HttpClient httpClient = GetClient();
            httpClient.Timeout = TimeSpan.FromSeconds(20);
            List<SSLPinningKeys.DomainList> doms = SecurityHelper.ReadAllKeys().ToList();
            try
            {
                foreach (var dl in doms)
                {
                    var request = new HttpRequestMessage(HttpMethod.Get, "https://" + dl.Domain);
                    var re = await httpClient.SendAsync(request);
                }
            }
            catch (Exception E)
            {
                return false;
            }
            return true;

        }

        public static HttpClient GetClient()
        {
            return ServicePointConfiguration.config(ReadAllKeys());
        }

    }
}
