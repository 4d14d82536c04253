namespace Data.models.Request.Case.Retrieve
{
    /// <summary>
    /// Pairs a Header with a CaseRetrieveBody; both are nullable and may be sent as null.
    /// </summary>
    public class CaseRetrieveRequest
    {
        public Header? Header { get; set; }
        public CaseRetrieveBody? Body { get; set; }
    }
}
