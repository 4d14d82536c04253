/*
 * One paid-consumption problem entry for CaseCreateBody.ProblemaConsumosPagados, with every value,
 * readings and dates included, carried as text.
 */
namespace Data.models.Request.Case.Create
{
    public class CaseCreateProblemaConsumosPagados
    {
        public string LegibilidadMetro { get; set; }
        public string NumeroMetro { get; set; }
        public string LecturaSolicitante { get; set; }
        public string FechaLecturaSolicitante { get; set; }
        public string FechaReclamoFactura { get; set; }
    }
}
