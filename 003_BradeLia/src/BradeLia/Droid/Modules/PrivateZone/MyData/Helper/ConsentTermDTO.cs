/*
 * Immutable consent answers of the contract. The two opt-in answers and the contact values stay as
 * the strings received, while each of the eight topic flags is parsed to a bool once, in the
 * constructor.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MyData.Helper
{
    /// <summary>
    /// Consent answers and topic preferences of the contract; the topic flags arrive as "true" or
    /// "false".
    /// </summary>
    public class ConsentTermDTO
    {
        public string OptInMarketing { get; }
        public string OptInDataSharing { get; }
        public bool FlagInForms { get; }
        public bool FlagMaintenance { get; }
        public bool FlagSecurity { get; }
        public bool FlagEconomy { get; }
        public bool FlagEletricity { get; }
        public bool FlagComunicacion { get; }
        public bool FlagDebts { get; }
        public bool FlagCampaing { get; }
        public string Email { get; }
        public string Prefix { get; }
        public string PhoneNumber { get; }

        public ConsentTermDTO(string optInMarketing, string optInDataSharing, string flagInforms, string flagMaintenance, string flagSecurity, string flagEconomy,
            string flagEletricity, string flagComunicacion, string flagDebts, string flagCampaing, string email, string prefix, string phoneNumber)
        {
            OptInMarketing = optInMarketing;
            OptInDataSharing = optInDataSharing;
            FlagInForms = IsTrue(flagInforms);
            FlagMaintenance = IsTrue(flagMaintenance);
            FlagSecurity = IsTrue(flagSecurity);
            FlagEconomy = IsTrue(flagEconomy);
            FlagEletricity = IsTrue(flagEletricity);
            FlagComunicacion = IsTrue(flagComunicacion);
            FlagDebts = IsTrue(flagDebts);
            FlagCampaing = IsTrue(flagCampaing);
            Email = email;
            Prefix = prefix;
            PhoneNumber = phoneNumber;
        }

        /// <summary>
        /// bool.TryParse ignores case, so "true" and "TRUE" both give true. "false", null, empty,
        /// "1" and "yes" all give false, so a flag that cannot be parsed reads as not chosen.
        /// </summary>
        private static bool IsTrue(string flag) => bool.TryParse(flag, out var value) && value;
    }
}
