/*
 * Wraps a ChangePasswordBody with the shared request Header.
 */
namespace Data.models.Request.User.Update
{
    public class ChangePasswordRequest
    {
        public Header Header { get; set; }
        public ChangePasswordBody Body { get; set; }
    }
}
