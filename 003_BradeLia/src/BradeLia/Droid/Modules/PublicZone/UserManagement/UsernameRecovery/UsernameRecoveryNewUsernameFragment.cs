/*
 * Drives the screen where a user types a one-time code, a new username and its confirmation, plus
 * a phone area code from a spinner. All checking and submitting is handed to
 * UsernameRecoveryNewUsernamePresenter. FindViews binds the widgets, starts the OTP countdown and
 * routes every input change back to the presenter so it can re-evaluate the form. OnViewCreated
 * builds a success dialog and gets the NavController. The presenter calls back through the view
 * interface to show that dialog, resend the code, stop the timer or navigate. The countdown object
 * is shared: the presenter gets it on submit, a resend restarts it and OnDestroy ends it.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using AndroidX.Navigation;
using BradeLia.Droid.App.UsernameRecovery;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery
{
    public class UsernameRecoveryNewUsernameFragment : BaseFragment, IUsernameRecoveryNewUsernameView
    {
        private Button btnResend;
        private Button btnFinish;
        private EditText txtCode;
        private EditText txtNewUsername;
        private EditText txtConfirmNewUsername;
        private LinearLayout llBtnBack, closeDialog;
        private TextInputLayout tilCode;
        private TextInputLayout tilNewUsername;
        private TextInputLayout tilConfirmNewUsername;
        private TextView lblNameActivity;
        private TextView lblHeader;
        private TextView lblBody;
        private TextView toLogin;
        private TextView toRecoveryPassword;
        private MaterialSpinner phoneidentificationspinner;
        private TextInputLayout tilCheckInPhoneDDD;
        private EditText txtCheckInPhoneDDD;
        /// <summary>
        /// Created in OnCreate with this fragment as its view, so every presenter callback lands on
        /// the public methods below.
        /// </summary>
        private UsernameRecoveryNewUsernamePresenter usernameRecoveryNewUsernamePresenter;
        /// <summary>
        /// Assigned only in OnViewCreated; every Navigate method dereferences it, so none of them
        /// can run before the view exists.
        /// </summary>
        private NavController navController;
        private TextView timerOtp;
        /// <summary>
        /// Shared countdown: started in FindViews, restarted by reSendOtp, stopped by closeTimer
        /// and OnDestroy; its onTime flag is set back to true after a resend.
        /// </summary>
        private TimerOtpUtil timerManager;
        private Dialog dialog;
        /// <summary>
        /// Time in milliseconds since boot, from SystemClock.ElapsedRealtime, of the last resend
        /// tap that was accepted; it starts at 0, so a first tap after the device has been up for a
        /// second passes.
        /// </summary>
        private long mLastClickTime = 0;

        public UsernameRecoveryNewUsernameFragment() { }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_username_recovery_newusername;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            usernameRecoveryNewUsernamePresenter = new UsernameRecoveryNewUsernamePresenter(this);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Built once per view creation and made non-cancelable, so back or an outside touch
            // cannot close it; only the close button or the two navigation links dismiss it.
            dialog = new Dialog(Activity, Resource.Style.CustomDialog);
            dialog.SetCancelable(false);
            dialog.SetContentView(Resource.Layout.layout_dialog_success_change_usename_or_password);
            toRecoveryPassword = dialog.FindViewById<TextView>(Resource.Id.txtRecovery);
            toLogin = dialog.FindViewById<TextView>(Resource.Id.txtFinish);
            closeDialog = dialog.FindViewById<LinearLayout>(Resource.Id.btnCloseDialog);

            closeDialog.Click += (c, e) => { dialog.Dismiss(); };

            toLogin.Click += (c, e) => { NavigateToLogin(); };
            toRecoveryPassword.Click += (c, e) => { NavigateToRecoveryPassword(); };

            this.navController = Navigation.FindNavController(view);
            AdobeTrackerResetUsernameStep3();
        }

        public override void FindViews(View view)
        {
            timerOtp = view.FindViewById<TextView>(Resource.Id.timerOtp);
            // Shows the starting value until the countdown writes its own text into this TextView;
            // the presenter later reads that text to detect expiry.
            timerOtp.Text = "05:00";
            timerManager = new TimerOtpUtil();
            timerManager.tvTimer = timerOtp;
            timerManager.Countdown();

            //Buttons_TextView
            btnResend = view.FindViewById<Button>(Resource.Id.btnResendCode);
            btnFinish = view.FindViewById<Button>(Resource.Id.btnNext);

            //EditText
            txtCode = view.FindViewById<EditText>(Resource.Id.txtCode);
            txtNewUsername = view.FindViewById<EditText>(Resource.Id.txtNewUsername);
            txtConfirmNewUsername = view.FindViewById<EditText>(Resource.Id.txtConfirmNewUsername);

            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);

            tilCode = view.FindViewById<TextInputLayout>(Resource.Id.tilCode);
            tilNewUsername = view.FindViewById<TextInputLayout>(Resource.Id.tilNewUsername);
            tilConfirmNewUsername = view.FindViewById<TextInputLayout>(Resource.Id.tilConfirmNewUsername);

            lblHeader = view.FindViewById<TextView>(Resource.Id.txtHeader);
            lblBody = view.FindViewById<TextView>(Resource.Id.text4);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);

            //phone to change usename
            tilCheckInPhoneDDD = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInPhoneDDD);
            txtCheckInPhoneDDD = view.FindViewById<EditText>(Resource.Id.txtCheckInPhoneDDD);
            phoneidentificationspinner = view.FindViewById<MaterialSpinner>(Resource.Id.spinnerIdentificationPhone);
            LoadPhoneIdentificationSpinner(phoneidentificationspinner);

            tilConfirmNewUsername.Enabled = true;

            btnResend.Click += async (c, e) =>
            {
                // Clearing happens even when the tap is then throttled, and it fires
                // txtCode.TextChanged, so the presenter re-checks the form with an empty code.
                txtCode.Text = "";
                // Debounce: taps at 5000 ms and then 5600 ms differ by 600, which is under 1000,
                // so the second tap returns without resending.
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }
                mLastClickTime = SystemClock.ElapsedRealtime();

                reSendOtp();
            };

            btnFinish.Click += (c, e) =>
            {
                // The presenter reads the code text, the username, the spinner and the area code,
                // and uses the timer to decide whether to submit.
                usernameRecoveryNewUsernamePresenter.ClickEnterUsernameNext(Activity, txtNewUsername, btnFinish, txtCode.Text, phoneidentificationspinner, txtCheckInPhoneDDD, timerManager);
            };

            // All three text fields and the spinner call the same TextChangeEditText with the full
            // widget set, so any single change re-evaluates the whole form.
            txtNewUsername.TextChanged += (c, e) =>
            {
                usernameRecoveryNewUsernamePresenter.TextChangeEditText(Activity, txtNewUsername,
                    txtConfirmNewUsername, btnFinish, txtCode, tilNewUsername, tilConfirmNewUsername,
                    phoneidentificationspinner, txtCheckInPhoneDDD, timerOtp);
            };

            txtConfirmNewUsername.TextChanged += (c, e) =>
            {
                usernameRecoveryNewUsernamePresenter.TextChangeEditText(Activity, txtNewUsername,
                    txtConfirmNewUsername, btnFinish, txtCode, tilNewUsername, tilConfirmNewUsername,
                    phoneidentificationspinner, txtCheckInPhoneDDD, timerOtp);
            };

            txtCode.TextChanged += (c, e) =>
            {
                usernameRecoveryNewUsernamePresenter.TextChangeEditText(Activity, txtNewUsername,
                        txtConfirmNewUsername, btnFinish, txtCode, tilNewUsername, tilConfirmNewUsername,
                        phoneidentificationspinner, txtCheckInPhoneDDD, timerOtp);
            };

            llBtnBack.Visibility = ViewStates.Visible;
            llBtnBack.Click += (c, e) =>
            {
                // Returns to the previous destination on the navigation back stack instead of
                // closing the activity.
                Navigation.FindNavController(llBtnBack).PopBackStack();
            };

            lblNameActivity.Text = "Esqueci meu Usuário";

            phoneidentificationspinner.ItemSelected += (c, e) =>
            {
                // The prefix change runs before validation, so TextChangeEditText sees the fields
                // as the prefix handler left them.
                usernameRecoveryNewUsernamePresenter.phonePrefixChanged(Activity, phoneidentificationspinner,
                       txtNewUsername, txtConfirmNewUsername, txtCheckInPhoneDDD, tilCheckInPhoneDDD);
                usernameRecoveryNewUsernamePresenter.TextChangeEditText(Activity, txtNewUsername, txtConfirmNewUsername, btnFinish,
                txtCode, tilNewUsername, tilConfirmNewUsername, phoneidentificationspinner, txtCheckInPhoneDDD, timerOtp);
            };
            // Called after every TextChanged handler is attached, so any text the presenter writes
            // here also passes through validation.
            usernameRecoveryNewUsernamePresenter.SetTextActivity(Activity, lblHeader, lblBody, tilNewUsername,
                tilConfirmNewUsername, txtNewUsername, txtConfirmNewUsername, phoneidentificationspinner,
                tilCheckInPhoneDDD, txtCheckInPhoneDDD);



            btnResend.SetTextColor(Activity.Resources.GetColor(Resource.Color.enelerJ));
        }

        public override void OnDestroy()
        {
            // The null-conditional call covers a fragment destroyed before FindViews created the
            // timer.
            timerManager?.endCountDown();
            base.OnDestroy();
        }

        public void NavigateToVerifyUsernameActivity(string paramvalue)
        {
            var bundle = new Bundle();
            // The destination reads its flow from the "FLOW" key.
            bundle.PutString("FLOW", paramvalue);
            navController.Navigate(Resource.Id.verifyUsernameActivity, bundle);
        }

        private void LoadPhoneIdentificationSpinner(MaterialSpinner Spinner)
        {
            // Items come from the ddd string-array resource; SetSelection(1) preselects adapter
            // index 1. ItemSelected is attached later in FindViews, so this selection does not
            // trigger the presenter.
            var adapter = ArrayAdapter.CreateFromResource(Activity, Resource.Array.ddd, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            Spinner.Adapter = adapter;
            Spinner.SetPaddingSafe(0, 0, 0, 0);
            Spinner.SetSelection(1);
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or catch its errors. The countdown
        /// restarts only after the send completes; if the send throws, the old timer keeps running.
        /// </summary>
        public async void reSendOtp()
        {
            await ValidationAndroid.sendMobileOTPKeyId(Activity, "RESET_USERNAME_1", true);
            timerManager.endCountDown();
            timerManager.Countdown();
            timerManager.onTime = true;
        }

        /// <summary>
        /// Entry point the presenter calls through the view interface; it only delegates.
        /// </summary>
        public void resendOtp()
        {
            reSendOtp();
        }

        public void closeTimer()
        {
            timerManager.endCountDown();
        }

        public void NavigateToRecoveryPassword()
        {
            dialog.Dismiss();
            // The dialog is dismissed before navigating, so it does not stay attached to a
            // fragment that is leaving.
            navController.Navigate(Resource.Id.recuperarSenhaActivity, null, ToLoadPage(0, false));
        }

        public void ShowModal()
        {
            dialog.Show();
        }

        public void NavigateToLogin()
        {
            dialog.Dismiss();
            navController.Navigate(Resource.Id.loginActivity, null, ToLoadPage(0, false));
        }

        /// <summary>
        /// Runs from OnViewCreated, so the step 3 screen view is reported each time the view is
        /// recreated, including on a return through the back stack.
        /// </summary>
        private void AdobeTrackerResetUsernameStep3()
        {
            var data = new Dictionary<string, string>()
                {
                    { "digitalProperty", "app" },
                    { "server", "app pre-login" },
                    { "language", "pt" },
                    { "level1", "username recovery section" },
                    { "level2", "" },
                    { "level3", "" },
                    { "copyPageName", "app:rio:username recovery section:step3" },
                    { "userStatus", "not logged" },
                    { "processType", "transactional" },
                    { "processName", "username recovery" },
                    { "userType", "" },
                    { "processSubType", "" },
                    { "processVersion", "" },
                    { "processStepName", "step3" },
                    { "processStepNumber", "3" },
                    { "processEngagement", "" },
                    { "registrationType", "" },
                };
            AdobeHelper.TrackScreen("app:rio:username recovery section:step3", data);
        }

        public void NavigateToSslAlert()
        {
            // Delegates to the base fragment's handler with -1 as its argument.
            NavigateToSslException(-1);
        }

    }
}
