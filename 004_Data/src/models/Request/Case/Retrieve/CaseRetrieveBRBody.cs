/*
 * Extends CaseRetrieveBody with an optional Canal value.
 */
namespace Data.models.Request.Case.Retrieve
{
    public class CaseRetrieveBRBody: CaseRetrieveBody
    {
        public string? Canal { get; set; }
    }
}
