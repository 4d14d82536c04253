/*
 * Username change body: current and new username with its type, the verificationId and code pair
 * also used by VerifyOTPBody, Create.Metadata, and a keyId like the one on SendOTPBody.
 */
namespace Data.models.Request.User.Update
{
    public class ResetUsernameRequest
    {
        public string username { get; set; }
        public string newUsername { get; set; }
        public string usernameType { get; set; }

        public string verificationId { get; set; }
        public string code { get; set; }

        public Create.Metadata metadata { get; set; }

        public string keyId { get; set; }
    }
}
