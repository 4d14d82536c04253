/*
 * An empty Realm model with no fields, so it stores nothing itself.
 */
using Realms;

namespace Data.models.Home
{
    public class HistoricalConsumptionsBR_TORNERO : RealmObject
    {
    }
}
