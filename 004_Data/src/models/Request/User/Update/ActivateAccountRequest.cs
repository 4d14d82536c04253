/*
 * Pairs the shared request Header with an account activation body.
 */
namespace Data.models.Request.User.Update
{
    public class ActivateAccountRequest
    {
        public Header Header { get; set; }
        public ActivateAccountBody Body { get; set; }
    }
}
