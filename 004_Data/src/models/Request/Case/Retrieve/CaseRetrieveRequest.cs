/*
 * Request models for retrieving a case: a Header plus a body that identifies the company, supply,
 * municipality, user and protocol number.
 */
using Newtonsoft.Json;

namespace Data.models.Request.Case.Retrieve
{
    public class CaseRetrieve
    {

    }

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

    /// <summary>
    /// Both parts carry nullable annotations, so either may be left null while the request is
    /// built.
    /// </summary>
    public class CaseRetrieveRequest
    {
        public Header? Header { get; set; }
        public CaseRetrieveBody? Body { get; set; }
    }
}
