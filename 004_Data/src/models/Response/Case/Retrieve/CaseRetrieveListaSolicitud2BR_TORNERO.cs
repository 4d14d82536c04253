namespace Data.models.Response.Case.Retrieve
{
    /// <summary>
    /// Same shape as CaseRetrieveListaSolicitudBR_TORNERO; the long fields default to 0 when absent.
    /// </summary>
    public class CaseRetrieveListaSolicitud2BR_TORNERO
    {
        public string FechaEsperadaResolucion { get; set; }
        public long NumeroSuministro { get; set; }
        public string Detalle { get; set; }
        public string Estado { get; set; }
        public string FechaApertura { get; set; }
        public string FechaCierre { get; set; }
        public string Notas { get; set; }
        public long NumeroProtocolo { get; set; }
        public string SolicitudSubTipo { get; set; }
    }
}
