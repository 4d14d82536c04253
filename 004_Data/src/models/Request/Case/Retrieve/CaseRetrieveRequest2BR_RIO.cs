/*
 * Envelope with a nullable Header and a CaseRetrieveBody2BR_RIO payload.
 */
namespace Data.models.Request.Case.Retrieve
{
    public class CaseRetrieveRequest2BR_RIO
    {
        public Header? Header { get; set; }
        public CaseRetrieveBody2BR_RIO? Body { get; set; }
    }
}
