/*
 * Account entry with an isEvvanixId flag, a legacy channel, and a Usernames object. Usernames
 * lists the alphanumeric, email, keyId and phone-number identifiers and is shared with UserKeyId.
 */
namespace Data.models.Response.User.Create
{
    public class User
    {
        public bool isEvvanixId { get; set; }
        public string legacyChannel { get; set; }
        public Usernames usernames { get; set; }
    }

    public class Usernames
    {
        public string alphaNumeric { get; set; }
        public string email { get; set; }
        public string keyId { get; set; }
        public string phoneNumber { get; set; }
    }
}
