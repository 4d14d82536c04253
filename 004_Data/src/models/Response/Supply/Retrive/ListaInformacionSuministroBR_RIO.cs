/*
 * Realm-persisted supply summary holding the billing period, total balance, last-period
 * consumption, reading, due and last-payment dates, the place of the last payment, and the
 * invoices still to pay.
 */
using System.Collections.Generic;
using Realms;

namespace Data.models.Response.Supply.Retrive
{
    public class ListaInformacionSuministroBR_RIO : RealmObject
    {
        public string PeriodoFacturacion { get; set; }
        public string TotalBalance { get; set; }
        public string ConsumoUltimoPeriodo { get; set; }
        public string FechaLectura { get; set; }
        public string FechaVencimiento { get; set; }
        public string FechaUltimoPago { get; set; }
        public string LugarUltimoPago { get; set; }
        /// <summary>
        /// Getter-only IList, as Realm requires: fill it by adding items, since there is no setter
        /// to assign a new list.
        /// </summary>
        public IList<ListaFacturasAPagar> ListaFacturasAPagar { get; }
    }
}
