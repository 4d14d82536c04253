/*
 * Holds the fields of a reconnection result: status, title, body, protocol text, a numeric status
 * code and a flag for whether the supply is valid.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Emergency.Reconnection
{
    public class ReconnectionConfig
    {
        public string status { get; set; }
        public string title { get; set; }
        public string body { get; set; }
        public string protocol { get; set; }
        public int statusCode { get; set; }
        public bool isValidSupply { get; set; }
    }
}
