/*
 * Envelope pairing the shared Header with a SetProtocoloBodyBR_RIO result.
 */
namespace Data.models.Response.Case.Update
{
    public class SetProtocoloResponseBR_RIO
    {
        public SetProtocoloBodyBR_RIO Body { get; set; }
        public Header Header { get; set; }
    }
}
