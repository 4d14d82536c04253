/*
 * Pairs Header with OptionsAgreementBodyResponse for the agreement-options reply.
 */
namespace Data.models.Response.Agreement
{
    public class OptionsAgreementResponse
    {
        public Header Header { get; set; }
        public OptionsAgreementBodyResponse Body { get; set; }
    }
}
