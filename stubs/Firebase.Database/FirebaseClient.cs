// Stand-in for FirebaseDatabase.net (not served here): a node is read with a REST GET of "<path>.json".
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public class FirebaseObject<T>
    {
        public FirebaseObject(string key, T obj)
        {
            Key = key;
            Object = obj;
        }

        public string Key { get; }
        public T Object { get; }
    }

    public class FirebaseClient
    {
        private static readonly HttpClient http = new HttpClient();
        internal readonly string baseUrl;

        public FirebaseClient(string baseUrl) => this.baseUrl = baseUrl.TrimEnd('/');

        public Query.ChildQuery Child(string resourceName) => new Query.ChildQuery(this, resourceName);

        internal async Task<IReadOnlyCollection<FirebaseObject<T>>> GetAsync<T>(string path)
        {
            // A failed request surfaces here as HttpClient's HttpRequestException, whereas
            // FirebaseDatabase.net wraps request failures in its own FirebaseException.
            var json = await http.GetStringAsync(baseUrl + "/" + path + ".json").ConfigureAwait(false);
            var node = JToken.Parse(json);
            if (node is JObject children)
                return children.Properties().Select(p => new FirebaseObject<T>(p.Name, p.Value.ToObject<T>())).ToList();
            return new List<FirebaseObject<T>>();
        }
    }
}

namespace Firebase.Database.Query
{
    public class ChildQuery
    {
        private readonly FirebaseClient client;
        private readonly string path;

        internal ChildQuery(FirebaseClient client, string path)
        {
            this.client = client;
            this.path = path;
        }

        public ChildQuery Child(string resourceName) => new ChildQuery(client, path + "/" + resourceName);

        public Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>() => client.GetAsync<T>(path);
    }
}
