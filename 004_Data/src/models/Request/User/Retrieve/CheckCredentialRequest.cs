/*
 * Pairs a Header with a CheckCredentialBody to make the credential-check request.
 */
using Data.models;
using Data.models.Request.User.Retrieve;

namespace Data.models.Request.User.Retrieve
{
    public class CheckCredentialRequest
    {
        public Header Header { get; set; }
        public CheckCredentialBody Body { get; set; }
    }
}
