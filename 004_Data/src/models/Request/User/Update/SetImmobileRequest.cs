/*
 * Pairs a Header with a SetImmobileBody for the immobile update.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class SetImmobileRequest
    {
        public Header Header { get; set; }
        public SetImmobileBody Body { get; set; }
    }
}
