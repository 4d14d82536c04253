/*
 * Checks the business login inputs while the user types, so the login button and the email error
 * stay in step with the fields. On a login tap it checks the credentials through the user facade
 * and runs the SSL exception check on the result. A success saves the session, subscribes to a
 * push topic built from the username and moves to validation, and a failure shows an error.
 * OnDestroy clears the view, so work that resumes after the await checks for that first.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Bussines.Facade;
using Common;
using Common.functions;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.LoginCompany.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using Firebase.Messaging;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.LoginCompany.Presenter
{
    public class LoginCompanyPresenter : BasePresenter
    {
        /// <summary>
        /// Set to null by OnDestroy; code that can run after the fragment is gone checks it before
        /// use.
        /// </summary>
        private ILoginCompanyView view;

        public LoginCompanyPresenter(ILoginCompanyView view)
        {
            this.view = view;
        }

        private async Task LoginButtonClicked()
        {
            view.ShowLoadingDialog();

            var email = view.GetInputEmail();
            var password = view.GetInputPassword();

            var response = await UserBusinessFacade.Instance.CheckCredential(email, password);
            // A true result ends the login flow here after the loading dialog is hidden, with no
            // success or error handling.
            var exceptionManagerResult = SSLExceptionManagerCore.RetrieveResponse(response, this).Result;
            // The awaited check can finish after the fragment was destroyed and OnDestroy cleared
            // the view.
            if (view == null) return;

            if (exceptionManagerResult)
            {
                view.HideLoadingDialog();
                return;
            }

            if (response.Success)
            {
                var model = new GetProfileBody();
                ValidationUtility.SaveUserSession(email, password, model, "");

                // Reads back the session saved just above; First() throws if no UserSession is
                // stored.
                UserSession userSession = DataManager.RealmInstance.All<UserSession>().First();
                string topicName = userSession.Username.Replace("@", "-");
                FirebaseMessaging.Instance.SubscribeToTopic(topicName);

                DataManager.ReloadViewResumen = true;
                DataManager.socialProvider = string.Empty;

                view.NavigateToValidate();
            }
            else
            {
                view.ShowErrorMessage(response);
            }

            // This runs on both the success and the failure branch; the SSL branch returns
            // earlier and hides the dialog itself, and a released view returns before any branch.
            view.HideLoadingDialog();
        }

        private bool IsEmailValid(string email)
        {
            return !string.IsNullOrWhiteSpace(email) && ValidationUtility.EmailIsValid(email);
        }

        private bool IsPasswordValid()
        {
            // A null password gives a null length, and comparing null with 0 is false, so both
            // null and empty count as invalid.
            return view.GetInputPassword()?.Length > 0 ? true : false;
        }

        /// <summary>
        /// async void lets the click handler start the login without awaiting it.
        /// </summary>
        public async void OnActionButton()
        {
            await LoginButtonClicked();
        }

        public void OnEmailChanged()
        {
            // The error appears only for non-empty invalid text; an empty field clears it, so a
            // fresh form is not flagged.
            if (!IsEmailValid(view.GetInputEmail()) && !string.IsNullOrEmpty(view.GetInputEmail()))
            {
                view.ShowEmailError(true);
            }
            else
            {

                view.ShowEmailError(false);
            }
        }

        public void ValuesHaveChanged()
        {

            // The button is enabled only while the email is well formed and the password is
            // non-empty; every edit re-evaluates both.
            if (IsEmailValid(view.GetInputEmail()) && IsPasswordValid())
            {
                view.EnableButton(true);
            }
            else
            {
                view.EnableButton(false);
            }
        }

        public override void OnDestroy()
        {
            this.view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            // Null-conditional because the alert may arrive after OnDestroy cleared the view.
            view?.NavigateToSslAlert();
        }
    }
}
