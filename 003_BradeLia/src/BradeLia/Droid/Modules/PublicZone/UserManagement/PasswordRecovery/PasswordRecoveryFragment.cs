/*
 * Drives the second password-recovery screen, where the user enters the one-time code they
 * received and a new password twice. FindViews binds the widgets, sets the static timerOtp label
 * to 05:00 and starts a TimerOtpUtil countdown. It then wires every field and button to
 * PasswordRecoveryPresenter, which does the validation and the final submit; the fragment mostly
 * forwards widgets and handles navigation. OnCreate must have built the presenter before FindViews
 * runs, and OnViewCreated must have set navController before either Navigate method is called.
 * Resends restart the same timer, and OnDestroy stops it.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Google.Android.Material.TextField;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Navigation;
using Common_Android.CrossSectionalComponents.CrossComponents;
using BradeLia.Droid.App.PasswordRecovery;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AndroidX.Navigation.Fragment;
using Common.functions;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecovery
{
    /// <summary>
    /// Serves as the presenter's view and as the editor-action listener for the confirm-password
    /// field, so the keyboard's Done key arrives in OnEditorAction.
    /// </summary>
    public class PasswordRecoveryFragment : BaseFragment, IView.IPasswordRecoveryView, TextView.IOnEditorActionListener
    {
        public PasswordRecoveryFragment()
        {
        }

        private Button btnRecoverPasswordResend;
        private Button btnRecoverPasswordFinish;
        private EditText txtRecoverPasswordCode;
        private EditText txtRecoverPasswordNewPassword;
        private EditText txtRecoverPasswordConfirmNewPassword;
        private LinearLayout llBtnBack;
        private TextInputLayout tilRecoverCode;
        private TextInputLayout tilRecoverNewPassword;
        private TextInputLayout tilRecoverConfirmNewPassword;

        private TextView lblNameActivity;
        private TextView lblRecoverPasswordEmail;
        private TextView txtRecoverPasswordCharacters;
        private TextView txtRecoverPasswordCharacters2;
        private TextView txtRecoverPasswordCharacters3;
        private TextView txtRecoverPasswordCharacters4;
        private TextView txtRecoverPasswordCharacters5;
        private TextView linkttext;

        private ImageView imgRecoverPasswordCharacters;
        private ImageView imgRecoverPasswordCharacters2;
        private ImageView imgRecoverPasswordCharacters3;
        private ImageView imgRecoverPasswordCharacters4;
        private ImageView imgRecoverPasswordCharacters5;

        /// <summary>
        /// Read from the IS_EMAIL argument and used only to pick which step-2 header text is shown.
        /// </summary>
        private bool isEmail;
        private string header;

        private PasswordRecoveryPresenter passwordRecoveryPresenter;
        NavController navController;

        /// <summary>
        /// One countdown per fragment: it is restarted on each resend, handed to the presenter on
        /// submit and stopped in OnDestroy.
        /// </summary>
        private TimerOtpUtil timerManager;
        /// <summary>
        /// Static, so it is shared by every instance of this fragment; the most recent FindViews
        /// call decides which TextView it points at.
        /// </summary>
        public static TextView timerOtp;

        /// <summary>
        /// Elapsed-realtime timestamp of the last accepted resend tap, used for the one-second
        /// debounce. It starts at 0, so the first tap passes once the device has been up for more
        /// than a second.
        /// </summary>
        private long mLastClickTime;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.PasswordRecoveryFragmentLayout;
        }

        public override void FindViews(View view)
        {
            // GetBoolean returns false when the key is absent, so a missing IS_EMAIL falls back to
            // the document header. Arguments itself must not be null.
            isEmail = Arguments.GetBoolean("IS_EMAIL");

            timerOtp = view.FindViewById<TextView>(Resource.Id.timerOtp);

            timerOtp.Text = "05:00";

            timerManager = new TimerOtpUtil
            {
                tvTimer = timerOtp
            };

            // The countdown starts as soon as the views are bound, and it starts again each time
            // FindViews runs.
            timerManager.Countdown();

            if (isEmail)
                header = this.Resources.GetString(Resource.String.password_recovery_step_2_email);
            else
                header = this.Resources.GetString(Resource.String.password_recovery_step_2_document);

            btnRecoverPasswordResend = view.FindViewById<Button>(Resource.Id.btnRecoverPasswordResend);
            btnRecoverPasswordFinish = view.FindViewById<Button>(Resource.Id.btnRecoverPasswordFinish);
            txtRecoverPasswordCode = view.FindViewById<EditText>(Resource.Id.txtRecoverPasswordCode);
            txtRecoverPasswordNewPassword = view.FindViewById<EditText>(Resource.Id.txtRecoverPasswordNewPassword);
            txtRecoverPasswordConfirmNewPassword = view.FindViewById<EditText>(Resource.Id.txtRecoverPasswordConfirmNewPassword);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);
            tilRecoverCode = view.FindViewById<TextInputLayout>(Resource.Id.tilRecoverCode);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
            lblRecoverPasswordEmail = view.FindViewById<TextView>(Resource.Id.lblRecoverPasswordEmail);
            // The header is written here, but SetTextActivity receives the same label at the end
            // of FindViews, so anything it writes replaces this text.
            lblRecoverPasswordEmail.Text = header;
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
            linkttext = view.FindViewById<TextView>(Resource.Id.linkttext);

            // The underline span covers the whole word, from 0 to Length, so the text reads as a
            // link.
            SpannableString content = new SpannableString("aqui");
            content.SetSpan(new UnderlineSpan(), 0, content.Length(), 0);

            linkttext.TextFormatted = content;


            linkttext.Click += async (c, e) =>
            {
                this.NavigateToRegister();
            };

            btnRecoverPasswordResend.Click += async (c, e) =>
            {
                // The code field is cleared before the debounce check, so even an ignored tap
                // empties it. For example, taps at t and t+600 ms send one OTP but clear the field
                // twice; a tap at t+1200 ms sends again.
                txtRecoverPasswordCode.Text = "";

                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }
                // Stored only when the tap is accepted, so the one-second window is measured from
                // the last real resend, not from the last tap.
                mLastClickTime = SystemClock.ElapsedRealtime();

                reSendOtp();

            };

            btnRecoverPasswordFinish.Click += (c, e) =>
            {
                // The presenter receives every input, the code's error layout and the timer, and
                // decides whether to submit.
                passwordRecoveryPresenter.ClickBtnRecoverPasswordFinish(Activity, btnRecoverPasswordFinish, txtRecoverPasswordCode,
                    txtRecoverPasswordNewPassword, txtRecoverPasswordConfirmNewPassword, tilRecoverCode, timerManager);
            };

            // ClassText combined with TextVariationPassword masks what is typed in both password
            // fields.
            txtRecoverPasswordNewPassword.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
            txtRecoverPasswordConfirmNewPassword.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
            llBtnBack.Visibility = ViewStates.Visible;
            // Back pops this destination off the navigation stack instead of opening a fixed
            // screen.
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

            // Only the new-password field also re-runs the rule validation on each keystroke, so
            // the five character-rule indicators update while typing. The other fields refresh
            // them only when focus changes.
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

            lblNameActivity.Text = this.Resources.GetString(Resource.String.password_recovery_title);
            passwordRecoveryPresenter.SetTextActivity(lblRecoverPasswordEmail);
            btnRecoverPasswordResend.SetTextColor(Activity.Resources.GetColor(Resource.Color.color_50));
        }

        private async void reSendOtp()
        {
            await ValidationAndroid.sendMobileOTP(Activity, "RESET_PASSWORD", true);

            timerManager.endCountDown();
            timerManager.Countdown();
            // Set only after the send call has returned and the countdown has restarted.
            timerManager.onTime = true;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Created here because FindViews calls into the presenter directly and its click
            // handlers close over this field.
            passwordRecoveryPresenter = new PasswordRecoveryPresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // navController is only available from this point on, and NavigateToLogin and
            // NavigateToRegister both depend on it.
            navController = Navigation.FindNavController(view);
            // Runs each time the view is created, so returning to this destination reports the
            // screen again.
            this.AdobeTrackerResetPasswordStep2();
        }

        public override void OnDestroy()
        {
            // Stops the countdown so it does not keep writing to the static timerOtp after the
            // fragment is gone; timerManager is null if FindViews never ran, and then there is
            // nothing to stop.
            timerManager?.endCountDown();
            base.OnDestroy();
        }

        private void TextChanged()
        {
            // Called on every text change of all three fields; it passes the inputs, the finish
            // button and the static timer label so the presenter can react to each change.
            passwordRecoveryPresenter.TextChangeEditText(Activity, txtRecoverPasswordCode, txtRecoverPasswordNewPassword,
                txtRecoverPasswordConfirmNewPassword, btnRecoverPasswordFinish, tilRecoverConfirmNewPassword, timerOtp);
        }

        private void FocusChanged()
        {
            // Hands over every field with its TextInputLayout, plus the five rule text/image pairs
            // whose messages and indicators the presenter sets.
            passwordRecoveryPresenter.EditTextMessageValidation(Activity, txtRecoverPasswordCode, tilRecoverCode, txtRecoverPasswordNewPassword, tilRecoverNewPassword, txtRecoverPasswordConfirmNewPassword,
                tilRecoverConfirmNewPassword, txtRecoverPasswordCharacters, txtRecoverPasswordCharacters2, txtRecoverPasswordCharacters3, txtRecoverPasswordCharacters4, txtRecoverPasswordCharacters5,
                imgRecoverPasswordCharacters, imgRecoverPasswordCharacters2, imgRecoverPasswordCharacters3, imgRecoverPasswordCharacters4, imgRecoverPasswordCharacters5);
        }

        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            bool handled = false;
            // Only Done is consumed; for any other action, returning false lets the default editor
            // handling continue.
            if (actionId == ImeAction.Done)
            {
                TransverseUtilitiesAndroid.Intance.HideKeyboard(Activity, txtRecoverPasswordConfirmNewPassword);
                txtRecoverPasswordConfirmNewPassword.ClearFocus();
                handled = true;
            }
            return handled;
        }

        public void NavigateToLogin()
        {
            // The session is closed before navigating, so the login screen opens without one.
            ValidationUtility.CloseSesion();
            navController.Navigate(Resource.Id.loginFragment);
        }

        public void NavigateToRegister()
        {
            // The stored Evvanix id is overwritten before registration opens, and ORIGIN=REGISTER
            // in the bundle tells the registry screen where it was opened from.
            ValidationUtility.UpdateEvvanixId("");

            Bundle bundle = new Bundle();
            bundle.PutString("ORIGIN", "REGISTER");

            navController.Navigate(Resource.Id.userRegistryFragment, bundle);
        }

        /// <summary>
        /// A public route to the same resend as the button, but without clearing the code field and
        /// without the one-second debounce.
        /// </summary>
        public void resendOtp()
        {
            reSendOtp();
        }

        private void AdobeTrackerResetPasswordStep2()
        {
            // Fixed page-view data for step 2 of password recovery. Keys with empty values are
            // still sent, as empty strings.
            Dictionary<string, string> data = new Dictionary<string, string>()
            {
                { "digitalProperty", "app" },
                { "server", "app pre-login" },
                { "language", "pt" },
                { "level1", "password recovery section" },
                { "level2", "" },
                { "level3", "" },
                { "copyPageName", "app:rio:password recovery" },
                { "userStatus", "not logged" },
                { "processType", "transactional" },
                { "processName", "password recovery" },
                { "userType", "" },
                { "processSubType", "" },
                { "processVersion", "" },
                { "processStepName", "step2" },
                { "processStepNumber", "2" },
                { "processEngagement", "" },
                { "registrationType", "" }
            };

            AdobeHelper.TrackScreen("app:rio:password recovery section:step2", data);
        }

        public void NavigateToSslAlert()
        {
            this.NavigateToSslException(-1);
        }
    }
}
