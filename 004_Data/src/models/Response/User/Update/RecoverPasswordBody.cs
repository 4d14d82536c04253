namespace Data.models.Response.User.Update
{
    /// <summary>
    /// Body of the password recovery answer: the e-mail the code went to.
    /// </summary>
    public class RecoverPasswordBody
    {
        public string Email { get; set; }
    }
}
