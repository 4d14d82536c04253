using Realms;

namespace Data.models.Response.Invoice.Retrieve
{
    public class GetHistoricalInvoicesListaFactura : RealmObject
    {
        public string FechaLectura { get; set; }
        public string FechaReferencia { get; set; }
        public string EnlacePDF { get; set; }
        public string CodigoBarras { get; set; }
    }
}
