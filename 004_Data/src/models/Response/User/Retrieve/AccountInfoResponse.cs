/*
 * Account entry returned by a search. It has AccountInfo's fields except personalId and adds
 * attributes, an array whose items each pair a country with Claim values. Claim is the type
 * imported from the request models namespace.
 */
using Data.models.Request.User.Create;

namespace Data.models.Response.User.Retrieve
{
    public class AccountInfoResponse
    {
        public AccountAttributes[] attributes { get; set; }
        public string countryCode { get; set; }
        public string email { get; set; }
        public bool enabled { get; set; }
        public string evvanixId { get; set; }
        public bool fastRegistration { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string phoneNumber { get; set; }
    }

    public class AccountAttributes
    {
        public Claim[] claims { get; set; }
        public string country { get; set; }
    }
}
