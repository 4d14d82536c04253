/*
 * Consent-term update body: the codigoEmpresa, installationNumber and docNumber key trio, two
 * opt-in strings, eight bool flags, and the two consent-term strings also found on
 * ReportGenerationBody.
 */
namespace Data.models.Request.User.Update
{
    public class SetConsentTermBody
    {
        public string codigoEmpresa { get; set; }
        public string installationNumber { get; set; }
        public string docNumber { get; set; }
        /// <summary>
        /// The opt-ins are strings, not bools, so they carry whatever text the caller sets.
        /// </summary>
        public string optInMarketing { get; set; }
        public string optInDataSharing { get; set; }
        /// <summary>
        /// Flags the caller never sets serialize as false.
        /// </summary>
        public bool flagInforms { get; set; }
        public bool flagMaintenance { get; set; }
        public bool flagSecurity { get; set; }
        public bool flagEconomy { get; set; }
        public bool flagEletricity { get; set; }
        public bool flagComunicacion { get; set; }
        public bool flagDebts { get; set; }
        public bool flagCampaing { get; set; }
        public string reportConsentTerms { get; set; }
        public string emailSendConsentTerm { get; set; }
    }
}
