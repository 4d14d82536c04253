/*
 * A Realm-stored flat record with no marked key: the company code, supply number, username, two
 * e-mails, address, consent and relation, all as strings.
 */
using Realms;

namespace Data.models.Home
{
    public class DigitalTicketStatus : RealmObject
    {
        public string CodigoEmpresa { get; set; }
        public string Consentimiento { get; set; }
        public string Direccion { get; set; }
        public string EmailPrincipal { get; set; }
        /// <summary>
        /// This is the only non-string field; when not set it is false, never null.
        /// </summary>
        public bool EstadoSuscripcion { get; set; }
        public string NumeroSuministro { get; set; }
        public string Relacion { get; set; }
        public string SegundoEmail { get; set; }
        public string Username { get; set; }
    }
}
