/*
 * Envelope that pairs a Header with a MeterReadingBody payload.
 */
namespace Data.models.Request.Case.Create
{
    public class MeterReadingRequest
    {
        public Header Header { get; set; }
        public MeterReadingBody Body { get; set; }
    }
}
