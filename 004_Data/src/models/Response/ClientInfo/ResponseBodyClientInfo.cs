/*
 * An empty plain class: a body type with no fields.
 */
namespace Data.models.Response.ClientInfo
{
    public class ResponseBodyClientInfo
    {
    }
}
