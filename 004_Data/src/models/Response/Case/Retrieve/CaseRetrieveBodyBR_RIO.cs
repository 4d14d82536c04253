/*
 * Body of a case retrieval: result code and description, plus separate lists of result entries and
 * request entries.
 */
using System.Collections.Generic;

namespace Data.models.Response.Case.Retrieve
{
    public class CaseRetrieveBodyBR_RIO
    {
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
        public List<CaseRetrieveListaBR_RIO> Resultado { get; set; }
        public List<CaseRetrieveListaSolicitud2BR_RIO> ListaSolicitud { get; set; }
    }
}
