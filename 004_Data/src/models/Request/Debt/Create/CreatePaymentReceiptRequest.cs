/*
 * Request models for creating a payment receipt in two shapes. The base body names the supply, the
 * document and an EvvanixID, and lists services, each with a number, a type and a value. The Faro
 * body names the supply, the receipt type, the company and remarks, and lists selected charges
 * instead of services.
 */
using System.Collections.Generic;

namespace Data.models.Request.Debt.Create
{
    public class CreatePaymentReceiptRequest
    {
        public Header Header { get; set; }
        public CreatePaymentReceiptRequestBody Body { get; set; }
    }

    public class CreatePaymentReceiptRequestFaro
    {
        public Header Header { get; set; }
        public CreatePaymentReceiptRequestBodyFaro Body { get; set; }
    }

    public class CreatePaymentReceiptRequestBody
    {
        public string NumeroSuministro { get; set; }
        public string NumeroDocumento { get; set; }
        public string TipoDocumento { get; set; }
        /// <summary>
        /// There is no JsonProperty attribute here, unlike in CaseRetrieveBody, so under default
        /// settings the key keeps this property's EvvanixID casing.
        /// </summary>
        public string EvvanixID { get; set; }
        public List<CreatePaymentReceiptService> Servicios { get; set; }
    }

    public class CreatePaymentReceiptRequestBodyFaro
    {
        public string NumeroSuministro { get; set; }
        public string TipoComprobante { get; set; }
        public string CodigoEmpresa { get; set; }
        public string Observaciones { get; set; }
        public List<CreatePaymentReceiptServiceFaro> ListaCargosSeleccionados { get; set; }
    }

    public class CreatePaymentReceiptService
    {
        public string NumeroServicio { get; set; }
        public string TipoServicio { get; set; }
        public string Valor { get; set; }
    }

    public class CreatePaymentReceiptServiceFaro
    {
        public string DocumentoItemSubitem { get; set; }
        public string Monto { get; set; }
        /// <summary>
        /// This flag is a string, not a bool, so it carries whatever text the caller sets.
        /// </summary>
        public string FlagMontoParcial { get; set; }
        public string CodigoNegocio { get; set; }
    }
}
