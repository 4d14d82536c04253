/*
 * OTP verification reply whose only field is a boolean named success.
 */
namespace Data.models.Response.User.Create
{
    public class VerifyOTPResponse
    {
        public bool success { get; set; }
    }
}
