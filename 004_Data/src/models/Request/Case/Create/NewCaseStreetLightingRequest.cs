/*
 * A request envelope that pairs the street-lighting case Body with a Header.
 */
namespace Data.models.Request.Case.Create
{
    public class NewCaseStreetLightingRequest
    {
        public NewCaseStreetLightingBody Body { get; set; }
        public Header Header { get; set; }
    }
}
