/*
 * An empty Realm model: a stored type with no properties.
 */
using Realms;

namespace Data.models.Response.Consumption.Retrieve
{
    public class ListaConsumo : RealmObject
    {
    }
}
