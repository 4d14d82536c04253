/*
 * A Realm model that groups BR_RIO consumption history into a list of per-year entries.
 */
using Realms;
using System.Collections.Generic;

namespace Data.models.Home
{
    public class HistoricalConsumptionsBR_RIO : RealmObject
    {
        public IList<HistoricalConsumptionsByYearBR_RIO> HistoricalByYear { get; }
    }
}
