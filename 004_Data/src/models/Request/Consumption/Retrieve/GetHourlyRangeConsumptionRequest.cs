/*
 * Request model for the hourly consumption of one supply between an initial and a final date, sent
 * as strings in snake_case fields.
 */
namespace Data.models.Request.Consumption.Retrieve
{
    public class GetHourlyRangeConsumptionRequest
    {
        public Header Header { get; set; }
        public GetHourlyRangeConsumptionBody Body { get; set; }
    }

    public class GetHourlyRangeConsumptionBody
    {
        public string nro_suministro { get; set; }
        public string fecha_inicial { get; set; }
        public string fecha_final { get; set; }
    }
}
