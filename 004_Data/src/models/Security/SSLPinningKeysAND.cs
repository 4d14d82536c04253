using Newtonsoft.Json;
using System.Collections.Generic;

namespace Data.models.Security
{
    /// <summary>
    /// Lista de dominios y huellas SHA-256 que llega de la configuración remota (Android).
    /// </summary>
    public class SSLPinningKeysAND
    {
        public IList<DomainItem> DomainList { get; set; }

        public static SSLPinningKeysAND FromJson(string json) => JsonConvert.DeserializeObject<SSLPinningKeysAND>(json);

        public class DomainItem
        {
            public string Domain { get; set; }
            public bool Exclude { get; set; }
            public IEnumerable<string> Keys { get; set; }
        }
    }
}
