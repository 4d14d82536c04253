namespace Data.models.Request.User.Retrieve
{
    public class LoginBody
    {
        public string password { get; set; }
        public string username { get; set; }
    }
}
