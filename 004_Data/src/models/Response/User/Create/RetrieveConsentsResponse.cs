/*
 * Consent lookup reply: an array of Consent entries, each with a given flag.
 */
namespace Data.models.Response.User.Create
{
    public class RetrieveConsentsResponse
    {
        public Consent[] Consents { get; set; }
    }
}
