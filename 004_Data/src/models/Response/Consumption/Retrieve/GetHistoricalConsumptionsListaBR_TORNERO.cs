/*
 * An empty Realm model that stores no reading fields.
 */
using Realms;

namespace Data.models.Response.Consumption.Retrieve
{
    public class GetHistoricalConsumptionsListaBR_TORNERO : RealmObject
    {
    }
}
