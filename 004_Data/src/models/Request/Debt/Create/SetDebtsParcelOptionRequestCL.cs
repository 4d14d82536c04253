/*
 * Request model for choosing a debt installment option, CL variant. The body type is nested inside
 * an otherwise empty class, so code outside refers to it as
 * SetDebtsParcelOptionRequestBodyCL.Body.
 */
using System.Collections.Generic;

namespace Data.models.Request.Debt.Create
{
    public class SetDebtsParcelOptionRequestBodyCL
    {
        public class Body
        {
            public string NumeroSuministro { get; set; }
            
            public string CodigoEmpresa { get; set; }
            
            public string CodigoCanalAtencion { get; set; }
            
            public string CodigoCampana { get; set; }
                        
            /// <summary>
            /// The invoice and re-invoice correlatives are plain string lists, so they serialize as
            /// JSON arrays of strings, such as ["1","2"].
            /// </summary>
            public List<string> CorrelativoFactura { get; set; }
            
            public List<string> CorrelativoReFactura { get; set; }
            
            public string NumeroDocumento { get; set; }
            
            public string TokenConvenio { get; set; }
            
            public string Nombre { get; set; }
            
            public string ImportePagoInicial { get; set; }
            
            public string NumeroOpcion { get; set; }
        }
    }

    /// <summary>
    /// SetDebtsParcelOptionRequestCL
    /// </summary>
    public class SetDebtsParcelOptionRequestCL
    {
        public Header Header { get; set; }

        public SetDebtsParcelOptionRequestBodyCL.Body Body { get; set; }
    }
}
