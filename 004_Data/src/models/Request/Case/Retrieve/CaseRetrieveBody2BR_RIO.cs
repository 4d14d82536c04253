using Newtonsoft.Json;

namespace Data.models.Request.Case.Retrieve
{
    /// <summary>
    /// Same shape as CaseRetrieveBodyBR_RIO, but company and protocol travel as JSON strings and
    /// may be null.
    /// </summary>
    public class CaseRetrieveBody2BR_RIO
    {
        public string? CodigoEmpresa { get; set; }
        public string? NumeroProtocolo { get; set; }
        /// <summary>
        /// The JSON key stays "evvanixID" regardless of the C# name.
        /// </summary>
        [JsonProperty(PropertyName = "evvanixID")]
        public string? EvvanixId { get; set; }
    }
}
