/*
 * Account lookup reply: an array of User entries, each with usernames.
 */
namespace Data.models.Response.User.Create
{
    public class GetUserAccountsResponse
    {
        public User[] Users { get; set; }
    }
}
