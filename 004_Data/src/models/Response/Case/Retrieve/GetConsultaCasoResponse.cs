/*
 * Pairs Header with a GetConsultaCasoBody for the case query reply.
 */
namespace Data.models.Response.Case.Retrieve
{
    public class GetConsultaCasoResponse
    {
        public Header Header { get; set; }
        public GetConsultaCasoBody Body { get; set; }
    }
}
