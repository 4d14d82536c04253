/*
 * Pairs Header with a CaseSearchToDetailBody for the ticket detail reply.
 */
namespace Data.models.Response.Case.Retrieve
{
    public class CaseSearchToDetailResponse
    {
        public Header Header { get; set; }
        public CaseSearchToDetailBody Body { get; set; }
    }
}
