/*
 * An empty Realm model with no fields, declaring only the type.
 */
using Realms;

namespace Data.models.Home
{
    public class HistoricalInvoicesFaro : RealmObject
    {
    }
}
