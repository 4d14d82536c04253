/*
 * An empty Realm model that declares a type without fields.
 */
using Realms;

namespace Data.models.Response.Debt.Retrieve
{
    public class GetDebtsByServiceResponseFaro : RealmObject
    {
    }
}
