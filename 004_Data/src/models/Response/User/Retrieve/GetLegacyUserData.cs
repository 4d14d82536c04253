/*
 * Legacy user record holding the country code, email, first and last name, legacy user id,
 * personal id, and that id's country, all as strings.
 */
namespace Data.models.Response.User.Retrieve
{
    public class GetLegacyUserData
    {
        public string countryCode { get; set; }
        public string email { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string legacyUserId { get; set; }
        public string personalId { get; set; }
        public string personalIdCountry { get; set; }
    }
}
