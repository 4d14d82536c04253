/*
 * Lookup keys for a user's accounts: a username plus personal and business ids, each with its own
 * country string.
 */
namespace Data.models.Request.User.Create
{
    public class GetUserAccountsRequest
    {
        public string username { get; set; }
        public string personalId { get; set; }
        public string personalIdCountry { get; set; }
        public string businessId { get; set; }
        public string businessIdCountry { get; set; }
      
    }
}
