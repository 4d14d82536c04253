using System.Collections.Generic;

namespace Data.models.Response.Debt.Retrieve
{
    public class GetDebtsParcelOptionsResponseBR_RIO
    {
        public GetDebtsParcelOptionsBodyBR_RIO Body { get; set; }
    }

    public class GetDebtsParcelOptionsBodyBR_RIO
    {
        public string TotalDeuda { get; set; }
        public List<GetDebtsParcelOptionsListaFactura> ListaFacturas { get; set; }
    }

    public class GetDebtsParcelOptionsListaFactura
    {
        public string Correlativo { get; set; }
    }
}
