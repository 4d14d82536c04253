/*
 * Profile migration body: the TipoCliente, Username, evvanixID and Origen fields that
 * GetProfileBodyRequest also has, plus Nombre, ApellidoPaterno, TelefonoPrincipal, Email,
 * TipoDocumentoUsuario, NumeroDocumentoUsuario, IdCliente and Uso strings.
 */
namespace Data.models.Request.User.Update
{
    public class SetProfileMigrationBody
    {
        public string TipoCliente { get; set; }
        public string Username { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string TelefonoPrincipal { get; set; }
        public string Email { get; set; }
        public string TipoDocumentoUsuario { get; set; }
        public string NumeroDocumentoUsuario { get; set; }
        public string Origen { get; set; }
        public string IdCliente { get; set; }
        public string evvanixID { get; set; }
        public string Uso { get; set; }
    }
}
