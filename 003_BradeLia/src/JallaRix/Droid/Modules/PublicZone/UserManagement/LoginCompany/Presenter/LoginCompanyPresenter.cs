/*
 * Validates the business login form as the user types and performs the credential check when the
 * login button is pressed. A successful login saves the session, subscribes the device to a push
 * topic named after the user and navigates on; a failure is handed back to the view to display.
 * The view is cleared in OnDestroy, so late results after destruction skip the UI.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Common.functions;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PublicZone.UserManagement.LoginCompany.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using Firebase.Messaging;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.LoginCompany.Presenter
{
    public class LoginCompanyPresenter : BasePresenter
    {
        private ILoginCompanyView view;

        public LoginCompanyPresenter(ILoginCompanyView view)
        {
            this.view = view;
        }

        private async Task LoginButtonClicked()
        {
            // Shown first and hidden on every exit path, including the SSL early return.
            view.ShowLoadingDialog();

            var email = view.GetInputEmail();
            var password = view.GetInputPassword();
            var result = await Bussines.Facade.UserBusinessFacade.Instance.CheckCredential(email, password);
            var sslException =
                SSLExceptionManagerCore.RetrieveResponse(result, this).Result;
            if (sslException)
            {
                view?.HideLoadingDialog();
                return;
            }

            // Stored before the outcome is known, so it is kept even when login fails.
            DataManager.Email = email;

            if (result.Success)
            {
                // The session is saved with an empty profile body; only email and password come
                // from the form.
                var userInfo = new Data.models.Response.User.Retrieve.GetProfileBody();
                ValidationUtility.SaveUserSession(email, password, userInfo);
                var usernameTopic = DataManager.RealmInstance.All<Data.models.Session.UserSession>().First()
                    .Username.Replace("@", "-");
                FirebaseMessaging.Instance.SubscribeToTopic(usernameTopic);
                DataManager.ReloadViewResumen = true;
                view?.NavigateToValidate();
            }
            else
            {
                view?.ShowErrorMessage(result);
            }

            view?.HideLoadingDialog();
        }

        private bool IsEmailValid(string email) => !string.IsNullOrWhiteSpace(email) && ValidationUtility.EmailIsValid(email);
        private bool IsPasswordValid() => view.GetInputPassword()?.Length > 0;

        public async void OnActionButton()
        {
            await this.LoginButtonClicked();
        }

        /// <summary>
        /// Called from UI after email text has changed
        /// </summary>
        public void OnEmailChanged()
        {
            // An empty field shows no error; only non-empty text that fails validation,
            // whitespace-only text included, is flagged.
            if (IsEmailValid(view.GetInputEmail()) || string.IsNullOrEmpty(view.GetInputEmail()))
                view.ShowEmailError(false);
            else
                view.ShowEmailError(true);
        }

        /// <summary>
        /// Called from UI when email or password has changed
        /// </summary>
        public void ValuesHaveChanged()
        {
            // The button is enabled only when the email is valid and the password has at least one
            // character.
            if (IsEmailValid(view.GetInputEmail()) && IsPasswordValid())
                view.EnableButton(true);
            else
                view.EnableButton(false);
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
