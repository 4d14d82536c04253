/*
 * Autologin reply carrying only an access token string, named accessToken.
 */
namespace Data.models.Response.User.Create
{
    public class AutologinResponse
    {
        public string accessToken { get; set; }
    }
}
