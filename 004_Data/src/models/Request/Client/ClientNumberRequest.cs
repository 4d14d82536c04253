
/*
 * Request model for a client number lookup by name, client id and company code, wrapped with a
 * Header.
 */
namespace Data.models.Request.Client
{
    public class ClientNumberBody
    {
        public string Nombre { get; set; }
        public string IdCliente { get; set; }
        public string CodigoEmpresa { get; set; }
    }

    public class ClientNumberRequest
    {
        public Header Header { get; set; }
        public ClientNumberBody Body { get; set; }
    }
}
