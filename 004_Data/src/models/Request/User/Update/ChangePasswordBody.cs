/*
 * Password change body: only PasswordNueva is non-nullable, and client type, username, client id,
 * old password and origin may be null.
 */
namespace Data.models.Request.User.Update
{
    public class ChangePasswordBody
    {
        public string? TipoCliente { get; set; }
        public string? Username { get; set; }
        public string? IdCliente { get; set; }
        public string PasswordNueva { get; set; }

        public string? PasswordVieja { get; set; }

        public string? Origen { get; set; }
    }
}
