/*
 * Realm-persisted invoice still to pay, holding its code, amount, expiry date and barcode as
 * strings. SupplyDetailBody and ListaInformacionSuministroBR_RIO both list it.
 */
using Realms;

namespace Data.models.Response.Supply.Retrive
{
    public class ListaFacturasAPagar : RealmObject
    {
        public string CodigoFactura { get; set; }
        public string Cantidad { get; set; }
        public string FechaCaducidad { get; set; }
        public string CodigoBarras { get; set; }
    }
}
