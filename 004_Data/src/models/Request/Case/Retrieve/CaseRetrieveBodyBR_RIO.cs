using Newtonsoft.Json;

namespace Data.models.Request.Case.Retrieve
{
    /// <summary>
    /// Retrieval body with numeric company and protocol fields, which serialize as JSON numbers.
    /// </summary>
    public class CaseRetrieveBodyBR_RIO
    {
        public long CodigoEmpresa { get; set; }
        public long NumeroProtocolo { get; set; }
        /// <summary>
        /// The JSON key is fixed as "evvanixID" whatever the property is named, so renaming the
        /// property keeps the wire name.
        /// </summary>
        [JsonProperty(PropertyName = "evvanixID")]
        public string? EvvanixId { get; set; }
    }
}
