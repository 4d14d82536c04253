/*
 * An empty Realm model: only the type is declared, with no data.
 */
using Realms;

namespace Data.models.Home
{
    public class HistoricalConsumptionsByYear : RealmObject
    {
    }
}
