/*
 * Credential-check body: Password and Username plus TipoCliente, Idioma and Origen strings, sent
 * together as one object.
 */
namespace Data.models.Request.User.Retrieve
{
    public class CheckCredentialBody
    {
        public string Password { get; set; }
        public string TipoCliente { get; set; }
        public string Username { get; set; }
        public string Idioma { get; set; }
        public string Origen { get; set; }
    }
}
