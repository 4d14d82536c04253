/*
 * Case retrieval body with result code, description and request list; CaseRetieveResponse uses it
 * as Body.
 */
using System.Collections.Generic;

namespace Data.models.Response.Case.Retrieve
{
    public class CaseRetrieveResponse
    {
        public string CodigoResultado { get; set; }
        public string DescripcionResultado { get; set; }
        public List<CaseRetrieveListaSolicitud> ListaSolicitud { get; set; }
    }
}
