/*
 * An empty Realm model that stores no debt fields.
 */
using Realms;

namespace Data.models.Response.Debt.Retrieve
{
    public class GetDebtsByServiceListFaro : RealmObject
    {
    }
}
