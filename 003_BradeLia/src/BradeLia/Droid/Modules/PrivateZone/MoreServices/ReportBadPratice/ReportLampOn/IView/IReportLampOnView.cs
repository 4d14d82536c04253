/*
 * Lamp-on report form contract: it reads town, address, pole number, phone and observation as
 * strings and shows success, errors, phone validation or town-load completion.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportLampOn.IView
{
    public interface IReportLampOnView
    {
        string GetTown();
        string GetAddress();
        string GetPoleNumber();
        string GetPhone();
        string GetObservation();
        void ShowSucess();
        void ShowError();
        void ShowCellPhoneError(bool v);
        void ShowPhoneError(bool v);
        void GetTownSucess();
        void NavigateToSslAlert();
    }
}
