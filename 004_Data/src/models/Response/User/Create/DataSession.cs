/*
 * Session tokens: an id token and a refresh token, both strings.
 */
namespace Data.models.Response.User.Create
{
    public class DataSession
    {
        public string id_token { get; set; }
        public string refresh_token { get; set; }
    }
}
