/*
 * Email change body: client id and username may be null, while Email and both bool flags may not.
 */
namespace Data.models.Request.User.Update
{
    public class ChangeEmailBody
    {
        public string? IdCliente { get; set; }
        public string? Username { get; set; }
        public string Email { get; set; }
        public bool ComunicacionPorSms { get; set; }
        public bool ComunicacionPorEmail { get; set; }
    }
}
