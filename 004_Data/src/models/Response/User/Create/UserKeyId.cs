/*
 * Same as User but without legacyChannel: only the flag and the usernames.
 */
namespace Data.models.Response.User.Create
{
    public class UserKeyId
    {
        public bool isEvvanixId { get; set; }
        public Usernames usernames { get; set; }
    }
}
