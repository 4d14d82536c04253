/*
 * Password reset body: username and newPassword, the same verificationId and code pair
 * VerifyOTPBody carries, plus Create.Metadata.
 */
namespace Data.models.Request.User.Update
{
    public class ResetPasswordRequest
    {
        public string username { get; set; }
        public string newPassword { get; set; }
        public string verificationId { get; set; }
        public string code { get; set; }
        public Create.Metadata metadata { get; set; }
    }
}
