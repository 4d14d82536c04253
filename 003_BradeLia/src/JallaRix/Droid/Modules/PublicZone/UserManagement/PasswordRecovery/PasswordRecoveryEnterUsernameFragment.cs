/*
 * Runs the first password-recovery step, where the user types an email or phone number. The
 * presenter revalidates the text on each keystroke and handles the Next tap. FindViews binds the
 * layout widgets and wires their handlers. OnViewCreated then resolves the NavController, builds a
 * dialog that cannot be cancelled and wires the recover-username link; that link is only found in
 * FindViews, so FindViews must have run first. Destinations are reached through the NavController,
 * some with arguments carried in the shared bundle field. Two screens are reported to Adobe
 * analytics: the start step when the view is created, and a failure step built from a service
 * response.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Navigation;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PublicZone.UserManagement.PasswordRecoveryEnterUsername.IView;
using JallaRix.Droid.Modules.Utils;
using Google.Android.Material.TextField;
using Xamarin.Essentials;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.PasswordRecovery
{
    public class PasswordRecoveryEnterUsernameFragment : BaseFragment, TextView.IOnEditorActionListener, IPasswordRecoveryEnterUsernameView
    {
        Button btnEnterUsernameNext;
        EditText txtUsername;
        LinearLayout llBtnBack;
        TextView lblNameActivity;
        TextView recoverusernameButton;
        TextInputLayout tilUsername;
        PasswordRecoveryEnterUsernamePresenter passwordRecoveryEnterUsernamePresenter;
        NavController navController;
        private LinearLayout unregistered_user_click_here;
        private LinearLayout register_user;
        private LinearLayout closeDialog;
        Dialog customDialog;
        /// <summary>
        /// Shared by two methods. NavigateToPasswordRecovery replaces it with a fresh bundle
        /// holding IS_EMAIL. NavigateToRegister adds ORIGIN to whichever bundle is current, so
        /// after a recovery navigation the register arguments also carry IS_EMAIL.
        /// </summary>
        Bundle bundle = new Bundle();

        public PasswordRecoveryEnterUsernameFragment()
        {
        }

        public override int ProvideLayoutId() => Resource.Layout.fragment_password_recovery_enter_username;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Creating the presenter here means it exists before any view callback runs;
            // OnViewCreated later replaces it with another instance bound to the same fragment.
            passwordRecoveryEnterUsernamePresenter = new PasswordRecoveryEnterUsernamePresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            navController = AndroidX.Navigation.Navigation.FindNavController(view);
            passwordRecoveryEnterUsernamePresenter = new PasswordRecoveryEnterUsernamePresenter(this);

            // A new dialog is built on every view creation. SetCancelable(false) means back
            // presses and outside touches do not close it, so each of its three links has to call
            // Dismiss itself.
            customDialog = new Dialog(Activity, Resource.Style.CustomDialog);
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.user_not_resgistered);

            closeDialog = customDialog.FindViewById<LinearLayout>(Resource.Id.unregistered_user_image_click_close);
            unregistered_user_click_here = customDialog.FindViewById<LinearLayout>(Resource.Id.unregistered_user_click_here);
            register_user = customDialog.FindViewById<LinearLayout>(Resource.Id.unregistered_user_click_enter);

            // recoverusernameButton is assigned in FindViews, so FindViews must run before this
            // method or this subscription fails on a null reference.
            recoverusernameButton.Click += delegate
            {
                AdobeHelper.TrackEvent(true, "username_recovery");
                passwordRecoveryEnterUsernamePresenter.OnRecoverUsernameButtonClicked();
            };

            closeDialog.Click += (c, e) =>
            {
                customDialog.Dismiss();
            };

            // Navigation happens before the dismiss, and the register action reads the ORIGIN
            // value from the shared bundle at the moment it is called.
            register_user.Click += (c, e) =>
            {
                NavigateToRegister();
                customDialog.Dismiss();
            };

            unregistered_user_click_here.Click += (c, e) =>
            {
                NavigateToUserRecovery();
                customDialog.Dismiss();
            };

            // Reported on every view creation, so returning to this screen tracks the start step
            // again.
            AdobeTrackerResetPasswordStep1();
        }

        public override void FindViews(View view)
        {
            Common_Android.CrossSectionalComponents.CrossComponents.TypographyEvvanix.Intance.SetActivity(Activity);

            btnEnterUsernameNext = view.FindViewById<Button>(Resource.Id.btnRecoverPasswordEnterUsernameNext);
            txtUsername = view.FindViewById<EditText>(Resource.Id.txtEnterUsernameUser);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);
            tilUsername = view.FindViewById<TextInputLayout>(Resource.Id.tilEnterUsername);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.toolbar_title);
            // Recuperar usuario
            recoverusernameButton = view.FindViewById<TextView>(Resource.Id.recoverusername);

            // Passes the live widgets rather than their values; the presenter reads the text
            // itself and toggles the button around its own call.
            btnEnterUsernameNext.Click += (c, e) =>
            {
                passwordRecoveryEnterUsernamePresenter.ClickEnterUsernameNext(Activity, txtUsername, btnEnterUsernameNext);
            };

            // Revalidates on every edit, so the error hint and the Next button's look and enabled
            // state always follow the current input.
            txtUsername.TextChanged += (c, e) =>
            {
                passwordRecoveryEnterUsernamePresenter.TextChangeEditText(Activity, txtUsername, btnEnterUsernameNext, tilUsername);
            };

            llBtnBack.Visibility = ViewStates.Visible;
            llBtnBack.Click += (c, e) =>
            {
                // Goes back to the previous destination instead of navigating forward.
                Navigation.FindNavController(llBtnBack).PopBackStack();
            };

            txtUsername.SetOnEditorActionListener(this);
            lblNameActivity.Text = Resources.GetString(Resource.String.recover_password_title);
        }

        /// <summary>
        /// Only the Done action is handled: it hides the keyboard, clears focus from the username
        /// field and returns true so the default Done behaviour is skipped. Any other action
        /// returns false and falls through to the system handling.
        /// </summary>
        public bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e)
        {
            bool handled = false;

            if (actionId == ImeAction.Done)
            {
                Common_Android.CrossSectionalComponents.CrossComponents.TransverseUtilitiesAndroid.Intance.HideKeyboard(Activity, txtUsername);
                txtUsername.ClearFocus();
                handled = true;
            }
            return handled;

        }
        public void NavigateToPasswordRecovery(bool isEmail)
        {
            // The new bundle drops any earlier values. PasswordRecoveryFragment reads IS_EMAIL
            // back in FindViews to pick its email or phone header.
            bundle = new Bundle();
            bundle.PutBoolean("IS_EMAIL", isEmail);
            navController.Navigate(Resource.Id.acti_general_registration_recover_password_to_recover_password_fragment, bundle);
        }

        public void GoToUrl(string url)
        {
            // Uses the Xamarin.Essentials current activity rather than this fragment's Activity
            // property.
            BrowserUtils.OpenBrowser(Platform.CurrentActivity, url);
        }

        public void NavigateToRegister()
        {
            bundle.PutString("ORIGIN", "REGISTER");
            navController.Navigate(Resource.Id.action_fragment_password_recovery_to_login_fragment, bundle);
        }

        public void NavigateToUserRecovery()
        {
            navController.Navigate(Resource.Id.action_fragment_recovery_username_to_login_fragment, null, ToLoadPage());
        }

        public void NavigateToUnRegisteredUser()
        {
            // The window gravity is set after Show, so the dialog is placed at the top of the
            // screen once it is on display.
            customDialog.Show();
            customDialog.Window.SetGravity(GravityFlags.Top);
        }

        // Track Nivel 1 - Solicitar nova senha
        private void AdobeTrackerResetPasswordStep1()
        {
            // Fixed page properties for the start step. Unused fields are sent as empty strings,
            // and the screen name passed below matches copyPageName.
            Dictionary<String, String> data = new Dictionary<String, String>()
                {
                    {"digitalProperty", "app"},
                    {"server","app pre-login"},
                    {"language", "pt"},
                    {"level1", "password recovery section"},
                    {"level2", ""},
                    {"level3", ""},
                    {"copyPageName", "app:tornero:password recovery section:start"},
                    {"userStatus", "not logged"},
                    {"processType", "transactional"},
                    {"processName", "password recovery"},
                    {"userType", ""},
                    {"processSubType", ""},
                    {"processVersion", ""},
                    {"processStepName", "start"},
                    {"processStepNumber", "1"},
                    {"processEngagement", ""},
                    {"registrationType", ""}
                };
            AdobeHelper.TrackScreen("app:tornero:password recovery section:start", data);
        }

        /// <summary>
        /// Builds the failure-step page data and adds errorCode and errorMessage from the response.
        /// errorCode is the status code's text, or "400" when that text is empty. errorMessage
        /// takes the first non-empty of Message, then the ResponseBody text, then the fixed
        /// fallback text. Example: an empty Message with a non-null body sends the body text.
        /// </summary>
        public void AdobeTrackerResetPasswordStepKO(global::Data.services.Result.ServiceResponse response)
        {
            Dictionary<String, String> data = new Dictionary<String, String>()
                {
                    {"digitalProperty", "app"},
                    {"server","app-prelogin area"},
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
                    {"registrationType", ""}
                };
            if (!String.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                data.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {
                data.Add("errorCode", 400.ToString());
            }
            if (!String.IsNullOrEmpty(response.Message))
            {
                data.Add("errorMessage", response.Message);
            }
            else if (response.ResponseBody != null && !String.IsNullOrEmpty(response.ResponseBody.ToString()))
            {
                data.Add("errorMessage", response.ResponseBody.ToString());
            }
            else
            {
                data.Add("errorMessage", "Sin Información");
            }
            AdobeHelper.TrackScreen("app:tornero:password recovery section:stepKO", data);

        }
    }
}
