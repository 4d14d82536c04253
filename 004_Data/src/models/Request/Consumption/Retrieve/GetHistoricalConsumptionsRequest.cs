
/*
 * Request models for the historical consumption of one supply between a start period and an end
 * period. The full body adds chart, meter and consumption types. The Faro body carries only the
 * company code, the two periods and the supply number, which are a subset of the full body's
 * fields. Each body has its own Header wrapper.
 */
namespace Data.models.Request.Consumption.Retrieve
{
    public class GetHistoricalConsumptionsBody
    {
        public string NumeroSuministro { get; set; }
        public string TipoGrafico { get; set; }
        public string PeriodoInicio { get; set; }
        public string PeriodoFin { get; set; }
        public string CodigoEmpresa { get; set; }
        public string TipoMedidor { get; set; }
        public string TipoConsumo { get; set; }
    }

    public class GetHistoricalConsumptionsBodyFaro
    {
        public string CodigoEmpresa { get; set; }
        public string PeriodoInicio { get; set; }
        public string PeriodoFin { get; set; }
        public string NumeroSuministro { get; set; }
    }

    public class GetHistoricalConsumptionsRequest
    {
        public Header Header { get; set; }
        public GetHistoricalConsumptionsBody Body { get; set; }
    }
    public class GetHistoricalConsumptionsRequestFaro
    {
        public Header Header { get; set; }
        public GetHistoricalConsumptionsBodyFaro Body { get; set; }
    }
}
