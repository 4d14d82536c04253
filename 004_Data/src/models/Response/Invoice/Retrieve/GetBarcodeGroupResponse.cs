/*
 * Reply for a barcode group. Body carries a PDF link and a barcode string for the group.
 */
namespace Data.models.Response.Invoice.Retrieve
{
    public class GetBarcodeGroupResponse
    {
        public GetBarcodeGroupResponseBody Body { get; set; }
    }

    public class GetBarcodeGroupResponseBody
    {
        public string GrupoEnlacePdf { get; set; }
        public string GrupoCodigoBarras { get; set; }
    }
}
