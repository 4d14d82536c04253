/*
 * Report generation view contract: sets the report, fetches the contract, and reads consent terms
 * as a string.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MyData.GenerationReport.IView
{
    public interface IGenerationReport
    {
        void ShowError();
        void ShowReconnectionData();
        void SetReport();
        void GetContract();
        string GetReportConsentTerms();
        void NavigateToSslAlert();
    }
}
