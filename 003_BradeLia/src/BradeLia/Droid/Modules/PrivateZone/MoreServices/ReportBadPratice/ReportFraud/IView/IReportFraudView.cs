/*
 * First fraud report screen: errors, town-load success callback, SSL alert.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.IView
{
    public interface IReportFraudView
    {
        void ShowError();
        void GetTownSucess();
        void NavigateToSslAlert();
    }
}
