/*
 * Pairs a Header with a NewSocialAccountBody to make the social-account request.
 */
namespace Data.models.Request.User.Create
{
    public class NewSocialAccountRequest
    {
        public Header Header { get; set; }
        public NewSocialAccountBody Body { get; set; }
    }
}
