/*
 * An empty Realm model that defines the type but stores no fields.
 */
using Realms;

namespace Data.models.Home
{
    public class HistoricalConsumptionsByYearBR_TORNERO : RealmObject
    {
    }
}
