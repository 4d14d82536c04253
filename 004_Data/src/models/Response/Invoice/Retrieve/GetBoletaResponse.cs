/*
 * Reply whose Body gives a boleta's URL, barcode and QR code, each kept as a plain string.
 */
namespace Data.models.Response.Invoice.Retrieve
{
    public class GetBoletaResponse
    {
        public GetBoletaResponseBody Body { get; set; }
    }

    public class GetBoletaResponseBody
    {
        public string URL { get; set; }
        public string CodBarras { get; set; }
        public string Qrcode { get; set; }
    }
}
