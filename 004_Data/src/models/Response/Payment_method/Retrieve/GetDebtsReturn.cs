/*
 * Debt payload: a list of Deuda records plus a return code and description.
 */
using System.Collections.Generic;

namespace Data.models.Response.Payment_method.Retrieve
{
    public class GetDebtsReturn
    {
        public List<Deuda> Deuda { get; set; }
        public string codigo_retorno { get; set; }
        public string descripcion_retorno { get; set; }
    }
}
