/*
 * The body of an account migration: attribute and consent arrays, country code, e-mail, first and
 * last name, metadata, phone and a token. It matches NewAccountBodyUniqueId field for field,
 * except that it carries token where that class has password.
 */
namespace Data.models.Request.User.Create
{
    public class MigrationAccountBody
    {
        public UserAttributes[] attributes { get; set; }
        public UserConsents[] consents { get; set; }
        public string countryCode { get; set; }
        public string email { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public Metadata metadata { get; set; }
        public string phoneNumber { get; set; }
        public string token { get; set; }
    }
}
