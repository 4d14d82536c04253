/*
 * Request models for debts by service. The base body identifies the customer by document number
 * and type, plus a supply number. The Faro body needs only the supply number and the company code.
 */
namespace Data.models.Request.Debt.Retrieve
{
    public class GetDebtsByServiceRequest
    {
        public Header Header { get; set; }
        public GetDebtsByServices Body { get; set; }
    }

    public class GetDebtsByServiceRequestFaro
    {
        public Header Header { get; set; }
        public GetDebtsByServicesFaro Body { get; set; }
    }

    public class GetDebtsByServices
    {
        public string NumeroDocumento { get; set; }
        public string NumeroSuministro { get; set; }
        public string TipoDocumento { get; set; }
    }

    public class GetDebtsByServicesFaro
    {
        public string NumeroSuministro { get; set; }
        public string CodigoEmpresa { get; set; }
    }
}
