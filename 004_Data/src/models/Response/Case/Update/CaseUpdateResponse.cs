/*
 * Case update envelope: shared Header plus the CaseUpdateBody result.
 */
namespace Data.models.Response.Case.Update
{
    public class CaseUpdateResponse
    {
        public CaseUpdateBody Body { get; set; }
        public Header Header { get; set; }
    }
}
