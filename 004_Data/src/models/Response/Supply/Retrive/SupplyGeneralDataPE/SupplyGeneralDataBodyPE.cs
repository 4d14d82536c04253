/*
 * Realm-backed class with no properties, so stored objects carry nothing.
 */
using Realms;

namespace Data.models.Response.Supply.Retrive.SupplyGeneralDataPE
{
    public class SupplyGeneralDataBodyPE : RealmObject
    {
    }
}
