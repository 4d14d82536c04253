/*
 * The BR_RIO consumption history response: Body holds a flat ListaConsumo of readings, which is
 * the same Realm type that the per-year entries store.
 */
using System.Collections.Generic;

namespace Data.models.Response.Consumption.Retrieve
{
    public class GetHistoricalConsumptionsResponseBR_RIO
    {
        public GetHistoricalConsumptionsBodyBR_RIO Body { get; set; }
    }

    public class GetHistoricalConsumptionsBodyBR_RIO
    {
        public List<GetHistoricalConsumptionsListaBR_RIO> ListaConsumo { get; set; }
    }
}
