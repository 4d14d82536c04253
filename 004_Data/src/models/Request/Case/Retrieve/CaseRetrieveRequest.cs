using Newtonsoft.Json;

namespace Data.models.Request.Case.Retrieve
{
    public class CaseRetrieve
    {

    }

    /// <summary>
    /// Case query filters, sent as strings.
    /// </summary>
    public class CaseRetrieveBody
    {
        public string CodigoEmpresa { get; set; }
        public string NumeroSuministro { get; set; }
        public string CodigoMunicipio { get; set; }
        public string Username { get; set; }
        public string NumeroProtocolo { get; set; }
        /// <summary>
        /// Sends the key as "evvanixID" while the C# property is EvvanixId.
        /// </summary>
        [JsonProperty("evvanixID")]
        public string EvvanixId { get; set; }
    }
}
