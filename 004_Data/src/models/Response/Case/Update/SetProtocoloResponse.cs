/*
 * Protocol envelope: the shared Header plus a SetPotocoloBody result.
 */
namespace Data.models.Response.Case.Update
{
    public class SetProtocoloResponse
    {
        public SetPotocoloBody Body { get; set; }
        public Header Header { get; set; }
    }
}
