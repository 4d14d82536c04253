/*
 * Response envelope pairing the shared Header with a CaseRetrieveResponse body.
 */
using Data.models.Response;

namespace Data.models.Response.Case.Retrieve
{
    public class CaseRetieveResponse
    {
        public Header Header { get; set; }
        public CaseRetrieveResponse Body { get; set; }
    } 
}
