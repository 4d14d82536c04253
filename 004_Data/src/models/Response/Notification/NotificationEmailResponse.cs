/*
 * Response type declaring no members, so an instance holds no data.
 */
namespace Data.models.Response.Notification
{
    public class NotificationEmailResponse
    {
    }
}
