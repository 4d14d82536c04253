/*
 * Envelope with a nullable Header and a MeterReadingBodyBRTornero payload.
 */
namespace Data.models.Request.Case.Create
{
    public class MeterReadingRequestBRTornero
    {
        public Header? Header { get; set; }
        public MeterReadingBodyBRTornero? Body { get; set; }
    }
}
