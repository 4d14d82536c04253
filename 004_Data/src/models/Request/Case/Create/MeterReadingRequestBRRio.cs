/*
 * Envelope with a nullable Header and a MeterReadingBodyBRRio payload.
 */
namespace Data.models.Request.Case.Create
{
    public class MeterReadingRequestBRRio
    {
        public Header? Header { get; set; }
        public MeterReadingBodyBRRio? Body { get; set; }
    }
}
