/*
 * Pairs a Header with a SetProfileBody for the profile update.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class SetProfileRequest
    {
        public Header Header { get; set; }
        public SetProfileBody Body { get; set; }
    }


}
