/*
 * One year of invoices kept in Realm; the get-only ListInvoices is Realm-managed, so items are
 * added to it, never assigned.
 */
using Realms;
using System.Collections.Generic;
using Data.models.Response.Invoice.Retrieve;

namespace Data.models.Home
{
    public class HistoricalInvoices : RealmObject
    {
        public IList<GetHistoricalInvoicesListaFactura> ListInvoices { get; }
        public string Year { get; set; }
    }
}
