/*
 * Envelope that pairs a Header with a CaseCreateBody payload.
 */
namespace Data.models.Request.Case.Create
{
    public class CaseCreateRequest
    {
        public Header Header { get; set; }
        public CaseCreateBody Body { get; set; }
    }
}
