/*
 * A single name/value string pair, collected in arrays by UserAttributes.claims.
 */
namespace Data.models.Request.User.Create
{
    public class Claim
    {
        public string name { get; set; }
        public string value { get; set; }
        
    }


}
