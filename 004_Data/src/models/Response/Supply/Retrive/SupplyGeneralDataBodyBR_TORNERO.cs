/*
 * Realm-backed class with no properties, so stored objects carry nothing.
 */
using Realms;

namespace Data.models.Response.Supply.Retrive
{
    public class SupplyGeneralDataBodyBR_TORNERO : RealmObject
    {
    }
}
