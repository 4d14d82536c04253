/*
 * First fraud step: shows an error, the town callback, or the SSL alert.
 */
namespace JallaRix.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.IView
{
    public interface IReportFraudView
    {
        void ShowError();
        void GetTownSucess();
        void NavigateToSslAlert();
    }
}
