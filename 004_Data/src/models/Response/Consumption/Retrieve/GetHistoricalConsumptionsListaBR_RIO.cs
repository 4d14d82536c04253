using Realms;

namespace Data.models.Response.Consumption.Retrieve
{
    public class GetHistoricalConsumptionsListaBR_RIO : RealmObject
    {
        public string ConsumoEnergia { get; set; }
        public string FechaLectura { get; set; }
    }
}
