/*
 * An empty Realm model: the type exists but holds no data.
 */
using Realms;

namespace Data.models.Response.Debt.Retrieve
{
    public class GetDebtsByServiceListModel : RealmObject
    {
    }
}
