/*
 * Lamp-on report form. The caller reads town, address, pole number, phone and observation as
 * strings, flags phone or cell phone errors, and shows the result.
 */
namespace JallaRix.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportLampOn.IView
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
