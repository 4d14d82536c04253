/*
 * Reconnection case body that holds requester name, contact and supply data as nullable strings.
 * Unlike NewCaseBody, Canal here is a plain property with no default, so it stays null unless the
 * caller sets it.
 */
using Newtonsoft.Json;

namespace Data.models.Request.Case.Create
{
    public class NewCaseReconnectionBody
    {
        public string? CodigoEmpresa { get; set; }
        public string? Nombre { get; set; }
        public string? SegundoNombre { get; set; }
        public string? ApellidoPaterno { get; set; }
        public string? ApellidoMaterno { get; set; }
        public string? TelefonoPrincipal { get; set; }
        public string? Direccion { get; set; }
        public string? Email { get; set; }
        public string? CodigoMunicipio { get; set; }
        public string? TipoSolicitud { get; set; }
        public string? SolicitudSubTipo { get; set; }
        public string? NumeroSuministro { get; set; }
        public string? Canal { get; set; }
        /// <summary>
        /// The JSON key is pinned to "evvanixID".
        /// </summary>
        [JsonProperty(PropertyName = "evvanixID")]
        public string? evvanixID { get; set; }
        /// <summary>
        /// Contact details use NewRequestReconnectionBodyInformacionContacto rather than the shared
        /// InformacionContacto type.
        /// </summary>
        public NewRequestReconnectionBodyInformacionContacto? InformacionContacto { get; set; }
    }
}
