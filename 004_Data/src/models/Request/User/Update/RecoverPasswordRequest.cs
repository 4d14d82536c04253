/*
 * Pairs a Header with a RecoverPasswordBody for password recovery.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class RecoverPasswordRequest
    {
        public Header Header { get; set; }
        public RecoverPasswordBody Body { get; set; }
    }
}
