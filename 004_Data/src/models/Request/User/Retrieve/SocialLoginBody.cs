/*
 * Holds the redirect_uri and code strings for social login.
 */
namespace Data.models.Request.User.Retrieve
{
    public class SocialLoginBody
    {
        public string redirect_uri { get; set; }
        public string code { get; set; }
    }
}
