/*
 * Adds a Base64 document string and an agreement type to ResponseBody.
 */
namespace Data.models.Response.Agreement.Retrieve
{
    public class AgreementDocumentResponse : ResponseBody
    {
        public string DocumentoBase64 { get; set; }
        public string TipoConvenio { get; set; }
    }
}
