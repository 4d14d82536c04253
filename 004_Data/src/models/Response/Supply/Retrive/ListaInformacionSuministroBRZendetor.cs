/*
 * Realm-persisted class declaring no properties, so it stores no values.
 */
using Realms;

namespace Data.models.Response.Supply.Retrive
{
    public class ListaInformacionSuministroBRZendetor : RealmObject
    {
    }
}
