/*
 * Pairs a country string with its array of Claim name/value entries.
 */
namespace Data.models.Request.User.Create
{
    public class UserAttributes
    {
        public string country { get; set; }
        public Claim[] claims { get; set; }

    }


}
