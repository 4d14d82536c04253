/*
 * Request model for consumption over a date range at a given periodicity. Its snake_case property
 * names become the JSON keys as written under default serializer settings.
 */
namespace Data.models.Request.Consumption.Retrieve
{
    public class GetConsumptionDateRangeRequest
    {
        public Header Header { get; set; }
        public GetConsumptionDateRangeBody Body { get; set; }
    }

    public class GetConsumptionDateRangeBody
    {
        public string nro_suministro { get; set; }
        public string periodicidad { get; set; }
        public string fecha_inicial { get; set; }
        public string fecha_final { get; set; }
    }

}
