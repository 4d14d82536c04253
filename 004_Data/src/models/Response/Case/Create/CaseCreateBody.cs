/*
 * Result code and description returned when a case is created.
 */
using System;

namespace Data.models.Response.Case.Create
{
    public class CaseCreateBody
    {
        public String CodigoResultado { get; set; }
        public String DescripcionResultado { get; set; }
    }
}
