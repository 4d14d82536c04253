/*
 * Monthly-consumption request bounded by a start period and an end period, both strings. No format
 * is enforced, so both ends must follow the period format the receiver expects.
 */
namespace Data.models.Request.SmartMeter.MonthlyConsumption
{
    public class GetMonthlyConsumptionsBody
    {
        public string NumeroSuministro { get; set; }
        public string PeriodoInicio { get; set; }
        public string PeriodoFin { get; set; }
    }
    public class GetMonthlyConsumptionsRequest
    {
        public Header Header { get; set; }
        public GetMonthlyConsumptionsBody Body { get; set; }
    }
}
