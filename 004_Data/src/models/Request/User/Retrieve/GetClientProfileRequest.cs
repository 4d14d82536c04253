/*
 * Pairs a Header with a GetClientProfileBody to form the client-profile request.
 */
using Data.models;
using Data.models.Request.User.Retrieve;

namespace Data.models.Request.User.Retrieve
{
    public class GetClientProfileRequest
    {
        public Header Header { get; set; }
        public GetClientProfileBody Body { get; set; }
    }
}
