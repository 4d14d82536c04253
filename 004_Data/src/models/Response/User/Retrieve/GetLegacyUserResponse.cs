/*
 * Legacy user lookup reply: a country, a legacy user id, and a Claim array from the request
 * models.
 */
using Data.models.Request.User.Create;

namespace Data.models.Response.User.Retrieve
{
    public class GetLegacyUserResponse
    {
        public Claim[] claims { get; set; }
        public string country { get; set; }
        public string legacyUserId { get; set; }
    }
}
