/*
 * One request item in a case list, held entirely as strings: supply and protocol numbers, dates,
 * status and type values, address, origin and reference. Estado_Trad and TipoSolicitud_Trad are
 * separate fields next to Estado and TipoSolicitud.
 */
namespace Data.models.Response.Case.Retrieve
{
    public class CaseRetrieveListaSolicitud
    {
        // Define properties
        public string NumeroSuministro { get; set; }
        public string Detalle { get; set; }
        public string Estado { get; set; }
        public string FechaApertura { get; set; }
        public string Notas { get; set; }
        public string NumeroProtocolo { get; set; }
        public string SolicitudSubTipo { get; set; }
        public string TipoSolicitud { get; set; }
        public string TipoAtencion { get; set; }
        public string Direccion { get; set; }
        public string Origen { get; set; }
        public string Referencia { get; set; }
        /// <summary>
        /// EstimatedDate and FechEstSolucion are two independent strings, and nothing here keeps
        /// them in step.
        /// </summary>
        public string EstimatedDate { get; set; }
        public string Estado_Trad { get; set; }
        public string FechEstSolucion { get; set; }
        public string TipoSolicitud_Trad { get; set; }
        public string FechaCierre { get; set; }
    }
}
