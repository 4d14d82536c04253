/*
 * Pairs a Header with a SendMailBody for the mail request.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class SendMailRequest
    {
        public Header Header { get; set; }
        public SendMailBody Body { get; set; }
    }
}
