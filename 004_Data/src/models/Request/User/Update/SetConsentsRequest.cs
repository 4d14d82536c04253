/*
 * Pairs a Header with a SetConsentsBody for the consent update.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class SetConsentsRequest
    {
        public Header Header { get; set; }
        public SetConsentsBody Body { get; set; }
    }

   
}
