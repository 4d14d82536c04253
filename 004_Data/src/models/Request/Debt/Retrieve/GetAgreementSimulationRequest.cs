/*
 * Request models for simulating an agreement in two shapes, each with its own Header wrapper. The
 * COL body gives the agreement type and option, the installment count, the initial installment and
 * the amount. The COLFaro body gives the company, channel, agreement type and initial installment,
 * and identifies the person by Nif and Name.
 */
namespace Data.models.Request.Debt.Retrieve
{
    public class GetAgreementSimulationBodyCOL
    {
        public string NumeroSuministro { get; set; }
        public string TipoConvenio { get; set; }
        public string OpcionConvenio { get; set; }
        public string NumeroCuotas { get; set; }
        public string CuotaInicial { get; set; }
        public string Monto { get; set; }
    }

    public class GetAgreementSimulationBodyCOLFaro
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
        public string CanalAtencion { get; set; }
        public string TipoConvenio { get; set; }
        public string CuotaInicial { get; set; }
        public string Nif { get; set; }
        public string Name { get; set; }
    }

    public class GetAgreementSimulationRequestCOL
    {
        public Header Header { get; set; }
        public GetAgreementSimulationBodyCOL Body { get; set; }
    }
    
    public class GetAgreementSimulationRequestCOLFaro
    {
        public Header Header { get; set; }
        public GetAgreementSimulationBodyCOLFaro Body { get; set; }
    }
}
