// Stand-in for the Firebase Messaging and Remote Config bindings. Messaging keeps the topics the
// app subscribes to; Remote Config fetches its values from the backend stand-in
// (GET {BRADELIA_BACKEND_URL}/remote-config, answering a JSON object of key: value) and keeps its
// defaults when the fetch fails, as Firebase does.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.Messaging
{
    public class FirebaseMessaging : Java.Lang.Object
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        public HashSet<string> Topics { get; } = new HashSet<string>();

        public void SubscribeToTopic(string topic) => Topics.Add(topic);

        public void UnsubscribeFromTopic(string topic) => Topics.Remove(topic);
    }
}

namespace Firebase.RemoteConfig
{
    public class FirebaseRemoteConfig : Java.Lang.Object
    {
        private readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
        private readonly Dictionary<string, string> active = new Dictionary<string, string>();

        public static FirebaseRemoteConfig Instance { get; } = new FirebaseRemoteConfig();

        public void SetDefaults(IDictionary<string, object> values)
        {
            foreach (var pair in values) defaults[pair.Key] = Convert.ToString(pair.Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Fetches the values and makes them active; false when the backend could not be read.</summary>
        public async Task<bool> FetchAndActivateAsync()
        {
            var url = (Environment.GetEnvironmentVariable("BRADELIA_BACKEND_URL") ?? "http://127.0.0.1:5080").TrimEnd('/') + "/remote-config";
            try
            {
                using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                using var document = JsonDocument.Parse(await client.GetStringAsync(url));
                foreach (var entry in document.RootElement.EnumerateObject())
                    active[entry.Name] = entry.Value.ValueKind == JsonValueKind.String ? entry.Value.GetString() : entry.Value.GetRawText();
                return true;
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is JsonException)
            {
                Android.Util.Log.Warn("FirebaseRemoteConfig", "fetch failed: " + e.Message);
                return false;
            }
        }

        public string GetString(string key) => active.TryGetValue(key, out var v) ? v : defaults.TryGetValue(key, out var d) ? d : "";

        public bool GetBoolean(string key) => bool.TryParse(GetString(key), out var b) && b;

        public long GetLong(string key) => long.TryParse(GetString(key), out var l) ? l : 0;
    }
}
