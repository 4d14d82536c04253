/*
 * These field names are the OAuth 2.0 password-grant parameters: grant_type, username, password
 * and scope.
 */
namespace Data.models.Request.User.Retrieve
{
    public class LoginBody
    {
        public string grant_type { get; set; }
        public string password { get; set; }
        public string scope { get; set; }
        public string username { get; set; }
    }
}
