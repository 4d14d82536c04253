/*
 * OTP send reply whose only field is a verificationId string.
 */
namespace Data.models.Response.User.Create
{
    public class SendOTPResponse
    {
        public string verificationId { get; set; }
    }
}
