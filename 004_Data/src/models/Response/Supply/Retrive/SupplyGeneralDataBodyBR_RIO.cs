using Realms;

namespace Data.models.Response.Supply.Retrive
{
    public class SupplyGeneralDataBodyBR_RIO : RealmObject
    {
    }
}
