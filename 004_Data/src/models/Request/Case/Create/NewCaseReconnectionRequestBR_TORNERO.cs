/*
 * Reconnection request envelope whose body is declared as a nested class with the same members as
 * the BR_RIO variant.
 */
using Data.models.Request.Case.Create;

namespace Data.models.Request.Case.Create
{
    public class NewCaseReconnectionRequestBR_TORNERO
    {
        public Header? Header { get; set; }
        public NewCaseReconnectionRequestBodyBR_TORNERO? Body { get; set; }
        /// <summary>
        /// Carries the shared InformacionContacto and InformacionDireccion types. Once an
        /// InformacionDireccion is created, its Lugar, Barrio and TipoVia start as empty strings
        /// rather than null.
        /// </summary>
        public class NewCaseReconnectionRequestBodyBR_TORNERO
        {
            public string? ApellidoPaterno { get; set; }
            public string? CodigoEmpresa { get; set; }
            public string? CodigoMunicipio { get; set; }
            public string? Direccion { get; set; }
            public string? Email { get; set; }
            /// <summary>
            /// EvvanixId and evvanixID are both present and serialize under keys differing only
            /// in case. Newtonsoft matches names case-insensitively on read, which can confuse
            /// deserialization.
            /// </summary>
            public string? EvvanixId { get; set; }
            public string? evvanixID { get; set; }
            public string? Estado { get; set; }
            public InformacionContacto? InformacionContacto { get; set; }
            public InformacionDireccion? InformacionDireccion { get; set; }
            /// <summary>
            /// A non-nullable bool, so it is always written and defaults to false.
            /// </summary>
            public bool LegibilidadMedidor { get; set; }
            public string? Nombre { get; set; }
            public string? Nota { get; set; }
            public string? NumeroSuministro { get; set; }
            public string? SolicitudSubTipo { get; set; }
            public string? TelefonoPrincipal { get; set; }
            public string? TipoSolicitud { get; set; }
            /// <summary>
            /// Canal has no default here, unlike the field in NewCaseBody, so it is null until set.
            /// </summary>
            public string? Canal { get; set; }
        }
    }
}
