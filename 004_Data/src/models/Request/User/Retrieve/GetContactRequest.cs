/*
 * Pairs a Header with a GetContactBody to form the contact request.
 */
using Data.models;
using Data.models.Request.User.Retrieve;

namespace Data.models.Request.User.Retrieve
{
    public class GetContactRequest
    {
        public Header Header { get; set; }
        public GetContactBody Body { get; set; }
    }
}
