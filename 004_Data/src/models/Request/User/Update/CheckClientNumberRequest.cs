/*
 * Pairs a Header with a CheckClientNumberBody for the client-number check.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class CheckClientNumberRequest
    {
        public Header Header { get; set; }
        public CheckClientNumberBody Body { get; set; }
    }
}
