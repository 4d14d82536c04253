/*
 * Extends ResponseBody with an initial fee and an instalment plan. Both are structs, so they are
 * never null. An absent one holds null strings.
 */
namespace Data.models.Response.Agreement.Retrieve
{
    public class AgreementSimulationResponse : ResponseBody
    {
        public InitialFee CuotaInicial { get; set; }
        public InstallmentPlan PlanCuota { get; set; }
    }

    public struct InitialFee
    {
        public string Total { get; set; }
        public string ValorCapital { get; set; }
        public string ValorIntereses { get; set; }
    }

    public struct InstallmentPlan
    {
        public string InteresConvenio { get; set; }
        public string NumeroCuotas { get; set; }
        public string ValorCuota { get; set; }
    }
}
