/*
 * Request payloads for updating debt arrangements: a person record, a body that applies an action
 * to an agreement on a supply, and a larger body that carries installment-plan terms with lists of
 * invoice references. Every member is a mutable string or list, and each constructor is empty, so
 * callers fill the objects with initializers before a JSON serializer turns them into the outgoing
 * request.
 */
using Newtonsoft.Json;

namespace Data.models.Request.Debt.Update
{
    public class DatosPersonaCOL
    {
        public string TipoPersona { get; set; }
        public string TipoDocumento { get; set; }
        public string NumeroDocumento { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string Sexo { get; set; }
        public string NumeroTelefonoMovil { get; set; }

        public DatosPersonaCOL()
        {
        }
    }

    public class SetDebtsParcelOptionsBody
    {
        public string CodigoEmpresa { get; set; }

        public string NumeroSuministro { get; set; }

        /// <summary>
        /// These four names start lowercase. Newtonsoft writes property names as declared unless a
        /// contract resolver renames them, so the JSON keys keep this casing.
        /// </summary>
        public string canal { get; set; }

        public string idConvenio { get; set; }

        public string accion { get; set; }

        public string contactId { get; set; }

        public SetDebtsParcelOptionsBody()
        {
        }
    }

    public class SetDebtsParcelOptionsBodyBRGOIAS
    {
        public string CodigoEmpresa { get; set; }

        public string CuentaContrato { get; set; }

        public string CodigoCanalAtencion { get; set; }

        public string CodigoCampana { get; set; }

        /// <summary>
        /// The simulation flag, amounts, count and due day below are all text. Nothing here parses
        /// or validates them, so the caller must format a value such as CantidadCuotas as "12"
        /// itself.
        /// </summary>
        public string IndicadorSimulacion { get; set; }

        public string ValorEntrada { get; set; }

        public string CantidadCuotas { get; set; }

        public string DiaVencimientoCuota { get; set; }

        public string ValorTotalCuotas { get; set; }

        /// <summary>
        /// Both lists start null because the constructor sets nothing. A caller that needs an empty
        /// array in the JSON must assign an empty list.
        /// </summary>
        public System.Collections.Generic.IList<CorrelativoFactura> CorrelativoFactura { get; set; }

        public System.Collections.Generic.IList<CorrelativoReFactura> CorrelativoReFactura { get; set; }

        public string EmailSolicitante { get; set; }

        public string TelefonoSolicitante { get; set; }

        public string Rango { get; set; }

        public SetDebtsParcelOptionsBodyBRGOIAS()
        {
        }
    }

    public class CorrelativoFactura
    {
        public string Correlativo { get; set; }
        public CorrelativoFactura()
        {
        }
    }
}
