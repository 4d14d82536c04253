/*
 * Hourly-consumption request keyed by a supply number and a single start period, with no company
 * code and no end period.
 */
namespace Data.models.Request.SmartMeter.HourlyConsumption
{
    public class GetDHourlyConsumptionBody
    {
        public string NumeroSuministro { get; set; }
        public string PeriodoInicio { get; set; }
    }
    public class GetHourlyConsumptionRequest
    {
        public Header Header { get; set; }
        public GetDHourlyConsumptionBody Body { get; set; }
    }
}
