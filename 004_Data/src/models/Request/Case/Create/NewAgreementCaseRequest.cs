/*
 * Envelope with a nullable Header and a NewCaseAgreementBody payload.
 */
namespace Data.models.Request.Case.Create
{
    public class NewAgreementCaseRequest
    {
        public Header? Header { get; set; }
        public NewCaseAgreementBody? Body { get; set; }
    }
}
