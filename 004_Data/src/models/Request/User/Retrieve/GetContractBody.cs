/*
 * Contract lookup body keyed by the same codigoEmpresa, installationNumber and docNumber trio.
 */
namespace Data.models.Request.User.Retrieve
{
    public class GetContractBody
    {
        public string codigoEmpresa { get; set; }
        public string installationNumber { get; set; }
        public string docNumber { get; set; }
    }
}
