/*
 * Agreement case body made of nullable strings plus contact details.
 */
namespace Data.models.Request.Case.Create
{
    public class NewCaseAgreementBody
    {

        public string? TelefonoPrincipal { get; set; }
        public string? Nota { get; set; }

        public string? Email { get; set; }
        public string? TipoSolicitud { get; set; }
        public string? SolicitudSubTipo { get; set; }

        public string? NumeroSuministro { get; set; }

        public InformacionContacto? InformacionContacto { get; set; }


        /// <summary>
        /// A public field with an initializer, not a property. Newtonsoft serializes public fields
        /// by default, so "CAN002" is sent unless it is overwritten.
        /// </summary>
        public string Canal = "CAN002";
        public string? TipoAtencion { get; set; }

    }
}
