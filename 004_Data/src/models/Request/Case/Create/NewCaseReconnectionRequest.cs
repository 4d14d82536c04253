/*
 * Envelope with a nullable Header and a NewCaseReconnectionBody payload.
 */
namespace Data.models.Request.Case.Create
{
    public class NewCaseReconnectionRequest
    {
        public Header? Header { get; set; }
        public NewCaseReconnectionBody? Body { get; set; }
    }
}
