/*
 * Request shapes for payment-related creation: ATS requests in a base form and a Faro form, a new
 * payment date, and a collection-charge document. The ATS and payment-date types are structs, so
 * they are copied on assignment and can never be null, while the collection-charge types are
 * classes. NumeroCaso in both ATS bodies is dropped from the JSON when null.
 */
using Newtonsoft.Json;

namespace Data.models.Request.Payment.Create
{
    /// <summary>
    /// Because this struct is held through a property, a statement like
    /// request.Body.NumeroSuministro = x does not compile. Build the body fully, then assign it to
    /// CreateAtsRequest.Body.
    /// </summary>
    public struct CreateAtsBody
    {
        public string NumeroSuministro { get; set; }

        public string FechaInicial { get; set; }

        public string FechaPropuesta { get; set; }

        /// <summary>
        /// Contacto is a struct, so this member is never null. An unset Contacto still serializes
        /// as an object whose five strings are unset.
        /// </summary>
        public Contacto Contacto { get; set; }

        /// <summary>
        /// Ignored when null, so a request without a case number has no NumeroCaso key. The Faro
        /// body below handles its NumeroCaso the same way.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string NumeroCaso { get; set; }
    }

    public struct Contacto
    {
        public string Direccion { get; set; }

        public string Email { get; set; }

        public string Telefono { get; set; }

        public string TipoDocumento { get; set; }

        public string CedulaContacto { get; set; }
    }

    /// <summary>
    /// Create ATS Body Faro
    /// </summary>
    public struct CreateAtsBodyFaro
    {
        public string CodigoEmpresa { get; set; }

        public string CuentaContrato { get; set; }

        public string TipoObjetoBloqueo { get; set; }

        public string Proceso { get; set; }

        public string FechaInicial { get; set; }

        public string FechaFinal { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string NumeroCaso { get; set; }
    }

    public struct CreateAtsRequest
    {
        public Header Header { get; set; }

        public CreateAtsBody Body { get; set; }
    }

    /// <summary>
    /// Create ATS Request Faro
    /// </summary>
    public struct CreateAtsRequestFaro
    {
        public Header Header { get; set; }

        public CreateAtsBodyFaro Body { get; set; }
    }

    public struct CreateNewPaymentDateBody
    {
        public string NumeroSuministro { get; set; }
    }

    public struct CreateNewPaymentDateRequest
    {
        public Header Header { get; set; }

        public CreateNewPaymentDateBody Body { get; set; }
    }

    public class SetDeudaECPaymentDocumentBody
    {
        public string NumeroClienteSynergia { get; set; }

        /// <summary>
        /// A list of charge items, each with concept, amount, document number and charge as
        /// strings. The list starts null.
        /// </summary>
        public System.Collections.Generic.List<_EncargosDeCobranza> EncargosDeCobranza { get; set; }

        public SetDeudaECPaymentDocumentBody()
        {
        }
    }

    public class _EncargosDeCobranza
    {
        public string Concepto { get; set; }

        public string Monto { get; set; }

        public string NroDocumento { get; set; }

        public string Cargo { get; set; }

        public _EncargosDeCobranza()
        {
        }
    }

    public class SetDeudaECPaymentDocumentRequest
    {
        public Header Header { get; set; }

        public SetDeudaECPaymentDocumentBody Body { get; set; }

        public SetDeudaECPaymentDocumentRequest() { }
    }
}
