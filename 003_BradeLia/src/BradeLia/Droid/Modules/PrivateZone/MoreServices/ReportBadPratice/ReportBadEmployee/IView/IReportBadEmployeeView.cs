/*
 * Bad-employee report form contract: string getters supply the reporter's and the incident's
 * fields, GetEvidenceImage supplies a Parametro, and the caller reports success, errors, phone
 * validation results and a finished town load.
 */
using Data.models.Request.User.Update;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadEmployee.IView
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
        /// <summary>
        /// Despite the Get prefix this returns nothing; it is the town-load success callback.
        /// </summary>
        void GetTownSucess();
        void NavigateToSslAlert();
    }
}
