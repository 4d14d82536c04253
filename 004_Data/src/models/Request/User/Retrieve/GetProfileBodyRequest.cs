/*
 * Profile lookup body: TipoCliente, Username, evvanixID, Idioma and Origen; GetProfileBodyAUX
 * inherits these and adds Password.
 */
namespace Data.models.Request.User.Retrieve
{
    public class GetProfileBodyRequest
    {
        public string TipoCliente { get; set; }
        public string Username { get; set; }
        public string evvanixID { get; set; }
        public string Idioma { get; set; }
        public string Origen { get; set; }
    }
}
