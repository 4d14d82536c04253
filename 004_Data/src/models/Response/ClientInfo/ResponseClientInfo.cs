/*
 * An empty plain class that holds no client data.
 */
namespace Data.models.Response.ClientInfo
{
    public class ResponseClientInfo
    {
    }
}
