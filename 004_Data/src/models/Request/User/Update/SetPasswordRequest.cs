/*
 * Pairs a Header with a SetPasswordBody for the password change.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class SetPasswordRequest
    {
        public Header Header { get; set; }
        public SetPasswordBody Body { get; set; }
    }
}
