/*
 * Pairs a Header with a ReportGenerationBody to form the report-generation request.
 */
namespace Data.models.Request.User.Create
{
    public class ReportGenerationRequest
    {
        public Header Header { get; set; }
        public ReportGenerationBody Body { get; set; }
    }
}
