/*
 * Realm-persisted supply detail holding the supply number, address, municipality, status and the
 * invoices still to pay.
 */
using System.Collections.Generic;
using Realms;

namespace Data.models.Response.Supply.Retrive
{
    public class SupplyDetailBody : RealmObject
    {
        public string NumeroSuministro { get; set; }
        public string Direccion { get; set; }
        public string Municipio { get; set; }
        public string EstadoSuministro { get; set; }
        /// <summary>
        /// Realm-managed list with no setter; fill it by adding items.
        /// </summary>
        public IList<ListaFacturasAPagar> ListaFacturasAPagar { get; }
    }
}
