/*
 * Structured address that splits street, municipality and city into names and identifiers, with
 * LocalidadX and LocalidadY holding coordinates as text. Calle, IdCalle and IdMunicipio alone are
 * non-nullable, which marks them as the fields expected to be set.
 */
namespace Data.models.Request.Case.Create
{
    public class DireccionXY
    {
        public string? Direccion { get; set; }
        public string? IdDireccion { get; set; }
        public string? NumeroCalle { get; set; }
        public string Calle { get; set; }
        public string IdCalle { get; set; }
        public string? Municipio { get; set; }
        public string IdMunicipio { get; set; }
        public string? IdCiudad { get; set; }
        public string? LocalidadX { get; set; }
        public string? LocalidadY { get; set; }
        public string? IdNivel { get; set; }
        public string? Provincia { get; set; }
        public string? Region { get; set; }
        public string? Lot { get; set; }
        public string? Esquina { get; set; }
        public string? Bloque { get; set; }
    }
}
