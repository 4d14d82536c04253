/*
 * Case update result: code, description, normalization date and repeat-case marker, all kept as
 * strings.
 */
namespace Data.models.Response.Case.Update
{
    public class CaseUpdateBody
    {
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
        public string FechaNormalizacion { get; set; }
        public string CasoReiterativo { get; set; }
    } 
}
