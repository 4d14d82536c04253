/*
 * Body for checking a one-time code: verificationId, code and the namespace-level Metadata.
 */
namespace Data.models.Request.User.Create
{
    public class VerifyOTPBody
    {
        public string verificationId { get; set; }
        public string code { get; set; }
        public Metadata metadata { get; set; }
    }
}
