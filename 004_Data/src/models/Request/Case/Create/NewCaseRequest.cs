/*
 * Envelope with a nullable Header and a NewCaseBody payload for creating a case.
 */
namespace Data.models.Request.Case.Create
{
    public class NewCaseRequest
    {
        public Header? Header { get; set; }
        public NewCaseBody? Body { get; set; }
    }
    
}
