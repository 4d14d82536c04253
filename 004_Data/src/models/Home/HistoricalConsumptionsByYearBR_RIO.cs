/*
 * One year of BR_RIO consumption readings kept in Realm, with the year stored as a string.
 */
using Realms;
using System.Collections.Generic;
using Data.models.Response.Consumption.Retrieve;

namespace Data.models.Home
{
    public class HistoricalConsumptionsByYearBR_RIO : RealmObject
    {
        /// <summary>
        /// Realm owns this get-only list, so readings are added to it rather than assigned.
        /// </summary>
        public IList<GetHistoricalConsumptionsListaBR_RIO> ListConsumption { get; }
        public string Year { get; set; }
    }
}
