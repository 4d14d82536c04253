/*
 * An empty plain class: a request type that carries no fields.
 */
namespace Data.models.Request.Case.Create
{
    public class NewCaseSelfReadingRequest
    {
    }
}
