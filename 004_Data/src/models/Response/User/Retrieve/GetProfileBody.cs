/*
 * Realm-persisted customer profile. Alongside the result code and description, it holds the first
 * and second names, paternal and maternal surnames, client id and type, identity document type and
 * number, two e-mails, and two phones with the main phone's type. Every field is a string.
 */
using Realms;

namespace Data.models.Response.User.Retrieve
{
    public class GetProfileBody : RealmObject
    {
        public string ApellidoMaterno { get; set; }
        public string ApellidoPaterno { get; set; }
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
        public string Email { get; set; }
        public string EmailSecundario { get; set; }
        public string IdCliente { get; set; }
        public string Nombre { get; set; }
        public string NumeroDocumentoIdentidad { get; set; }
        public string SegundoNombre { get; set; }
        public string TelefonoPrincipal { get; set; }
        public string TelefonoSecundario { get; set; }
        public string TipoCliente { get; set; }
        public string TipoDocumentoIdentidad { get; set; }
        public string TipoTelefonoPrincipal { get; set; }
    }
}
