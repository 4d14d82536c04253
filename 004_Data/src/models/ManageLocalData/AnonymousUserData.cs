/*
 * An empty Realm model that declares a type and stores nothing.
 */
using Realms;

namespace Data.models.ManageLocalData
{
    public class AnonymousUserData : RealmObject
    {
    }
}
