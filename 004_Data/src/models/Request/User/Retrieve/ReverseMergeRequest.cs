/*
 * An empty plain class: a request type with no fields.
 */
namespace Data.models.Request.User.Retrieve
{
    public class ReverseMergeRequest
    {
    }
}
