/*
 * Pairs Header with a CaseRetrieveBodyBR_TORNERO for the BR_TORNERO query.
 */
namespace Data.models.Response.Case.Retrieve
{
    public class CaseRetrieveResponseBR_TORNERO
    {
        public Header Header { get; set; }
        public CaseRetrieveBodyBR_TORNERO Body { get; set; }
    }
}
