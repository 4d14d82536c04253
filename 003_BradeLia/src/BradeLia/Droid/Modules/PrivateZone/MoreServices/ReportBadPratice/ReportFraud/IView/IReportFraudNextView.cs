/*
 * Fraud report second-page contract: getters give the place (address, optional int number,
 * district, complement, town), residence answers as strings, activity, contact details and a
 * Parametro image; the caller shows email, phone, general errors or success.
 */
using Data.models.Request.User.Update;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.IView
{
    public interface IReportFraudNextView
    {
        string GetAddress();
        int? GetNumber();
        string GetDistrict();
        string GetComplement();
        string GetTown();
        string GetMoreInfo();
        string GetIsResidence();
        string GetIsSummerHouse();
        string GetActivityDescription();
        string GetName();
        string GetEmail();
        string GetCellPhone();
        Parametro GetImage();
        void ShowEmailError(bool v);
        void ShowPhoneError(bool v);
        void ShowError();
        void ShowSucess();
        void NavigateToSslAlert();
    }
}
