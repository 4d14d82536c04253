/*
 * Wraps a ChangeEmailBody with the shared request Header.
 */
namespace Data.models.Request.User.Update
{
    public class ChangeEmailRequest
    {
        public Header Header { get; set; }
        public ChangeEmailBody Body { get; set; }
    }
}
