/*
 * Pairs a Header with a VirtualInvoiceSendConfirmationMailBody for the confirmation-mail request.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class VirtualInvoiceSendConfirmationMailRequest
    {
        public Header Header { get; set; }
        public VirtualInvoiceSendConfirmationMailBody Body { get; set; }
    }
}
