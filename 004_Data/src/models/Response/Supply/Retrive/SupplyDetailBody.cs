using Realms;

namespace Data.models.Response.Supply.Retrive
{
    public class SupplyDetailBody : RealmObject
    {
        public string EstadoSuministro { get; set; }
    }
}
