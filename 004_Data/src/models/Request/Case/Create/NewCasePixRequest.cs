/*
 * Envelope that pairs a Header with a NewCasePixBody payload.
 */
namespace Data.models.Request.Case.Create
{
    public class NewCasePixRequest
    {
        public Header Header { get; set; }
        public NewCasePixBody Body { get; set; }
    }
}
