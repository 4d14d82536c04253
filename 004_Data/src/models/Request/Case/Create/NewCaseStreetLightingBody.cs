/*
 * The body of a street-lighting case: the location as coordinates plus address details, a
 * free-text note, a second phone and the evvanixID.
 */
namespace Data.models.Request.Case.Create
{
    public class NewCaseStreetLightingBody
    {
        public DireccionXY DireccionXY { get; set; }
        public InformacionDireccion InformacionDireccion { get; set; }
        public string Nota { get; set; }
        public string TelefonoSecundario { get; set; }
        public string evvanixID { get; set; }
    }
}
