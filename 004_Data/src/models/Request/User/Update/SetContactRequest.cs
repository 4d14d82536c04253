/*
 * Pairs a Header with a SetContactBody for the contact update.
 */
using Data.models;
using Data.models.Request;

namespace Data.models.Request.User.Update
{
    public class SetContactRequest
    {
        public Header Header { get; set; }
        public SetContactBody Body { get; set; }
    }
}
