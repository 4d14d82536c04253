/*
 * Case query body holding only strings: result code and text, estimated normalization time, names,
 * channel, address, status, emergency number, reference, supply, phones, and request type and
 * subtype.
 */
namespace Data.models.Response.Case.Retrieve
{
    public class GetConsultaCasoBody
    {
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
        public string TiempoEstNorm { get; set; }
        public string Apellidos { get; set; }
        public string CanalOrigen { get; set; }
        public string DireccionAsociadoAlCaso { get; set; }
        public string Estado { get; set; }
        public string Nombre { get; set; }
        public string NumEmergencia { get; set; }
        public string Referencia { get; set; }
        public string SolicitudSubTipo { get; set; }
        public string SubMotivo { get; set; }
        public string Suministro { get; set; }
        /// <summary>
        /// Phone numbers are strings, so any formatting in the payload is kept as is.
        /// </summary>
        public string TelefonoFijo { get; set; }
        public string TelefonoMovil { get; set; }
        public string TipoSolicitud { get; set; }
    }
}
