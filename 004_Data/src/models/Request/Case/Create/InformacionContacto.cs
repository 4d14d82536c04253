/*
 * Contact person data attached to case bodies.
 */
using Newtonsoft.Json;

namespace Data.models.Request.Case.Create
{
    public class InformacionContacto
    {
        /// <summary>
        /// NombreContacto and TipoDocumento are dropped from the JSON when null, but
        /// NumeroDocumento has no such attribute.
        /// </summary>
        [JsonProperty("NombreContacto", NullValueHandling = NullValueHandling.Ignore)]
        public string? NombreContacto { get; set; }

        [JsonProperty("TipoDocumento", NullValueHandling = NullValueHandling.Ignore)]
        public string? TipoDocumento { get; set; }

        public string? NumeroDocumento { get; set; }
    }
}
