/*
 * Envelope with a nullable Header and a MeterReadingBodyBRZendetor payload.
 */
namespace Data.models.Request.Case.Create
{
    public class MeterReadingRequestBRZendetor
    {
        public Header? Header { get; set; }
        public MeterReadingBodyBRZendetor? Body { get; set; }
    }
}
