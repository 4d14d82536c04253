using BradeLia.Droid.Modules.Constants;

namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation
{
    /// <summary>
    /// Keys of the customer's contacts, as the client profile names its fields.
    /// </summary>
    public class ConstantsKeysData
    {
        public const string Email = SearchInstallationConstansts.EMAIL_PRIMARY_KEY;
        public const string EmailSecundario = SearchInstallationConstansts.EMAIL_SECONDARY_KEY;
        public const string TelefonoPrincipal = SearchInstallationConstansts.PHONE_PRIMARY_KEY;
        public const string TelefonoSecundario = SearchInstallationConstansts.PHONE_SECONDARY_KEY;
    }
}
