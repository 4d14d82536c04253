/*
 * Search reply: an array of AccountInfoResponse entries, one per account found.
 */
namespace Data.models.Response.User.Retrieve
{
    public class SearchAccountResponse
    {
        public AccountInfoResponse[] accounts { get; set; }
    }
}
