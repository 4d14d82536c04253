/*
 * An empty Realm model with no properties of its own.
 */
using Realms;

namespace Data.models.Response.Debt.Retrieve
{
    public class GetDebtsByServiceResponseBodyFaro : RealmObject
    {
    }
}
