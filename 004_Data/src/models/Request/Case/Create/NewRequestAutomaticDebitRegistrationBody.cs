/*
 * The body of an automatic-debit registration: the channel, company, country and request type, the
 * supply number, the billing months involved, contact details and debit details.
 */
using System.Collections.Generic;

namespace Data.models.Request.Case.Create
{
    public class NewRequestAutomaticDebitRegistrationBody
    {
        public string Canal { get; set; }
        public string CodigoEmpresa { get; set; }
        public string CodigoPais { get; set; }
        public string TipoSolicitud { get; set; }
        public string NumeroSuministro { get; set; }
        /// <summary>
        /// Billing months are year and month pairs; nothing here creates the list, so it stays null
        /// until it is assigned.
        /// </summary>
        public List<ListaFechaFacturacion> ListaFechaFacturacion { get; set; }
        public InformacionContacto InformacionContacto { get; set; }
        public InformacionCargaAutomatica InformacionCargaAutomatica { get; set; }
    }
}
