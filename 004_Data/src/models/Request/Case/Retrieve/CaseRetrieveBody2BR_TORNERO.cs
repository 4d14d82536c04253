using Newtonsoft.Json;

namespace Data.models.Request.Case.Retrieve
{
    /// <summary>
    /// String variant of CaseRetrieveBodyBR_TORNERO, so the values serialize quoted and may be null.
    /// </summary>
    public class CaseRetrieveBody2BR_TORNERO
    {
        public string? CodigoEmpresa { get; set; }
        public string? NumeroProtocolo { get; set; }
        /// <summary>
        /// The attribute pins the JSON key to "evvanixID".
        /// </summary>
        [JsonProperty(PropertyName = "evvanixID")]
        public string? EvvanixId { get; set; }
    }
}
