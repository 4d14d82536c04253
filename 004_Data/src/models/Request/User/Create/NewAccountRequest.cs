/*
 * Pairs a Header with a NewAccountBody as the new-account request.
 */
namespace Data.models.Request.User.Create
{
    public class NewAccountRequest
    {
        public Header Header { get; set; }
        public NewAccountBody Body { get; set; }
    }
}
