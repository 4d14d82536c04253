/*
 * Fragment shown to an unregistered user, offering a register button and a back button. It
 * implements the password-recovery username view, so PasswordRecoveryEnterUsernamePresenter can
 * drive it. Its navigation methods move to password recovery, a registration step, user recovery
 * or the unregistered-user graph through the NavController captured in OnViewCreated. The register
 * button tracks a "registration-click" event and then hands the current activity to the
 * presenter's ClickToRegister. OnViewCreated subscribes to registerButton, so it relies on
 * FindViews having assigned that field first.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Navigation;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecovery;
using BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecoveryEnterUsername.IView;
using BradeLia.Droid.Modules.Utils;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecoveryEnterUsername.Fragment
{
    public class NotificationsUnRegisteredUserFragment : BaseFragment, IPasswordRecoveryEnterUsernameView
    {
        private const string ORIGIN = "ORIGIN";
        private TextView lblNameActivity;
        private LinearLayout llBtnBack;
        AppCompatButton registerButton;
        private NavController navController;
        private PasswordRecoveryEnterUsernamePresenter passwordRecoveryEnterUsernamePresenter;
        Bundle bundle = new Bundle();

        public NotificationsUnRegisteredUserFragment() { }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Captured here so the navigation methods below, which the presenter may call, have a
            // controller.
            navController = Navigation.FindNavController(view);
            SetNavController(view);

            // The presenter is created with this fragment as its view, after navController is set.
            passwordRecoveryEnterUsernamePresenter = new PasswordRecoveryEnterUsernamePresenter(this);
            // The event is tracked before the presenter handles the click, so it is recorded
            // whatever ClickToRegister does next.
            registerButton.Click += (c, e) =>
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
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
            lblNameActivity.Text = Resources.GetString(Resource.String.nav_graph_password_recovery_username_RegisterOption_NameActivity);
            registerButton = view?.FindViewById<AppCompatButton>(Resource.Id.fragment_password_recovery_username_btn_register_now);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutBackbtn);
            llBtnBack.Visibility = ViewStates.Visible;

            // Back pops the back stack of the NavController found from the back button's view.
            llBtnBack.Click += (c, e) =>
            {
                Navigation.FindNavController(llBtnBack).PopBackStack();
            };
        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_notification_unregister;
        }
        private void NavigateToRegisterDirect(Activity activity)
        {
            passwordRecoveryEnterUsernamePresenter.ClickToRegister(activity);
        }

        /// <summary>
        /// isEmail does not affect this call. It runs the same action as NavigateToUserRecovery,
        /// with no arguments.
        /// </summary>
        public void NavigateToPasswordRecovery(bool isEmail)
        {
            navController.Navigate(Resource.Id.action_nav_graph_notification_unregistered_directly_from_inside_app_to_nav_graph_password_recovery_username, null, ToLoadPage());
        }

        public void GoToUrl(string url)
        {
            // Opens the URL against the activity that Xamarin.Essentials reports as current.
            BrowserUtils.OpenBrowser(Platform.CurrentActivity, url);
        }

        public void NavigateToRegister()
        {
            // This action receives an empty Bundle, while the other navigations here pass null.
            navController.Navigate(Resource.Id.action_fragment_password_recovery_username_btn_recover_to_nav_graph_step_enter_code_personal_data, new Bundle(), ToLoadPage());
        }

        public void NavigateToUserRecovery()
        {
            navController.Navigate(Resource.Id.action_nav_graph_notification_unregistered_directly_from_inside_app_to_nav_graph_password_recovery_username, null, ToLoadPage());
        }

        public void NavigateToUnRegisteredUser()
        {
            navController.Navigate(Resource.Id.action_nav_graph_notification_unregistered_directly_from_inside_app_to_nav_graph_unregisteredUser, null, ToLoadPage());
        }

        /// <summary>
        /// Builds the same kind of stepKO payload as the registration flow, but tagged for the
        /// password recovery section and with an extra empty registrationType key.
        /// </summary>
        public void AdobeTrackerResetPasswordStepKO(Data.services.Result.ServiceResponse response)
        {
             Dictionary<string, string> dataAnalytics = new Dictionary<string, string>()
            {
                {"digitalProperty", "app"},
                {"server", "app-prelogin area"},
                {"language", "pt"},
                {"level1", "password recovery section"},
                {"level2", ""},
                {"level3", ""},
                {"copyPageName", "app:rio:password recovery section:stepKO"},
                {"userStatus", "not logged"},
                {"processType", "transactional"},
                {"processName", "password recovery"},
                {"userType", ""},
                {"processSubType", ""},
                {"processVersion", ""},
                {"processStepName", "stepKO"},
                {"processStepNumber", "KO"},
                {"processEngagement", ""},
                {"registrationType", ""}
             };
            // errorCode falls back to "400" only when the status code renders as an empty string.
            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                dataAnalytics.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {
                dataAnalytics.Add("errorCode", 400.ToString());
            }
            // errorMessage prefers Message, then the ResponseBody text, then the fixed
            // placeholder, so each key is added exactly once.
            if (!string.IsNullOrEmpty(response.Message))
            {
                dataAnalytics.Add("errorMessage", response.Message);
            }
            else if (response.ResponseBody != null && !string.IsNullOrEmpty(response.ResponseBody.ToString()))
            {
                dataAnalytics.Add("errorMessage", response.ResponseBody.ToString());
            }
            else
            {
                dataAnalytics.Add("errorMessage", "Sin Información");
            }

            AdobeHelper.TrackScreen("app:rio:password recovery section:stepKO", dataAnalytics);
        }

        public void NavigateToSslAlert()
        {
        }
    }
}
