using Realms;
using System.Collections.Generic;
using Data.models.Response.Consumption.Retrieve;

namespace Data.models.Home
{
    public class HistoricalConsumptionsByYearBR_RIO : RealmObject
    {
        public List<GetHistoricalConsumptionsListaBR_RIO> ListConsumption { get; set; }
        public string Year { get; set; }
    }
}
