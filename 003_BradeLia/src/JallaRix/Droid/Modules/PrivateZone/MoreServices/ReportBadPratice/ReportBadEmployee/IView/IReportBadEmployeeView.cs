/*
 * Bad-employee report form. The caller reads the reporter's personal fields and the incident's
 * date, place, plate, employee name and description as strings, plus the evidence image as a
 * Parametro. It flags phone and cell phone errors.
 */
using Data.models.Request.User.Update;

namespace JallaRix.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadEmployee.IView
{
    public interface IReportBadEmployeeView
    {
        void ShowSucess();
        void ShowError();
        string GetersonalNumber();
        string GetPersonalName();
        string GetPesonalAddress();
        string GetPersonalTown();
        string GetersonalDistric();
        string GetPersonalPhone();
        string GetReason();
        string GetDate();
        string GetAddress();
        string GetDescription();
        string GetDistrict();
        string GetTown();
        string GetReference();
        string GetCarLicensePlate();
        string GetNameEmployee();
        Parametro GetEvidenceImage();
        void ShowCellPhoneError(bool v);
        void ShowPhoneError(bool v);
        void GetTownSucess();
        void NavigateToSslAlert();
    }
}
