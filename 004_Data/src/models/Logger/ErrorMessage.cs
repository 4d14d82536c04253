/*
 * An empty Realm model: the type is declared with no fields.
 */
using Realms;

namespace Data.models.Logger
{
    public class ErrorMessage : RealmObject
    {
    }
}
