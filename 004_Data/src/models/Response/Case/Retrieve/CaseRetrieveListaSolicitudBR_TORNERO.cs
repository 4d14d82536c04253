/*
 * BR_TORNERO case-list item. NumeroSuministro and NumeroProtocolo are long, not string, so they
 * cannot hold leading zeros or non-digit characters.
 */
namespace Data.models.Response.Case.Retrieve
{
    public class CaseRetrieveListaSolicitudBR_TORNERO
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
