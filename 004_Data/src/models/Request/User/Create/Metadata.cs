/*
 * Language and processChannel strings shared by several request bodies, among them VerifyOTPBody,
 * ResetPasswordRequest and DeleteAccountRequest.
 */
namespace Data.models.Request.User.Create
{
    public class Metadata
    {
        public string language { get; set; }
        public string processChannel { get; set; }
    }
}
