/*
 * Consent terms view contract: opt-ins come as strings and eight topic preferences as bools,
 * alongside report and e-mail term strings; success carries two term strings, and the form loads
 * from a ConsentTermDTO.
 */
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.TermConsent.IView
{
    public interface ITermConsent
    {
        void ShowError();
        void ShowForm(ConsentTermDTO termConsentDTO);
        string GetOptInMarketing();
        string GetOptInDataSharing();
        bool GetFlagInforms();
        bool GetFlagMaintenance();
        bool GetFlagSecurity();
        bool GetFlagEconomy();
        bool GetFlagEletricity();
        bool GetFlagComunicacion();
        bool GetFlagDebts();
        bool GetFlagCampaing();
        string GetReportConsentTerms();
        string GetEmailSendConsentTerm();
        void ShowSucess(string termo, string termoEvvanixX);
        void NavigateToSslAlert();
    }
}
