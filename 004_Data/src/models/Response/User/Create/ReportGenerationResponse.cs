/*
 * Report reply. Its Body gives a result string and pdfReport, which is also a string.
 */
namespace Data.models.Response.User.Create
{
    public class ReportGenerationResponse
    {
        public ReportGenerationResponseBody Body { get; set; }
    }

    public class ReportGenerationResponseBody
    {
        public string result { get; set; }
        public string pdfReport { get; set; }
    }
}
