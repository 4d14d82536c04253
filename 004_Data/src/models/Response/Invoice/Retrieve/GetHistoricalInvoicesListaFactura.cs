using Realms;

namespace Data.models.Response.Invoice.Retrieve
{
    public class GetHistoricalInvoicesListaFactura : RealmObject
    {
        public string FechaLectura { get; set; }
        public string FechaReferencia { get; set; }
    }
}
