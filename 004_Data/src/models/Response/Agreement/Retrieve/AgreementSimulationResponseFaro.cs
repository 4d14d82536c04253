/*
 * Uses the same property names as AgreementSimulationResponse but other struct types. The initial
 * fee has only Total, and the plan adds MontoTotal.
 */
namespace Data.models.Response.Agreement.Retrieve
{
    public class AgreementSimulationResponseFaro : ResponseBody
    {
        public CuotaInicial CuotaInicial { get; set; }
        public PlanCuota PlanCuota { get; set; }
    }

    public struct CuotaInicial
    {
        public string Total { get; set; }
    }

    public struct PlanCuota
    {
        public string ValorCuota { get; set; }
        public string InteresConvenio { get; set; }
        public string MontoTotal { get; set; }
    }
}
