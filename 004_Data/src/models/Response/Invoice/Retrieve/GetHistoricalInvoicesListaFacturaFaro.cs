/*
 * Realm-persisted class declaring no properties, so it stores no values.
 */
using Realms;

namespace Data.models.Response.Invoice.Retrieve
{
    public class GetHistoricalInvoicesListaFacturaFaro : RealmObject
    {
    }
}
