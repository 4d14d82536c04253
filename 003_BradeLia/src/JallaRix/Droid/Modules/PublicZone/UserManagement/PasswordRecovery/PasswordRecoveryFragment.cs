/*
 * Runs the second password-recovery step, where the user enters the one-time code and then the new
 * password twice while a countdown runs. FindViews reads IS_EMAIL from the arguments to choose the
 * header, starts the countdown and binds the widgets. It routes every text and focus change to the
 * presenter, which revalidates the fields and updates the Finish button, field messages and five
 * character text/image pairs. A resend awaits the OTP request and then restarts the countdown. The
 * Finish tap hands all fields and the timer manager to the presenter, and OnDestroy ends the
 * countdown. The presenter is created in OnCreate, and FindViews relies on it existing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Animation;
using Android.App.Job;
using Android.Icu.Util;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using AndroidX.Navigation.Fragment;
using Com.Adobe.Marketing.Mobile;
using Common.functions;
using Data.services.Result;
using JallaRix.Droid.App.PasswordRecovery;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PublicZone.UserManagement.PasswordRecovery.IView;
using JallaRix.Droid.Modules.Utils;
using Google.Android.Material.TextField;
using Plugin.Connectivity;
using Xamarin.Essentials;
using static Android.Views.ViewTreeObserver;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.PasswordRecovery
{
    public class PasswordRecoveryFragment : BaseFragment, TextView.IOnEditorActionListener, IPasswordRecoveryView
    {
        Button btnRecoverPasswordResend;
        Button btnRecoverPasswordFinish;

        EditText txtRecoverPasswordCode;
        EditText txtRecoverPasswordNewPassword;
        EditText txtRecoverPasswordConfirmNewPassword;

        LinearLayout llBtnBack;

        TextInputLayout tilRecoverCode;
        TextInputLayout tilRecoverNewPassword;
        TextInputLayout tilRecoverConfirmNewPassword;
        TextView lblNameActivity;
        TextView lblRecoverPasswordEmail;
        TextView txtRecoverPasswordCharacters;
        TextView txtRecoverPasswordCharacters2;
        TextView txtRecoverPasswordCharacters3;
        TextView txtRecoverPasswordCharacters4;
        TextView txtRecoverPasswordCharacters5;
        TextView linkttext;
        /// <summary>
        /// Static, so it holds the timer view of whichever instance ran FindViews most recently.
        /// The same view is given to timerManager and passed to the presenter on each text change.
        /// </summary>
        public static TextView timerOtp;


        ImageView imgRecoverPasswordCharacters;
        ImageView imgRecoverPasswordCharacters2;
        ImageView imgRecoverPasswordCharacters3;
        ImageView imgRecoverPasswordCharacters4;
        ImageView imgRecoverPasswordCharacters5;

        bool isEmail;
        string header;
        private PasswordRecoveryPresenter passwordRecoveryPresenter;

        NavController navController;

        private TimerOtpUtil timerManager;

        /// <summary>
        /// Elapsed-realtime timestamp of the last accepted resend tap. It starts at 0, so the first
        /// tap passes the one-second check.
        /// </summary>
        private long mLastClickTime = 0;
        public PasswordRecoveryFragment()
        {
        }

        public override int ProvideLayoutId() => Resource.Layout.fragment_recover_password;

        public void NavigateToSslAlert()
        {
            this.NavigateToSslException(-1);
        }

        public override void FindViews(View view)
        {
            // Bundle.GetBoolean returns false when the key is absent, so missing arguments select
            // the phone header.
            isEmail  = Arguments.GetBoolean("IS_EMAIL");
            timerOtp = view.FindViewById<TextView>(Resource.Id.timer_otp);
            // Set before the countdown starts, so the label shows the full starting value at once.
            timerOtp.Text = "05:00";

            timerManager = new TimerOtpUtil();
            timerManager.tvTimer = timerOtp;
            timerManager.Countdown();

            header = isEmail ? Resources.GetString(Resource.String.header_email_recovery) : Resources.GetString(Resource.String.header_phone_recovery);

            btnRecoverPasswordResend = view.FindViewById<Button>(Resource.Id.btnRecoverPasswordResend);
            btnRecoverPasswordFinish = view.FindViewById<Button>(Resource.Id.btnRecoverPasswordFinish);

            txtRecoverPasswordCode = view.FindViewById<EditText>(Resource.Id.txtRecoverPasswordCode);
            txtRecoverPasswordNewPassword = view.FindViewById<EditText>(Resource.Id.txtRecoverPasswordNewPassword);
            txtRecoverPasswordConfirmNewPassword = view.FindViewById<EditText>(Resource.Id.txtRecoverPasswordConfirmNewPassword);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);

            tilRecoverCode = view.FindViewById<TextInputLayout>(Resource.Id.tilRecoverCode);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.toolbar_title);
            lblRecoverPasswordEmail = view.FindViewById<TextView>(Resource.Id.tvLblRecoverPasswordRecoverPassword);
            lblRecoverPasswordEmail.Text =  header ;
            tilRecoverNewPassword = view.FindViewById<TextInputLayout>(Resource.Id.tilRecoverNewPassword);
            tilRecoverConfirmNewPassword = view.FindViewById<TextInputLayout>(Resource.Id.tilRecoverConfirmNewPassword);
            txtRecoverPasswordCharacters = view.FindViewById<TextView>(Resource.Id.txtRecoverPasswordCharacters);
            txtRecoverPasswordCharacters2 = view.FindViewById<TextView>(Resource.Id.txtRecoverPasswordCharacters2);
            txtRecoverPasswordCharacters3 = view.FindViewById<TextView>(Resource.Id.txtRecoverPasswordCharacters3);
            txtRecoverPasswordCharacters4 = view.FindViewById<TextView>(Resource.Id.txtRecoverPasswordCharacters4);
            txtRecoverPasswordCharacters5 = view.FindViewById<TextView>(Resource.Id.txtRecoverPasswordCharacters5);
            imgRecoverPasswordCharacters = view.FindViewById<ImageView>(Resource.Id.imgRecoverPasswordCharacters);
            imgRecoverPasswordCharacters2 = view.FindViewById<ImageView>(Resource.Id.imgRecoverPasswordCharacters2);
            imgRecoverPasswordCharacters3 = view.FindViewById<ImageView>(Resource.Id.imgRecoverPasswordCharacters3);
            imgRecoverPasswordCharacters4 = view.FindViewById<ImageView>(Resource.Id.imgRecoverPasswordCharacters4);
            imgRecoverPasswordCharacters5 = view.FindViewById<ImageView>(Resource.Id.imgRecoverPasswordCharacters5);

            linkttext = view.FindViewById<TextView>(Resource.Id.linktext);
            // The underline spans the whole string, from 0 to its length of 4, with no span flags.
            SpannableString str = new SpannableString("aqui"); 
            Android.Text.Style.UnderlineSpan underlineSpan = new Android.Text.Style.UnderlineSpan();
            str.SetSpan(underlineSpan, 0, str.Length(), 0);
            linkttext.TextFormatted =  str;
            linkttext.Click += async (c, e) => {
                NavigateToRegister();
            };

            btnRecoverPasswordResend.Click += async (c, e) =>
            {
                // The code field is cleared on every tap, even one that the debounce below then
                // ignores.
                txtRecoverPasswordCode.Text = "";
                // Taps within 1000 ms of the last accepted one are ignored. Example: if the last
                // accepted tap was at 50,000 ms, a tap at 50,600 gives 600 < 1000 and returns,
                // while one at 51,200 passes and stores the new time.
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }
                mLastClickTime = SystemClock.ElapsedRealtime();
                reSendOtp();
            };

            btnRecoverPasswordFinish.Click += (c, e) =>
            {
                // All fields and the timer manager are handed to the presenter, which does the
                // final validation and submission.
                passwordRecoveryPresenter.ClickBtnRecoverPasswordFinish(Activity, btnRecoverPasswordFinish, txtRecoverPasswordCode, txtRecoverPasswordNewPassword, txtRecoverPasswordConfirmNewPassword, tilRecoverCode, timerManager);
            };

            // Masks both password fields as they are typed.
            txtRecoverPasswordNewPassword.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
            txtRecoverPasswordConfirmNewPassword.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;

            llBtnBack.Visibility = ViewStates.Visible;
            llBtnBack.Click += (c, e) =>
            {
                Navigation.FindNavController(llBtnBack).PopBackStack();
            };

            txtRecoverPasswordCode.TextChanged += (c, e) =>
            {
                TextChanged();
            };

            txtRecoverPasswordCode.FocusChange += (c, e) =>
            {
                FocusChanged();
            };

            // New-password edits also rerun the focus validation, so the character text/image
            // pairs update while the user types and not only when focus moves.
            txtRecoverPasswordNewPassword.TextChanged += (c, e) =>
            {
                TextChanged();
                FocusChanged();
            };

            txtRecoverPasswordNewPassword.FocusChange += (c, e) =>
            {
                FocusChanged();
            };

            txtRecoverPasswordConfirmNewPassword.TextChanged += (c, e) =>
            {
                TextChanged();
            };

            txtRecoverPasswordConfirmNewPassword.FocusChange += (c, e) =>
            {
                FocusChanged();
            };

            txtRecoverPasswordConfirmNewPassword.SetOnEditorActionListener(this);
            lblNameActivity.Text = Resources.GetString(Resource.String.recover_password_title);
            // Relies on the presenter created in OnCreate being in place before the views are
            // bound.
            passwordRecoveryPresenter.SetTextActivity(lblRecoverPasswordEmail);
            btnRecoverPasswordResend.SetTextColor(Activity.Resources.GetColor(Resource.Color.color_slate));
        }

        /// <summary>
        /// Because this is async void, callers cannot await it, and exceptions from the OTP request
        /// are not returned to them. The countdown restarts only after the request completes: the
        /// current one ends, a new one starts, and onTime is then set to true.
        /// </summary>
        private async void reSendOtp()
        {
            await ValidationAndroid.sendMobileOTP(Activity, "RESET_PASSWORD", true);
            timerManager.endCountDown();
            timerManager.Countdown();
            timerManager.onTime = true;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            passwordRecoveryPresenter = new PasswordRecoveryPresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            navController = AndroidX.Navigation.Navigation.FindNavController(view);
            //Track Nivel 1 - Ingresar nueva contraseña
            AdobeTrackerResetPasswordStep2();
        }

        public override void OnDestroy()
        {
            // Stops the countdown with the fragment so it does not keep updating a view that is
            // gone; timerManager is null if FindViews never ran.
            timerManager?.endCountDown();
            base.OnDestroy();
        }

        private void TextChanged()
        {
            // Called from the text changes of all three fields, so the presenter recalculates the
            // Finish state from every field at once, with the timer view also passed in.
            passwordRecoveryPresenter.TextChangeEditText(Activity, txtRecoverPasswordCode, txtRecoverPasswordNewPassword, txtRecoverPasswordConfirmNewPassword, btnRecoverPasswordFinish, tilRecoverConfirmNewPassword, timerOtp);
        }

        private void FocusChanged()
        {
            // Revalidates all three fields and the five character text/image pairs together,
            // whichever field actually changed focus.
            passwordRecoveryPresenter.EditTextMessageValidation(Activity, txtRecoverPasswordCode, tilRecoverCode, txtRecoverPasswordNewPassword, tilRecoverNewPassword, txtRecoverPasswordConfirmNewPassword, tilRecoverConfirmNewPassword, txtRecoverPasswordCharacters, txtRecoverPasswordCharacters2, txtRecoverPasswordCharacters3, txtRecoverPasswordCharacters4, txtRecoverPasswordCharacters5, imgRecoverPasswordCharacters, imgRecoverPasswordCharacters2, imgRecoverPasswordCharacters3, imgRecoverPasswordCharacters4, imgRecoverPasswordCharacters5);
        }

        /// <summary>
        /// Attached only to the confirm-password field. Done hides the keyboard and clears focus
        /// from that field; other actions return false for default handling.
        /// </summary>
        public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            bool handled = false;

            if (actionId == Android.Views.InputMethods.ImeAction.Done)
            {
                Common_Android.CrossSectionalComponents.CrossComponents.TransverseUtilitiesAndroid.Intance.HideKeyboard(Activity, txtRecoverPasswordConfirmNewPassword);
                txtRecoverPasswordConfirmNewPassword.ClearFocus();
                handled = true;
            }
            return handled;
        }

        public void NavigateToLogin()
        {
            // Closes the session before moving to the home destination with no arguments.
            ValidationUtility.CloseSesion();
            navController.Navigate(Resource.Id.action_recoverPasswordFragment_to_homeFragment, null);
        }

        public void NavigateToRegister()
        {
            global::Common.functions.ValidationUtility.UpdateEvvanixId("");
            Bundle bundle = new Bundle();
            bundle.PutString("ORIGIN", "REGISTER");
            // The register destination receives ORIGIN set to REGISTER, matching the value the
            // username step sends.
            navController.Navigate(Resource.Id.action_recoverPasswordFragment_to_loginFragment2, bundle);
        }

        /// <summary>
        /// Public path to the same resend logic, but without the button's one-second debounce and
        /// without clearing the code field.
        /// </summary>
        public void resendOtp()
        {
            reSendOtp();
        }

        #region Adobe Analytics
        //Track Nivel 1 - Ingresar nueva contraseña
        private void AdobeTrackerResetPasswordStep2()
        {
            // Step-two page data. It is tracked under the ":step2" screen name, while copyPageName
            // stays "app:tornero:password recovery".
            Dictionary<String, String> data = new Dictionary<String, String>()
                {
                    {"digitalProperty", "app"},
                    {"server","app pre-login"},
                    {"language", "pt"},
                    {"level1", "password recovery section"},
                    {"level2", ""},
                    {"level3", ""},
                    {"copyPageName", "app:tornero:password recovery"},
                    {"userStatus", "not logged"},
                    {"processType", "transactional"},
                    {"processName", "password recovery"},
                    {"userType", ""},
                    {"processSubType", ""},
                    {"processVersion", ""},
                    {"processStepName", "step2"},
                    {"processStepNumber", "2"},
                    {"processEngagement", ""},
                    {"registrationType", ""}
                };
            AdobeHelper.TrackScreen("app:tornero:password recovery section:step2", data);
        }
        #endregion
    }
}
