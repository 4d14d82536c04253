/*
 * Second fraud report step. The caller reads address, place, property flags, activity and contact
 * fields, plus an image as a Parametro. It flags email or phone errors and shows the result.
 */
using Data.models.Request.User.Update;

namespace JallaRix.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.IView
{
    public interface IReportFraudNextView
    {
        public string GetAddress();
        /// <summary>
        /// The number is returned as int?, so it may be null.
        /// </summary>
        public int? GetNumber();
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
