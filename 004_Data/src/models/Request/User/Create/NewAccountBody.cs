/*
 * The body of an account creation, with Spanish-named fields: the person's names, document,
 * contact data, password, username and evvanixID, plus bool flags for consents, e-bill and e-mail
 * notices.
 */
namespace Data.models.Request.User.Create
{
    public class NewAccountBody
    {
        public string ApellidoMaterno { get; set; }
        public string ApellidoPaterno { get; set; }
        public string Canal { get; set; }
        /// <summary>
        /// Every consent and notification flag here is a bool, so a flag that is never set goes out
        /// as false rather than being left out.
        /// </summary>
        public bool Consentimiento { get; set; }
        public bool ConsentimientoMarketing { get; set; }
        public bool ConsentimientoPerfil { get; set; }
        public bool ConsentimientoTerceros { get; set; }
        public string Email { get; set; }
        public bool FlagEmailOlvidado { get; set; }
        public bool FlagFacturaElectronica { get; set; }
        public bool FlagNotificacionesEmail { get; set; }
        public string Idioma { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// This holds the document number only; its kind is given separately in TipoDocumento.
        /// </summary>
        public string NumeroDocumento { get; set; }
        public string Origen { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// PrefijoDDD is its own field, so it is set apart from both phone strings.
        /// </summary>
        public string PrefijoDDD { get; set; }
        public string SegundoNombre { get; set; }
        public string TelefonoPrincipal { get; set; }
        public string TelefonoSecundario { get; set; }
        public string TipoCliente { get; set; }
        public string TipoDocumento { get; set; }
        public string Username { get; set; }
        public string evvanixID { get; set; }
    }
}
