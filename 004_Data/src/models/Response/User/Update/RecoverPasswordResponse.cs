/*
 * Password recovery reply; its Body is a RecoverPasswordBody holding the e-mail.
 */
namespace Data.models.Response.User.Update
{
    public class RecoverPasswordResponse
    {
        public RecoverPasswordBody Body { get; set; }
    }
}
