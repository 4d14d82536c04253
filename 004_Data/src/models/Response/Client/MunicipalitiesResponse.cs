/*
 * Municipality lookup envelope: the shared Header plus the MunicipalitiesBody result.
 */
namespace Data.models.Response.Client
{
    public class MunicipalitiesResponse
    {
        public MunicipalitiesBody Body { get; set; }
        public Header Header { get; set; }
    }
}
