/*
 * Case retrieval body with result code and description, a list of TORNERO result entries and a
 * request list.
 */
using System.Collections.Generic;

namespace Data.models.Response.Case.Retrieve
{
    public class CaseRetrieveBodyBR_TORNERO
    {
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
        public List<CaseRetrieveListaBR_TORNERO> Resultado { get; set; }
        public List<CaseRetrieveListaSolicitudBR_TORNERO> ListaSolicitud { get; set; }
    }
}
