/*
 * Models the reply to setting debt parcel options. The outer object's Body holds a result code,
 * protocol number, instalment value, contract URL, barcode and QR code, all as strings.
 */
namespace Data.models.Response.Debt.Update
{
    public class SetDebtsParcelOptionsResponseBR_RIO
    {
        public SetDebtsParcelOptionsResponseBodyBR_RIO Body { get; set; }
    }

    public class SetDebtsParcelOptionsResponseBodyBR_RIO
    {
        public string CodigoResultado { get; set; }
        public string NumeroProtocolo { get; set; }
        public string ValorCuota { get; set; }
        public string UrlContrato { get; set; }
        public string CodigoBarras { get; set; }
        public string Qrcode { get; set; }
    }
}
