/*
 * Envelope with a nullable Header and a GetConsultaCasoBody payload.
 */
namespace Data.models.Request.Case.Retrieve
{
    public class GetConsultaCasoRequest
    {
        public Header? Header { get; set; }
        public GetConsultaCasoBody? Body { get; set; }
    }
}
