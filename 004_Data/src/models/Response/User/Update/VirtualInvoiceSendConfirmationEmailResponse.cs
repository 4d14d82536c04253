/*
 * Reply that reuses the shared ResponseBody with its result code and description.
 */
namespace Data.models.Response.User.Update
{
    public class VirtualInvoiceSendConfirmationEmailResponse
    {
        public ResponseBody Body { get; set; }
    }
}
