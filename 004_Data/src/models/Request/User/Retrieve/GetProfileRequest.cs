/*
 * Pairs a Header with a GetProfileBodyRequest; a GetProfileBodyAUX can also be assigned to Body
 * because it derives from that type.
 */
using Data.models;
using Data.models.Request.User.Retrieve;

namespace Data.models.Request.User.Retrieve
{
    public class GetProfileRequest
    {
        public Header Header { get; set; }
        public GetProfileBodyRequest Body { get; set; }
    }
}
