/*
 * An empty Realm model: the type exists but stores no data of its own.
 */
using Realms;

namespace Data.models.Home
{
    public class DebtsResponse : RealmObject
    {
    }
}
