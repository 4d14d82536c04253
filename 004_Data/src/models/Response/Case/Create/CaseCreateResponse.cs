/*
 * Pairs a case creation body with its Header.
 */
namespace Data.models.Response.Case.Create
{
    public class CaseCreateResponse
    {
        public CaseCreateBody Body { get; set; }
        public Header Header { get; set; }
    }
}
