/*
 * Plain holder of a username, a password and a legacyChannel value, with no checks.
 */
namespace Data.models.Session
{
    public class Account
    {
        public string legacyChannel { get; set; }
        public string password { get; set; }
        public string username { get; set; }
    }
}
