/*
 * Realm-persisted account snapshot holding the country code, email, first and last name, personal
 * id, phone, evvanixId, and the enabled and fastRegistration flags. Unlike AccountInfoResponse, it
 * has personalId and no attributes.
 */
using Realms;

namespace Data.models.Response.User.Retrieve
{
    public class AccountInfo : RealmObject
    {
        public string countryCode { get; set; }
        public string email { get; set; }
        public bool enabled { get; set; }
        public string evvanixId { get; set; }
        public bool fastRegistration { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string personalId { get; set; }
        public string phoneNumber { get; set; }
    }
}
