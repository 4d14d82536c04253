/*
 * Body for a new case request, serialized with Newtonsoft.Json. Most members are nullable strings.
 * A few carry defaults so they always serialize with a value, and the attributed members at the
 * end either pin their key or drop it when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Data.models.Request.Case.Create
{
    public class NewCaseBody
    {
        public string? CodigoEmpresa { get; set; }
        public string? Nombre { get; set; }
        public string? SegundoNombre { get; set; }
        public string? ApellidoPaterno { get; set; }
        public string? ApellidoMaterno { get; set; }
        public string? TelefonoPrincipal { get; set; }
        public string? TelefonoSecundario { get; set; }
        public string? Direccion { get; set; }
        public string? Nota { get; set; }
        public string? Email { get; set; }
        public string? TipoSolicitud { get; set; }
        public string? SolicitudSubTipo { get; set; }
        public string? NumeroSuministro { get; set; }
        public string? CodigoMunicipio { get; set; }
        /// <summary>
        /// Defaults to an empty string, so Estado serializes as "" rather than null when it is not
        /// set.
        /// </summary>
        public string Estado { get; set; } = string.Empty;
        public InformacionDireccion? InformacionDireccion { get; set; }
        /// <summary>
        /// A string rather than a bool, so the default goes out as the quoted text "false".
        /// </summary>
        public string NotificacionElectronica { get; set; } = "false";
        public InformacionContacto? InformacionContacto { get; set; }
        public List<ListaDocumento>? ListaDocumento { get; set; } = null;
        [JsonProperty(PropertyName = "evvanixID")]
        public string? evvanixID { get; set; }
        /// <summary>
        /// A public field with a default. Newtonsoft writes public fields as well as properties, so
        /// it is sent as "CAN002" unless reassigned.
        /// </summary>
        public string Canal = "CAN002";
        public string? Token { get; set; }
        public string? TipoAtencion { get; set; }

        [JsonProperty(PropertyName = "Asunto", NullValueHandling = NullValueHandling.Ignore)]
        public string? Asunto { get; set; }

        [JsonProperty("Favorabilidad", NullValueHandling = NullValueHandling.Ignore)]
        public string? Favorabilidad { get; set; }

        /// <summary>
        /// The key is spelled "Tiporegistro" with a lowercase r, unlike the property name, and it
        /// is omitted when null.
        /// </summary>
        [JsonProperty(PropertyName = "Tiporegistro", NullValueHandling = NullValueHandling.Ignore)]
        public string? TipoRegistro { get; set; }

        [JsonProperty("Responsable", NullValueHandling = NullValueHandling.Ignore)]
        public string? Responsable { get; set; }
    }
}
