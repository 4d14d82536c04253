/*
 * An empty Realm model: the type exists but carries no data.
 */
using Realms;

namespace Data.models.Home
{
    public class HistoricalPayments : RealmObject
    {
    }
}
