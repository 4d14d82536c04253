/*
 * Public access form. The caller reads the supply number and the document check, and locks or
 * unlocks the form. It then routes to the no-light report, to payment, or to register with name,
 * surname, email and phone.
 */
using Data.models.Home;
using Data.services.Result; 

namespace BradeLia.Droid.Modules.PublicZone.PublicAccessForm.IView
{
    public interface IPublicAccessForm
    {
        string GetSupplyNumber();
        bool GetValidTypeDocument();
        void SetEnableForm(bool flag);
        void ShowSupplyError();
        /// <summary>
        /// Overload that shows the error carried by a ServiceResponse, beside the no-argument
        /// supply error.
        /// </summary>
        void ShowSupplyError(ServiceResponse response);
        void ShowSupplyAccountAlreadyRegister(ServiceResponse response);
        void ShowServiceError();
        void NavigateToReportNoLight(ListaSuministro supply);
        void NavigateToPayment();
        void NavigateToRegister(string nameUsr, string surname, string email, string phone);
        void ShowDuplicatedUserError();
        void NavigateToSslAlert();
    }
}
