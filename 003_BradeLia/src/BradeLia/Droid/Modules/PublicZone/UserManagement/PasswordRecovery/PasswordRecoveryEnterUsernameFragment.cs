/*
 * Runs the first password-recovery step: the user types an email or phone, and a presenter checks
 * it on each keystroke and decides where the Next button leads. FindViews assigns the input,
 * button and link views and attaches handlers that call the presenter. OnViewCreated then creates
 * the nav controller, the presenter and a pinned-top dialog with register and username-recovery
 * links. The presenter calls back into the Navigate* methods, NavigateToUnRegisteredUser and
 * NavigateToSslAlert, and the Adobe helpers report the start and error screens.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.OS;
using Android.Runtime;
using AndroidX.Navigation;
using Android.Widget;
using Android.App;

using Google.Android.Material.TextField;
using Android.Views.InputMethods;
using Xamarin.Essentials;
using Android.Text;
using Common_Android.CrossSectionalComponents.CrossComponents;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecoveryEnterUsername.IView;
using BradeLia.Droid.Modules.AdobeAnalytics;
using Data.services.Result;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecovery
{
    public class PasswordRecoveryEnterUsernameFragment : BaseFragment, IPasswordRecoveryEnterUsernameView, TextView.IOnEditorActionListener
    {
        private Button? btnEnterUsernameNext;
        private EditText? txtUsername;
        private LinearLayout? llBtnBack;
        private TextView? lblNameActivity;
        private TextView? recoverusernameButton;
        private TextInputLayout? tilUsername;
        private PasswordRecoveryEnterUsernamePresenter? passwordRecoveryEnterUsernamePresenter;
        private NavController? navController;
        private LinearLayout? unregistered_user_click_here;
        private LinearLayout? register_user;
        private LinearLayout? closeDialog;
        private Dialog? customDialog;
        /// <summary>
        /// One bundle is kept for the fragment's lifetime and reused by every NavigateToRegister
        /// call; its ORIGIN entry is overwritten each time rather than a new bundle being built.
        /// </summary>
        private Bundle bundle = new Bundle();
        public PasswordRecoveryEnterUsernameFragment()
        {

        }
        public override int ProvideLayoutId()
        {
            return Resource.Layout.password_recovery_enter_username;
        }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnViewCreated(View? view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Every Navigate* method below dereferences this controller, so none of them may run
            // before OnViewCreated has set it.
            this.navController = Navigation.FindNavController(view!);
            // The Next and TextChanged handlers attached in FindViews dereference this presenter
            // with '!', so it must exist before the user first types or taps.
            this.passwordRecoveryEnterUsernamePresenter = new PasswordRecoveryEnterUsernamePresenter(this);
            
            // The dialog is built once per view and is not cancelable, so back presses and outside
            // touches leave it open; only the three links wired below dismiss it.
            customDialog = new Dialog(this.Activity!, Resource.Style.CustomAlertDialog);
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.layout_bs_restore_password);
            this.closeDialog = customDialog.FindViewById<LinearLayout>(Resource.Id.closeDialog);
            this.unregistered_user_click_here = customDialog.FindViewById<LinearLayout>(Resource.Id.unregistered_user_click_here);
            this.register_user = customDialog.FindViewById<LinearLayout>(Resource.Id.register_user);

            // recoverusernameButton is assigned only in FindViews, so FindViews must already have
            // run for this line not to fail.
            this.recoverusernameButton!.Click += (c, e) =>
            {
                AdobeHelper.TrackEvent(true, "username_recovery");

                this.passwordRecoveryEnterUsernamePresenter.OnRecoverUsernameButtonClicked();

            };
            this.closeDialog!.Click += (s, e) =>
            {
                this.customDialog.Dismiss();
            };
            this.register_user!.Click += (s, e) =>
            {
                // Navigation is requested before the dialog is dismissed; the register link sends
                // ORIGIN=REGISTER through the shared bundle.
                this.NavigateToRegister();
                this.customDialog.Dismiss();
            };

            this.unregistered_user_click_here!.Click += (s, e) =>
            {
                this.NavigateToUserRecovery();
                this.customDialog.Dismiss();
            };

            // Reported on every view creation, so returning to this screen sends the step-1 event
            // again.
            this.AdobeTrackerResetPasswordStep1();
        }

        public override void FindViews(View? view)
        {
            TypographyEvvanix.Intance.SetActivity(this.Activity);
            this.btnEnterUsernameNext = view!.FindViewById<Button>(Resource.Id.CbillDataButton);
            this.txtUsername = view.FindViewById<EditText>(Resource.Id.txtIRFNCPF);
            this.llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBack);
            this.tilUsername = view.FindViewById<TextInputLayout>(Resource.Id.tilUsername);
            this.lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
            this.recoverusernameButton = view.FindViewById<TextView>(Resource.Id.recover_username_btn);

            // The presenter gets the field and the button so it can disable the button while it
            // reads the text, adds the phone prefix and hands off to the recovery navigation.
            this.btnEnterUsernameNext!.Click += (c, e) =>
            {
                this.passwordRecoveryEnterUsernamePresenter!.ClickEnterUsernameNext(this.Activity!, txtUsername!, btnEnterUsernameNext);
            };
            // Every text change re-runs validation, which updates the error text and enables or
            // disables the Next button.
            this.txtUsername!.TextChanged += (c, e) =>
            {
                this.passwordRecoveryEnterUsernamePresenter!.TextChangeEditText(Activity!, txtUsername, btnEnterUsernameNext, tilUsername!);
            };
            this.llBtnBack!.Visibility = ViewStates.Visible;
            this.llBtnBack.Click += (c, e) =>
            {
                // The back arrow pops a single destination off the stack.
                Navigation.FindNavController(llBtnBack!).PopBackStack();
            };

            // The fragment itself handles keyboard actions; see OnEditorAction.
            this.txtUsername.SetOnEditorActionListener((this));
            this.lblNameActivity!.Text = this.Resources!.GetString(Resource.String.app_login_ingresa_btn);

        }

        /// <summary>
        /// Only the Done action is consumed: it hides the keyboard, clears focus and returns true.
        /// Any other action returns false and gets the default handling.
        /// </summary>
        public bool OnEditorAction(TextView? v, [GeneratedEnum] ImeAction actionId, KeyEvent? e)
        {
            switch (actionId)
            {
                case ImeAction.Done:
                    TransverseUtilitiesAndroid.Intance.HideKeyboard(this.Activity, txtUsername);
                    txtUsername!.ClearFocus();
                    return true;
            }
            return false;
        }

        public void NavigateToPasswordRecovery(bool isEmail)
        {
            // A new bundle is used here, carrying only the IS_EMAIL flag chosen by the caller to
            // the OTP destination.
            var args = new Bundle();
            args.PutBoolean("IS_EMAIL", isEmail);
            this.navController!.Navigate(Resource.Id.action_pswRecoveryEnterUserFragment_to_otpReceiptFragment, args);

        }
        public void GoToUrl(string url)
        {
            BrowserUtils.OpenBrowser(Platform.CurrentActivity!, url);
        }
        public void NavigateToRegister()
        {
            bundle.PutString("ORIGIN", "REGISTER");
            this.navController!.Navigate(Resource.Id.action_pswRecoveryEnterUserFragment_to_validateUserRecovery, bundle);
        }
        public void NavigateToUserRecovery()
        {
            navController!.Navigate(Resource.Id.action_pswRecoveryEnterUserFragment_to_usernameRecoveryFragment, null, this.ToLoadPage(0));
        }

        public void NavigateToUnRegisteredUser()
        {
            // The dialog is shown first and then its window is pinned to the top of the screen.
            customDialog!.Show();

            customDialog!.Window!.SetGravity(GravityFlags.Top);
        }

        #region AdobeTracker
        /// <summary>
        /// Esta funcion es llamada al inicio del paso 1/3 de resetear contraseña.
        /// Activa el webanalytics de ADOBE enviandole toda la informacion necesaria.
        /// </summary>
        private void AdobeTrackerResetPasswordStep1()
        {
            Dictionary<string, string> properties = new Dictionary<string, string>
                {
                    {"digitalProperty", "app"},
                    {"server", "app pre-login"},
                    {"language", "pt"},
                    {"level1", "password recovery section"},
                    {"level2", "" },
                    {"level3", ""},
                    {"copyPageName", "app:rio:password recovery section:start"},
                    {"userStatus", "not logged" },
                    {"processType", "transactional"},
                    {"processName", "password recovery"},
                    {"userType", ""},
                    {"processSubType", ""},
                    {"processVersion", ""},
                    {"processStepName", "start"},
                    {"processStepNumber", "1"},
                    {"processEngagement", ""},
                    {"registrationType", ""},
                };

            AdobeHelper.TrackScreen("app:rio:password recovery section:start", properties);

        }
        /// <summary>
        /// Esta funcion es llamada en caso de error en paso 1/3 de resetear contraseña.
        /// Activa el webanalytics de ADOBE enviandole toda la informacion necesaria.
        /// </summary>
        /// <param name="response"> respuesta del servicio </param>
        public void AdobeTrackerResetPasswordStepKO(ServiceResponse response)
        {

            Dictionary<string, string> properties = new Dictionary<string, string>
                {
                    {"digitalProperty", "app"},
                    {"server", "app-prelogin area"},
                    {"language", "pt"},
                    {"level1", "password recovery section"},
                    {"level2", ""},
                    {"level3", ""},
                    {"copyPageName", "app:rio:password recovery section:stepKO"},
                    {"userStatus", "not logged" },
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

            // errorCode is the status code's text when that text is non-empty, otherwise the fixed
            // value 400.
            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                properties.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {
                properties.Add("errorCode", (400).ToString());
            }

            // errorMessage takes the first non-empty of these: the response message, the response
            // body's text, or a fixed placeholder.
            var message = response.Message;

            if (!string.IsNullOrEmpty(message))
            {
                properties.Add("errorMessage", response.Message);
            }
            else if (response.ResponseBody != null && !string.IsNullOrEmpty(response.ResponseBody.ToString()))
            {
                properties.Add("errorMessage", response.ResponseBody.ToString());
            }
            else
            {
                properties.Add("errorMessage", "Sin Información");
            }

            AdobeHelper.TrackScreen("app:rio:password recovery section:stepOK", properties);

        }
        #endregion

        public void NavigateToSslAlert()
        {
            // Called from the presenter's ShowSslExceptionAlert.
            NavigateToSslException(-1);
        }

    }
}
