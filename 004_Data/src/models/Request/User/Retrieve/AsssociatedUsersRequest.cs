/*
 * Pairs a Header with a CheckCredentialBody, the same body type that CheckCredentialRequest
 * carries.
 */
using Data.models;
using Data.models.Request.User.Retrieve;

namespace Data.models.Request.User.Retrieve
{
    public class AsssociatedUsersRequest
    {
        public Header Header { get; set; }
        public CheckCredentialBody Body { get; set; }
    }
}
