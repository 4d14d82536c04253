/*
 * Case retrieval body in which the company code and protocol number are longs, so they serialize
 * as unquoted JSON numbers.
 */
using Newtonsoft.Json;

namespace Data.models.Request.Case.Retrieve
{
    public class CaseRetrieveBodyBR_TORNERO
    {
        public long CodigoEmpresa { get; set; }
        public long NumeroProtocolo { get; set; }
        [JsonProperty(PropertyName = "evvanixID")]
        public string? EvvanixId { get; set; }
    }
}
