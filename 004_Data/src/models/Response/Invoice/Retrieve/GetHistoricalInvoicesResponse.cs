/*
 * Historical-invoice reply. Body holds a plain List of the Realm-backed
 * GetHistoricalInvoicesListaFactura rows.
 */
using System.Collections.Generic;

namespace Data.models.Response.Invoice.Retrieve
{
    public class GetHistoricalInvoicesResponse
    {
        public GetHistoricalInvoicesBody Body { get; set; }
    }

    public class GetHistoricalInvoicesBody
    {
        public List<GetHistoricalInvoicesListaFactura> ListaFacturas { get; set; }
    }
}
