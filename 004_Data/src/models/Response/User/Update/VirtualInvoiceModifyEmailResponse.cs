/*
 * Three nested levels: the response, its Body, then Retorno holding the Protocolo string. Reading
 * the protocol needs each level to be non-null.
 */
namespace Data.models.Response.User.Update
{
    public class VirtualInvoiceModifyEmailResponse
    {
        public VirtualInvoiceModifyEmailResponseBody Body { get; set; }
    }

    public class VirtualInvoiceModifyEmailResponseBody
    {
        public VirtualInvoiceModifyEmailRetorno Retorno { get; set; }
    }

    public class VirtualInvoiceModifyEmailRetorno
    {
        public string Protocolo { get; set; }
    }
}
