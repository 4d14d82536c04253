/*
 * An empty Realm model: a stored type with no properties of its own.
 */
using Realms;

namespace Data.models.Home
{
    public class HistoricalConsumptionsFaro : RealmObject
    {
    }
}
