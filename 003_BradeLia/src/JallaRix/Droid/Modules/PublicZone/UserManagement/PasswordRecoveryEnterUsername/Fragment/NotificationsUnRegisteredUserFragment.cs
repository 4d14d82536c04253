/*
 * Shows the password-recovery screen for a user without a registration, whose main action is the
 * register button. That button goes through
 * PasswordRecoveryEnterUsernamePresenter.ClickToRegister, while the toolbar back control pops the
 * navigation stack. As an IPasswordRecoveryEnterUsernameView it also offers navigation to the
 * email entry, register and unregistered-user destinations, opening a URL in the browser, and an
 * analytics report for a failed reset step.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Navigation;
using Data.services.Result;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PublicZone.UserManagement.PasswordRecovery;
using JallaRix.Droid.Modules.PublicZone.UserManagement.PasswordRecoveryEnterUsername.IView;
using JallaRix.Droid.Modules.Utils;
using Xamarin.Essentials;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.PasswordRecoveryEnterUsername.Fragment
{
    public class NotificationsUnRegisteredUserFragment : BaseFragment, IPasswordRecoveryEnterUsernameView
    {
        private const string ORIGIN = "ORIGIN";
        private TextView lblNameActivity;
        private LinearLayout llBtnBack;
        private AppCompatButton registerButton;
        private NavController navController;
        private PasswordRecoveryEnterUsernamePresenter passwordRecoveryEnterUsernamePresenter;

        private Bundle bundle = new Bundle();
        public NotificationsUnRegisteredUserFragment()
        {
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Keeps its own NavController for the contract navigation methods, besides the one
            // handed to the base class.
            navController = Navigation.FindNavController(view);
            SetNavController(view);
            passwordRecoveryEnterUsernamePresenter = new PasswordRecoveryEnterUsernamePresenter(this);
            // registerButton must already be bound by FindViews when this handler is attached; a
            // tap is tracked before the presenter handles registration.
            this.registerButton.Click += (c, e) =>
            {
                AdobeHelper.TrackEvent(false, "registration-click");
                NavigateToRegisterDirect(Activity);
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void FindViews(View view)
        {
            // The title and back control are set up here while binding, not in OnViewCreated.
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.toolbartitle);

            lblNameActivity.Text = this.Resources.GetString(Resource.String.txt_passwordrecovery_title);


            this.registerButton = view?.FindViewById<AppCompatButton>(Resource.Id.button_action_go_main);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llbtnback);
            llBtnBack.Visibility = ViewStates.Visible;
            llBtnBack.Click += (c, e) =>
            {
                // Looks up the controller from the back control itself, so this does not depend on
                // navController having been assigned.
                Navigation.FindNavController(llBtnBack).PopBackStack();
            };
        }


        public override int ProvideLayoutId()
        {
            return Resource.Layout.passwordrecovery_enter_username_fragment_unregistered_user;
        }

        private void NavigateToRegisterDirect(Activity activity)
        {
            passwordRecoveryEnterUsernamePresenter.ClickToRegister(activity);
        }

        #region Contract Methods

        /// <summary>
        /// Goes to the same destination as NavigateToUserRecovery, whatever isEmail is.
        /// </summary>
        public void NavigateToPasswordRecovery(bool isEmail)
        {
            this.navController.Navigate(Resource.Id.registeredUserEnterEmailFragment, null, ToLoadPage(0));
        }

        public void GoToUrl(string url)
        {
            BrowserUtils.OpenBrowser(Platform.CurrentActivity, url);
        }

        public void NavigateToRegister()
        {
            // Unlike the other navigations here, passes an empty Bundle instead of null as
            // arguments.
            this.navController.Navigate(Resource.Id.registerFragment, new Bundle(), ToLoadPage(0));
        }

        public void NavigateToUserRecovery()
        {
            this.navController.Navigate(Resource.Id.registeredUserEnterEmailFragment, null, ToLoadPage(0));
        }

        public void NavigateToUnRegisteredUser()
        {
            this.navController.Navigate(Resource.Id.unRegisteredUserFragment, null, ToLoadPage(0));
        }


        /// <summary>
        /// Evento Adobe KO - Reset password
        /// </summary>
        public void AdobeTrackerResetPasswordStepKO(ServiceResponse response)
        {
            // Fixed flow fields for a failed password-recovery step; errorCode and errorMessage
            // are added below from the response.
            Dictionary<string, string> adobeFlowData = new Dictionary<string, string>
            {
                {"digitalProperty", "app"},
                {"server", "app-prelogin area"},
                {"language", "pt"},
                {"level1", "password recovery section"},
                {"level2", ""},
                {"level3", ""},
                {"copyPageName", "app:tornero:password recovery section:stepKO"},
                {"userStatus", "not logged"},
                {"processType", "transactional"},
                {"processName", "password recovery"},
                {"userType", ""},
                {"processSubType", ""},
                {"processVersion", ""},
                {"processStepName", "stepKO"},
                {"processStepNumber", "KO"},
                {"processEngagement", ""},
                {"registrationType", ""},
            };

            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                adobeFlowData.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {
                adobeFlowData.Add("errorCode", 400.ToString());
            }
            
            // errorMessage falls back from Message to the ResponseBody text to a fixed
            // placeholder, so the key is always set before the screen is tracked.
            if (!string.IsNullOrEmpty(response.Message))
            {
                adobeFlowData.Add("errorMessage", response.Message);
            }
            else
            {
                if (response.ResponseBody != null && !string.IsNullOrEmpty(response.ResponseBody.ToString()))
                {
                    adobeFlowData.Add("errorMessage", response.ResponseBody.ToString());
                }
                else
                {
                    adobeFlowData.Add("errorMessage", "Sin Información");
                }
            }

            // The tracked screen name matches the copyPageName value in the data above.
            AdobeHelper.TrackScreen("app:tornero:password recovery section:stepKO", adobeFlowData);
        }

        #endregion
    }
}
