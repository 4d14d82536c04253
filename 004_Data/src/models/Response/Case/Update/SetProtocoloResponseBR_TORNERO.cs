/*
 * Envelope pairing the shared Header with a SetProtocoloBodyBR_TORNERO result.
 */
namespace Data.models.Response.Case.Update
{
    public class SetProtocoloResponseBR_TORNERO
    {
        public SetProtocoloBodyBR_TORNERO Body { get; set; }
        public Header Header { get; set; }
    }
}
