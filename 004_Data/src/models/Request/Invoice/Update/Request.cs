/*
 * Request shapes for changing invoice settings. One body sets a new expiry date for a supply along
 * with the contact's identity. The other updates the digital-invoice email and consent, and its CL
 * variant replaces consent with subscription-lock and relationship values. Each body has its own
 * wrapper with the shared Header, and every field is a string the caller fills.
 */
namespace Data.models.Request.Invoice.Update
{
    public class SetInvoiceExpiryDateBody
    {
        public string NumeroSuministro { get; set; }

        public string NombreContacto { get; set; }

        public string TipoDocumento { get; set; }

        public string NumeroDocumento { get; set; }

        /// <summary>
        /// Birthday and the new expiry date are plain strings. Their format is left to the caller,
        /// and nothing here compares them.
        /// </summary>
        public string Cumpleanos { get; set; }

        public string NuevaFechaCaducidad { get; set; }

        public SetInvoiceExpiryDateBody()
        {
        }
    }

    public class SetInvoiceExpiryDateRequest
    {
        public Header Header { get; set; }

        public SetInvoiceExpiryDateBody Body { get; set; }

        public SetInvoiceExpiryDateRequest()
        {
        }
    }

    public class UpdateDigitalInvoiceBody
    {
        public string Username { get; set; }

        public string NumeroSuministro { get; set; }

        public string EmailPrincipal { get; set; }

        public string CodigoEmpresa { get; set; }

        public string evvanixID { get; set; }

        public string Consentimiento { get; set; }

        public UpdateDigitalInvoiceBody()
        {
        }
    }

    public class UpdateDigitalInvoiceBodyCL
    {
        public string Username { get; set; }

        public string NumeroSuministro { get; set; }

        public string EmailPrincipal { get; set; }

        public string CodigoEmpresa { get; set; }

        public string evvanixID { get; set; }

        /// <summary>
        /// The CL body has no Consentimiento property, so a CL update cannot carry a consent value
        /// through this type.
        /// </summary>
        public string BloqueoSuscripcion { get; set; }

        public string Relacion { get; set; }

        public UpdateDigitalInvoiceBodyCL()
        {
        }
    }

    public class UpdateDigitalInvoiceRequest
    {
        public Header Header { get; set; }

        public UpdateDigitalInvoiceBody Body { get; set; }

        public UpdateDigitalInvoiceRequest()
        {
        }
    }

    public class UpdateDigitalInvoiceRequestCL
    {
        public Header Header { get; set; }

        public UpdateDigitalInvoiceBodyCL Body { get; set; }

        public UpdateDigitalInvoiceRequestCL()
        {
        }
    }
}
