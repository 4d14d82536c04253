/*
 * Goal-consumption request holding a supply number, a start period and a company code, all
 * strings, wrapped with a Header. It has no end period, unlike the monthly and weekly requests.
 */
namespace Data.models.Request.SmartMeter.GoalConsumption
{
    public class GetGoalConsumptionsBody
    {
        public string NumeroSuministro { get; set; }
        public string PeriodoInicio { get; set; }
        public string CodigoEmpresa { get; set; }
    }
    public class GetGoalConsumptionsRequest
    {
        public Header Header { get; set; }
        public GetGoalConsumptionsBody Body { get; set; }
    }
}
