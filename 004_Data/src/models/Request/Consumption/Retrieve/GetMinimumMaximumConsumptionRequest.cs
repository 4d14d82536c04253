/*
 * Request model for the minimum and maximum consumption of one supply over a date range. The dates
 * travel as strings whose format the caller sets.
 */
namespace Data.models.Request.Consumption.Retrieve
{
    public class GetMinimumMaximumConsumptionRequest
    {
        public Header Header { get; set; }
        public GetMinimumMaximumConsumptionBody Body { get; set; }
    }

    public class GetMinimumMaximumConsumptionBody
    {
        public string nro_suministro { get; set; }
        public string fecha_inicial { get; set; }
        public string fecha_final { get; set; }
    }
}
