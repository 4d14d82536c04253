/*
 * The instalment options for a BR_RIO debt. Body gives the debt totals, the allowed ranges for
 * instalment count and down payment, the due days to choose from, and the invoices the deal
 * covers.
 */
using System.Collections.Generic;

namespace Data.models.Response.Debt.Retrieve
{
    public class GetDebtsParcelOptionsResponseBR_RIO
    {
        public GetDebtsParcelOptionsBodyBR_RIO Body { get; set; }
    }

    public class GetDebtsParcelOptionsBodyBR_RIO
    {
        /// <summary>
        /// Amounts and counts arrive as strings, so compare them only after parsing: as text, "12"
        /// sorts before "3".
        /// </summary>
        public string TotalDeuda { get; set; }
        public string TotalNegociable { get; set; }
        /// <summary>
        /// CantidadCuotaMin and CantidadCuotaMax bound the instalment count, and ValorEntradaMin
        /// and ValorEntradaMax bound the down payment; all four are strings.
        /// </summary>
        public string CantidadCuotaMin { get; set; }
        public string CantidadCuotaMax { get; set; }
        public string ValorEntradaMin { get; set; }
        public string ValorEntradaMax { get; set; }
        public List<GetDebtsParcelOptionsListaVencimientoCuota> ListaVencimientoCuotas { get; set; }
        public List<GetDebtsParcelOptionsListaFactura> ListaFacturas { get; set; }
    }

    /// <summary>
    /// A day of the month the instalments may fall due on.
    /// </summary>
    public class GetDebtsParcelOptionsListaVencimientoCuota
    {
        public string DiaVencimientoCuota { get; set; }
    }

    /// <summary>
    /// One invoice that is included in the instalment deal.
    /// </summary>
    public class GetDebtsParcelOptionsListaFactura
    {
        public string Correlativo { get; set; }
        public string ReferenciaFactura { get; set; }
        public string FechaVencimientoFactura { get; set; }
        /// <summary>
        /// Like the totals above, this amount is text and not a number.
        /// </summary>
        public string TotalFactura { get; set; }
    }
}
