/*
 * Realm-stored class that declares no properties, so it holds no data.
 */
using Realms;

namespace Data.models.SmartMeter
{
    public class SmartMeterData : RealmObject
    {
    }
}
