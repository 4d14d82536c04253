/*
 * Contact lookup body keyed by codigoEmpresa, installationNumber and docNumber strings.
 */
namespace Data.models.Request.User.Retrieve
{
    public class GetContactBody
    {
        public string codigoEmpresa { get; set; }
        public string installationNumber { get; set; }
        public string docNumber { get; set; }
    }
}
