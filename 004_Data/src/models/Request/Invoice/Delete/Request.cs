/*
 * Request for removing a supply's digital-invoice subscription, with two optional fields that
 * Newtonsoft leaves out of the JSON when they are null.
 */
using Newtonsoft.Json;

namespace Data.models.Request.Invoice.Delete
{
    public class UnsubscribeDigitalInvoiceBody
    {
        public string NumeroSuministro { get; set; }

        public string EmailPrincipal { get; set; }

        public string Username { get; set; }

        public string evvanixID { get; set; }

        /// <summary>
        /// NullValueHandling.Ignore drops the key entirely when the value is null, so a request
        /// without a document number has no NumeroDocumento key at all rather than a null one.
        /// Canal below behaves the same way.
        /// </summary>
        [JsonProperty(PropertyName = "NumeroDocumento", NullValueHandling = NullValueHandling.Ignore)]
        public string NumeroDocumento { get; set; }

        [JsonProperty(PropertyName = "Canal", NullValueHandling = NullValueHandling.Ignore)]
        public string Canal { get; set; }

        public UnsubscribeDigitalInvoiceBody()
        {
        }
    }

    public class UnsubscribeDigitalInvoiceRequest
    {
        public Header Header { get; set; }

        public UnsubscribeDigitalInvoiceBody Body { get; set; }

        public UnsubscribeDigitalInvoiceRequest()
        {
        }
    }
}
