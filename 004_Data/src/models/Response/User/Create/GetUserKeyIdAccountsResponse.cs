/*
 * Array of UserKeyId entries, which lack User's legacyChannel field.
 */
namespace Data.models.Response.User.Create
{
    public class GetUserKeyIdAccountsResponse
    {
        public UserKeyId[] Users { get; set; }
    }
}
