/*
 * Company login view. The caller reads the email and password, flags the email, enables the
 * button, and shows or hides a loading dialog. Errors come from a ServiceResponse.
 */
using Data.services.Result;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.LoginCompany.IView
{
    public interface ILoginCompanyView
    {
        string GetInputEmail();
        string GetInputPassword();
        public void NavigateToValidate();
        public void ShowEmailError(bool show);
        public void EnableButton(bool enable);
        public void ShowLoadingDialog();
        public void HideLoadingDialog();
        public void ShowErrorMessage(ServiceResponse response);
        public void NavigateToSslAlert();
    }
}
