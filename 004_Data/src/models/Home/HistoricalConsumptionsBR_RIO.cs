using Realms;
using System.Collections.Generic;

namespace Data.models.Home
{
    public class HistoricalConsumptionsBR_RIO : RealmObject
    {
        public List<HistoricalConsumptionsByYearBR_RIO> HistoricalByYear { get; set; }
    }
}
