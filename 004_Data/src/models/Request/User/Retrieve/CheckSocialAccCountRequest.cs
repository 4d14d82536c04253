/*
 * Pairs a Header with a CheckSocialAccCountBody for the social-account count check.
 */
using Data.models;

namespace Data.models.Request.User.Retrieve
{
    public class CheckSocialAccCountRequest
    {
        public Header Header { get; set; }
        public CheckSocialAccCountBody Body { get; set; }
    }
}
