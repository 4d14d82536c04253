/*
 * One retrieved case entry. Every flat field, dates and ids included, is an unparsed string. Three
 * nested struct groups hold attributes, creator and directory info, and each group carries its own
 * type-and-path attribute pair.
 */
namespace Data.models.Response.Case.Retrieve
{
    public class CaseRetrieveListaBR_TORNERO
    {
        public string  Id { get; set; }
        public string FechaCreacion { get; set; }
        public string FechaCierre { get; set; }
        public string FechaApertura { get; set; }
        public string Estado { get; set; }
        public string NumeroCaso { get; set; }
        public string CreadoPorId { get; set; }
        public string DescripcionRazon { get; set; }
        public string DescripcionEstado { get; set; }
        public string DescripcionSubCausaBR { get; set; }
        public string PuntoNumeroReparto { get; set; }
        public string Origen { get; set; }
        public string Directorio { get; set; }
        public string Razon { get; set; }
        public string SubCausaBR { get; set; }
        public CaseRetrieveListaAtributos Atributos { get; set; }
        public CaseRetrieveListaCreadoPor CreadoPor { get; set; }
        public CaseRetrieveListaInfoDirectorio InfoDirectorio { get; set; }
    }

    /// <summary>
    /// Being structs, these nested groups are never null; when missing they hold default values
    /// whose strings are null.
    /// </summary>
    public struct CaseRetrieveListaAtributos
    {
        public string Tipo { get; set; }
        public string Ruta { get; set; }
    }

    public struct CaseRetrieveListaCreadoPor
    {
        public string Id { get; set; }
        /// <summary>
        /// Atributos is returned by value, so assigning to one of its members through this property
        /// does not compile; replace the whole struct instead.
        /// </summary>
        public CaseRetrieveListaAtributos Atributos { get; set; }
    }

    public struct CaseRetrieveListaInfoDirectorio
    {
        public string Id { get; set; }
        public string DirectorioConcatenado { get; set; }
        public CaseRetrieveListaAtributos Atributos { get; set; }
    }
}
