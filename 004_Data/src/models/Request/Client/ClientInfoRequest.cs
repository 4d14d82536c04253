/*
 * Request model for client information, keyed by contract account, company code and document
 * number, wrapped with a Header.
 */
namespace Data.models.Request.Client
{
    public class ClientInfoBody
    {
        public string CuentaContrato { get; set; }

        public string CodigoEmpresa { get; set; }

        public string NumeroDocumento { get; set; }
    }

    public class ClientInfoRequest
    {
        public Header Header { get; set; }

        public ClientInfoBody Body { get; set; }
    }
}
