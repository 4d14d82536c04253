/*
 * Request model for an address lookup by address text, municipality name and company code, wrapped
 * with a Header.
 */
namespace Data.models.Request.Client
{
    public class AddressesByComunaBody
    {
        public string Direccion { get; set; }
        public string NombreMunicipio { get; set; }
        public string CodigoEmpresa { get; set; }
    }
    public class AddressesByComunaRequest
    {
        public Header Header { get; set; }
        public AddressesByComunaBody Body { get; set; }
    }
}
