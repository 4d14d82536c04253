/*
 * Request shapes for subscribing a supply to digital invoices, in three variants. The base body
 * holds the common fields, the BR body adds subscriber name, document and company code, and the CL
 * body adds relationship, company code and a subscription-lock value. Each variant has its own
 * wrapper pairing the shared Header with that body, so the caller picks the wrapper for the target
 * market and fills every property as a string.
 */
namespace Data.models.Request.Invoice.Create
{
    public class SubscribeDigitalInvoiceBody
    {
        public string NumeroSuministro { get; set; }

        public string Username { get; set; }

        public string EmailPrincipal { get; set; }

        public string Consentimiento { get; set; }

        public string evvanixID { get; set; }

        public SubscribeDigitalInvoiceBody()
        {
        }
    }

    public class SubscribeDigitalInvoiceBodyBR
    {
        public string NumeroSuministro { get; set; }

        public string Username { get; set; }

        public string EmailPrincipal { get; set; }

        public string Consentimiento { get; set; }

        public string evvanixID { get; set; }

        /// <summary>
        /// These identification fields exist only in the BR variant. SubscribeDigitalInvoiceRequest
        /// cannot carry them, because its Body is typed to the base body, which is not a parent of
        /// this class.
        /// </summary>
        public string NombreSuscriptor { get; set; }

        public string TipoDocumento { get; set; }

        public string NumeroDocumento { get; set; }

        public string CodigoEmpresa { get; set; }

        public SubscribeDigitalInvoiceBodyBR()
        {
        }
    }

    public class SubscribeDigitalInvoiceBodyCL
    {
        public string NumeroSuministro { get; set; }

        public string Username { get; set; }

        public string EmailPrincipal { get; set; }

        public string Consentimiento { get; set; }

        public string evvanixID { get; set; }

        public string Relacion { get; set; }

        public string CodigoEmpresa { get; set; }

        /// <summary>
        /// The lock value is kept as a string, so whatever literal the caller sets is sent
        /// unchanged.
        /// </summary>
        public string BloqueoSuscripcion { get; set; }

        public SubscribeDigitalInvoiceBodyCL()
        {
        }
    }

    public class SubscribeDigitalInvoiceRequest
    {
        public Header Header { get; set; }

        public SubscribeDigitalInvoiceBody Body { get; set; }

        public SubscribeDigitalInvoiceRequest()
        {
        }
    }

    public class SubscribeDigitalInvoiceRequestBR
    {
        public Header Header { get; set; }

        public SubscribeDigitalInvoiceBodyBR Body { get; set; }

        public SubscribeDigitalInvoiceRequestBR()
        {
        }
    }

    public class SubscribeDigitalInvoiceRequestCL
    {
        public Header Header { get; set; }

        public SubscribeDigitalInvoiceBodyCL Body { get; set; }

        public SubscribeDigitalInvoiceRequestCL()
        {
        }
    }
}
