/*
 * Address supplement in which Lugar, Barrio and TipoVia start as empty strings rather than null.
 */
namespace Data.models.Request.Case.Create
{
    public class InformacionDireccion
    {
        public string? PuntoReferencia { get; set; }
        public string Lugar { get; set; } = string.Empty;
        public string Barrio { get; set; } = string.Empty;
        public string TipoVia { get; set; } = string.Empty;
    }
}
