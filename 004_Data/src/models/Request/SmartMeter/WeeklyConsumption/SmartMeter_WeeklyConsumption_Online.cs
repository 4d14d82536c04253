/*
 * Weekly-consumption request with the same three string fields as the monthly one, declared as a
 * separate type so that each can change on its own.
 */
namespace Data.models.Request.SmartMeter.WeeklyConsumption
{
    public class GetWeeklyConsumptionsBody
    {
        public string NumeroSuministro { get; set; }
        public string PeriodoInicio { get; set; }
        public string PeriodoFin { get; set; }
    }
    public class GetWeeklyConsumptionsRequest
    {
        public Header Header { get; set; }
        public GetWeeklyConsumptionsBody Body { get; set; }
    }
}
