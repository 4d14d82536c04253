/*
 * Envelope with a nullable Header and a CaseRetrieveBodyBR_RIO payload.
 */
namespace Data.models.Request.Case.Retrieve
{
    public class CaseRetrieveRequestBR_RIO
    {
        public Header? Header { get; set; }
        public CaseRetrieveBodyBR_RIO? Body { get; set; }
    }
}
