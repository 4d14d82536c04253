namespace Data.models.Response.User.Update
{
    public class VirtualInvoiceSendConfirmationEmailResponse
    {
    }
}
