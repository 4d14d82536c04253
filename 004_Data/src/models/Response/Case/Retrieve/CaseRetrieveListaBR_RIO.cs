/*
 * One case item in the BR_RIO case list: flat strings for ids, dates, status, reason, sub-cause
 * and directory, plus three nested structs. All dates are kept as strings. The creator and
 * directory-info structs use the CaseRetrieveListaAtributos type, while the item's own Atributos
 * uses the BR_RIO struct.
 */
namespace Data.models.Response.Case.Retrieve
{
    public class CaseRetrieveListaBR_RIO
    {
        public string Id { get; set; }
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
        /// <summary>
        /// These three are structs, so they are never null. One missing from the payload holds null
        /// strings.
        /// </summary>
        public CaseRetrieveListaAtributosBR_RIO Atributos { get; set; }
        public CaseRetrieveListaCreadoPorBR_RIO CreadoPor { get; set; }
        public CaseRetrieveListaInfoDirectorioBR_RIO InfoDirectorio { get; set; }
    }

    public struct CaseRetrieveListaAtributosBR_RIO
    {
        public string Tipo { get; set; }
        public string Ruta { get; set; }
    }


    public struct CaseRetrieveListaCreadoPorBR_RIO
    {
        public string Id { get; set; }
        public CaseRetrieveListaAtributos Atributos { get; set; }
    }

    public struct CaseRetrieveListaInfoDirectorioBR_RIO
    {
        public string Id { get; set; }
        /// <summary>
        /// DirectorioConcatenado is separate from the item's own Directorio string.
        /// </summary>
        public string DirectorioConcatenado { get; set; }
        public CaseRetrieveListaAtributos Atributos { get; set; }
    }
}
