/*
 * Pairs Header with a CaseRetrieveBodyBR_RIO for the BR_RIO case query.
 */
namespace Data.models.Response.Case.Retrieve
{
    public class CaseRetrieveResponseBR_RIO
    {
        public Header Header { get; set; }
        public CaseRetrieveBodyBR_RIO Body { get; set; }
    }
}
