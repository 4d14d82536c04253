/*
 * Realm-persisted class declaring no properties, so it stores no values.
 */
using Realms;

namespace Data.models.Response.SmartMeter.WeeklyConsumption
{
    public class Day : RealmObject
    {
    }
}
