/*
 * Request model for a debt lookup. Its snake_case body names the collector's cashbox, office, code
 * and credentials, the company, and a search type with its value. Two row shapes follow. One is an
 * invoice to pay, with dates, days late, amount, interest and total. The other is an installment
 * option, with entry amount, installment number and amount, interest and total.
 */
using Newtonsoft.Json;

namespace Data.models.Request.Debt.Retrieve
{
    public class GetDebtssBody
    {
        public string cod_caja_recaudador { get; set; }
        public string cod_oficina { get; set; }
        public string cod_recaudador { get; set; }
        public string cred_recaudador { get; set; }
        public string id_empresa { get; set; }
        /// <summary>
        /// The search type and the search value travel as a pair of plain strings, and the model
        /// enforces no link between them.
        /// </summary>
        public string tipo_busqueda { get; set; }
        public string valor_busqueda { get; set; }
    }

    public class GetDebtssRequest
    {
        public Header Header { get; set; }
        public GetDebtssBody Body { get; set; }
    }

    public class GetDebtssListaFacturasAPagar
    {
        public string TipoFactura { get; set; }
        public string CodigoFactura { get; set; }
        public string FechaFactura { get; set; }
        public string FechaExpiracion { get; set; }
        public string DiasDeRetraso { get; set; }
        public string CantidadFactura { get; set; }
        public string Interes { get; set; }
        public string CantidadTotal { get; set; }
    }

    public class GetDebtssListaOpcionesParcela
    {
        public string IdParcela { get; set; }
        public string ImporteEntrada { get; set; }
        public string NumeroParcela { get; set; }
        public string CantidadParcela { get; set; }
        public string CantidadInteres { get; set; }
        public string CantidadTotal { get; set; }
    }
}
