/*
 * Describes the digital-invoice status reply. Body holds a list of entries, and each entry names a
 * supply number with its company code, consent, address, main and second e-mail, relation and
 * username.
 */
using System.Collections.Generic;

namespace Data.models.Response.Invoice.Retrieve
{
    public class GetDigitalInvoicesStatusResponse
    {
        public GetDigitalInvoicesStatusBody Body { get; set; }
    }

    public class GetDigitalInvoicesStatusBody
    {
        public List<ListaFacturaDigital> ListaFacturaDigital { get; set; }
    }

    public class ListaFacturaDigital
    {
        public string CodigoEmpresa { get; set; }
        public string Consentimiento { get; set; }
        public string Direccion { get; set; }
        public string EmailPrincipal { get; set; }
        /// <summary>
        /// This is the only bool in an entry; every other field is a string.
        /// </summary>
        public bool EstadoSuscripcion { get; set; }
        public string NumeroSuministro { get; set; }
        public string Relacion { get; set; }
        public string SegundoEmail { get; set; }
        public string Username { get; set; }
    }
}
