/*
 * The wrapper of the client lookup; its Body lists the matching customers.
 */
namespace Data.models.Response.Client
{
    public class ClientInfoResponse
    {
        public GetClientBody Body { get; set; }
    }
}
