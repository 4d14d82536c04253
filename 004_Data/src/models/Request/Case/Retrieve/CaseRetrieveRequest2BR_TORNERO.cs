/*
 * Envelope with a nullable Header and a CaseRetrieveBody2BR_TORNERO payload.
 */
namespace Data.models.Request.Case.Retrieve
{
    public class CaseRetrieveRequest2BR_TORNERO
    {
        public Header? Header { get; set; }
        public CaseRetrieveBody2BR_TORNERO? Body { get; set; }
    }
}
