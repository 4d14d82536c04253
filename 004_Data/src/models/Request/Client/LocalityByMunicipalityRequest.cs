/*
 * Request model that asks for the localities of one municipality code, wrapped with a Header.
 */
namespace Data.models.Request.Client
{
    public class LocalityByMunicipalityBody
    {
        public string CodigoMunicipio { get; set; }
    }
    public class LocalityByMunicipalityRequest
    {
        public Header Header { get; set; }
        public LocalityByMunicipalityBody Body { get; set; }
    }
}
