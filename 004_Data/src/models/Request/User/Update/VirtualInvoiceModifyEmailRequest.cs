/*
 * Pairs a Header with a VirtualInvoiceModifyEmailBody for the email change request.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class VirtualInvoiceModifyEmailRequest
    {
        public Header Header { get; set; }
        public VirtualInvoiceModifyEmailBody Body { get; set; }
    }
}
