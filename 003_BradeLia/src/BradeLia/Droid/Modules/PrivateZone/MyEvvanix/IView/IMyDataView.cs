/*
 * Data menu view contract: one lowercase method opens each data section, contract and contact
 * through bank, billing, consent and report generation, plus a third modal.
 */
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.IView
{
    public interface IMyDataView
    {
        void dataContract();
        void dataContact();
        void dataImoblie();
        void dataBank();
        void dataBillingsAddress();
        void dataAccountMail();
        void dataSocialBenefit();
        void dataClientVital();
        void dataTermsOfConsent();
        void dataReportGeneration();
        void ShowModalThree();
        void NavigateToSslAlert();
    }
}
