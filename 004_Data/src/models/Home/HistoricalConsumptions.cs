/*
 * An empty Realm model that declares a type but holds no fields.
 */
using Realms;

namespace Data.models.Home
{
    public class HistoricalConsumptions : RealmObject
    {
    }
}
