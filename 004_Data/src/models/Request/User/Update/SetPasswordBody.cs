/*
 * Password change body: Username, PasswordVieja and PasswordNueva, plus CodigoValidacion and
 * CodigoPais strings.
 */
namespace Data.models.Request.User.Update
{
    public class SetPasswordBody
    {
        public string Username { get; set; }
        public string PasswordVieja { get; set; }
        public string PasswordNueva { get; set; }
        public string CodigoValidacion { get; set; }
        public string CodigoPais { get; set; }
    }
}
