/*
 * Request model that lists municipalities for one company code, wrapped with a Header.
 */
namespace Data.models.Request.Client
{
    public class MunicipalitiesBody
    {
        public string CodigoEmpresa { get; set; }
    }

    public class MunicipalitiesRequest
    {
        public Header Header { get; set; }
        public MunicipalitiesBody Body { get; set; }
    }
}
