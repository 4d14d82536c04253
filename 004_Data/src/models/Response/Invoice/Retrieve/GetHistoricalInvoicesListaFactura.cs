/*
 * Realm-persisted row for one historical invoice, holding its reading, reference, due and payment
 * dates, PDF link, barcode, QR code, number, status, amount and consumption. Every value, dates
 * and numbers included, is a string, so any date or numeric handling needs parsing first.
 */
using Realms;

namespace Data.models.Response.Invoice.Retrieve
{
    public class GetHistoricalInvoicesListaFactura : RealmObject
    {
        public string FechaLectura { get; set; }
        public string FechaReferencia { get; set; }
        public string EnlacePDF { get; set; }
        public string CodigoBarras { get; set; }
        public string Qrcode { get; set; }
        public string NumeroFactura { get; set; }
        public string EstadoFactura { get; set; }
        public string FechaVencimiento { get; set; }
        public string FechaPago { get; set; }
        public string Cantidad { get; set; }
        public string Consumo { get; set; }
    }
}
