/*
 * An empty Realm model that declares the type but holds nothing.
 */
using Realms;

namespace Data.models.Home
{
    public class HistoricalConsumptionsByYearFaro : RealmObject
    {
    }
}
