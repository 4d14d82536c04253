/*
 * The body of a profile update: name, surname, e-mail, the user's document type and number, main
 * phone, client type, origin and username, all as strings.
 */
namespace Data.models.Request.User.Update
{
    public class SetProfileBody
    {
        public string ApellidoPaterno { get; set; }
        public string Email { get; set; }
        public string Nombre { get; set; }
        public string NumeroDocumentoUsuario { get; set; }
        public string Origen { get; set; }
        public string TelefonoPrincipal { get; set; }
        public string TipoCliente { get; set; }
        public string TipoDocumentoUsuario { get; set; }
        public string Username { get; set; }
    }
}
