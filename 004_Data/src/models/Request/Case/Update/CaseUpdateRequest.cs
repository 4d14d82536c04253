/*
 * Request models for updating a case: the body sends a channel, a case number, and the state and
 * substate to set, next to a Header. CaseUpdateListaDocumento holds one document entry's type,
 * subtype, description and attachment text.
 */
namespace Data.models.Request.Case.Update
{
    public class CaseUpdate
    {
    }

    public class CaseUpdateBody
    {
        public string Canal { get; set; }

        public string NumeroCaso { get; set; }

        public string Estado { get; set; }
        public string Subestado { get; set; }
    }

    public class CaseUpdateListaDocumento
    {
        public string Tipo { get; set; }
        public string SubTipo { get; set; }
        public string Descripcion { get; set; }
        public string Adjunto { get; set; }
    }

    public class CaseUpdateRequest
    {
        public Header Header { get; set; }
        public CaseUpdateBody Body { get; set; }
    }
}
