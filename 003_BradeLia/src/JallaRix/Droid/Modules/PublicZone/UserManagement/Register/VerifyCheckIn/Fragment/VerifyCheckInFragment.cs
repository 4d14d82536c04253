/*
 * Runs the screen where a new user types the one-time code sent to their phone: it shows a
 * countdown, lets the user submit the code or ask for a new one, and moves to the next
 * destinations. The presenter is built in OnCreate with this fragment as its IVerifyCheckInView,
 * and the public Navigate methods and closeTimer are what that interface exposes to it. FindViews
 * creates the timer that the resend and closeTimer paths later restart or stop. The arguments
 * ORIGIN, ADOBE_TRANSACTION and isMigration decide analytics tracking, an immediate presenter call
 * and the OTP tag.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PublicZone.UserManagement.Register.VerifyCheckIn.IView;
using Google.Android.Material.TextField;
using DataManager = global::Common.functions.DataManager;
using JallaRix.Droid.Modules.Utils;
using JallaRix.Droid.Modules.PublicZone.UserManagement.Register.VerifyCheckIn.Presenter;
using System.Collections.Generic;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.Register.VerifyCheckIn.Fragment
{
    public class VerifyCheckInFragment : BaseFragment, IVerifyCheckInView
    {
        Button btnVerifyCheckInResend;
        Button btnVerifyCheckInFinish;
        private bool isMigration;
        EditText txtVeriyCheckInCode;
        private LinearLayout llBtnBack;
        TextInputLayout tilResetCodeVerifyCheckIn;
        TextView lblNameActivity;
        private TextView lblVerifyCheckIn;
        private VerifyCheckInPresenter verifyCheckInPresenter;
        private NavController navController;
        /// <summary>
        /// Reused on every NavigateToFinishCheckIn call and passed as the extras of that
        /// navigation.
        /// </summary>
        Bundle bundle = new Bundle();
        private TimerOtpUtil timerManager;
        /// <summary>
        /// Static, so the last created instance's timer label is what every instance and any
        /// outside reader sees.
        /// </summary>
        public static TextView timerOtp;
        public static bool isMigrationResend;
        /// <summary>
        /// Holds SystemClock.ElapsedRealtime milliseconds of the last accepted resend click, used
        /// for the one-second debounce.
        /// </summary>
        private long mLastClickTime = 0;

        public VerifyCheckInFragment() { }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.FragmentVerifyCheckIn;
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Created before any views exist, so the click and text handlers wired in FindViews
            // can use it.
            verifyCheckInPresenter = new VerifyCheckInPresenter(this);

            GetExtras();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Kept for NavigateToVerifyHome and NavigateToMerge, which navigate with no extras.
            navController = Navigation.FindNavController(view);

            // When the arguments carry ORIGIN "REGISTER" together with ADOBE_TRANSACTION
            // "registration-complete", the presenter's single-argument overload runs at once,
            // before the user types anything.
            if (Arguments.GetString("ORIGIN").Equals("REGISTER") && Arguments.GetString("ADOBE_TRANSACTION").Equals("registration-complete"))
            {
                verifyCheckInPresenter.ClickEnterCheckInNext(Activity);
            }
        }

        public void NavigateToVerifyHome()
        {
            navController.Navigate(Resource.Id.verifyCheckInFragment_to_verifyWellcome_destination, null);
        }

        public void NavigateToFinishCheckIn()
        {
            // The analytics step is only sent for the registration flow, not for other origins.
            if (Arguments.GetString("ORIGIN").Equals("REGISTER"))
            {
                AdobeTrackRegisterStepOk();
            }

            bundle.PutString("ADOBE_TRANSACTION", "registration-complete");

            // Uses the base fragment's navigation builder rather than navController so the load
            // animation and the bundle can be attached.
            Navigate(Resource.Id.verifyCheckInFragment_to_verifyCheckInFinish_destination)
           .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
           .SetExtra(bundle)
           .Execute();
        }

        public void NavigateToMerge()
        {
            navController.Navigate(Resource.Id.verifyCheckInFragment_to_merge_destination, null);
        }

        #region Methods

        public override void FindViews(View view)
        {
            timerOtp = view.FindViewById<TextView>(Resource.Id.timerOtp);
            // Sets the label to the five-minute starting value before the countdown begins
            // updating it.
            timerOtp.Text = "05:00";

            timerManager = new TimerOtpUtil();

            timerManager.tvTimer = timerOtp;
            // The countdown starts as soon as the views are found, not when the code is first sent
            // from this screen.
            timerManager.Countdown();

            btnVerifyCheckInResend = view.FindViewById<Button>(Resource.Id.btnVerifyCheckInResend);
            btnVerifyCheckInFinish = view.FindViewById<Button>(Resource.Id.btnVerifyCheckInFinish);
            txtVeriyCheckInCode = view.FindViewById<EditText>(Resource.Id.txtVerifyCheckInCode);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);
            tilResetCodeVerifyCheckIn = view.FindViewById<TextInputLayout>(Resource.Id.tilResetCodeVerifyCheckIn);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
            lblVerifyCheckIn = view.FindViewById<TextView>(Resource.Id.lblVerifyCheckIn);
           
            btnVerifyCheckInFinish.Text = Resources.GetString(Resource.String.avancar).ToString();

            btnVerifyCheckInFinish.Click += (c, e) =>
            {
                verifyCheckInPresenter.ClickEnterCheckInNext(Activity, txtVeriyCheckInCode.Text, btnVerifyCheckInFinish, timerManager);
            };

            btnVerifyCheckInResend.Click += async (c, e) =>
            {
                // The field is cleared even for clicks the debounce then ignores.
                txtVeriyCheckInCode.Text = "";

                // With mLastClickTime at 0, the first click passes; a second click 600 ms later
                // gives 600 < 1000 and is dropped.
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }

                mLastClickTime = SystemClock.ElapsedRealtime();

                try
                {
                    // GetBoolean gives false for a missing key; the catch also falls back to false
                    // if reading the arguments throws.
                    isMigrationResend = Arguments.GetBoolean("isMigration");
                }
                catch (Exception ex)
                {
                    isMigrationResend = false;
                    ex.ToString();
                }

                // The tag picks which OTP flow is requested: "MIGRATION" or "REGISTRATION".
                if (isMigrationResend)
                {
                    resendOtp("MIGRATION");
                }
                else
                {
                    resendOtp("REGISTRATION");
                }
            };

            txtVeriyCheckInCode.TextChanged += (c, e) =>
            {
                // Each edit hands the presenter the field, the finish button and the timer label.
                verifyCheckInPresenter.TextChangeEditText(Activity, txtVeriyCheckInCode, btnVerifyCheckInFinish, timerOtp);
            };

            // header
            llBtnBack.Visibility = ViewStates.Visible;

            llBtnBack.Click += (c, e) =>
            {
                // Pops the back stack from a controller found through the back button's view
                // rather than the stored field.
                Navigation.FindNavController(llBtnBack).PopBackStack();
            };

            // The title follows the shared DataManager flag, which is separate from the
            // isMigration argument used for the resend tag.
            if (DataManager.IsMigratrionProcess)
            {
                lblNameActivity.Text = Resources.GetString(Resource.String.migrarcadastro);
            }
            else
            {
                lblNameActivity.Text = Resources.GetString(Resource.String.cadastro);
            }

            // The finish button starts disabled; only the presenter calls, which receive the
            // button, can change that later.
            btnVerifyCheckInFinish.Enabled = false;
            lblVerifyCheckIn.Text = Resources.GetString(Resource.String.digiteSeusCodigo);

            btnVerifyCheckInFinish.Text = Resources.GetString(Resource.String.avancar).ToString();

            btnVerifyCheckInResend.SetTextColor(Resources.GetColor(Resource.Color.evvanix_blue));
        }

        public override void OnDestroy()
        {
            // Stops the countdown so it doesn't keep updating after the fragment is gone.
            // timerManager is null if FindViews never ran, so there is nothing to stop then.
            timerManager?.endCountDown();
            base.OnDestroy();
        }

        public async void reSendOtp(string tag)
        {
            // The timer is only restarted after the send call completes; the end-then-start order
            // resets it to a fresh countdown.
            await ValidationAndroid.sendMobileOTP(Activity, tag, true);
            timerManager.endCountDown();
            timerManager.Countdown();
            // Marks the new code as being within its time window again.
            timerManager.onTime = true;
        }

        /// <summary>
        /// Returns without waiting, because reSendOtp is async void.
        /// </summary>
        public void resendOtp(string tag)
        {
            reSendOtp(tag);
        }

        public void closeTimer()
        {
            // Stops the countdown without restarting it, unlike reSendOtp.
            timerManager.endCountDown();
        }

        /// <summary>
        /// Sends the registration success step to Adobe Analytics with a fixed set of page and
        /// process fields.
        /// </summary>
        private void AdobeTrackRegisterStepOk()
        {
            /*Adobe Analytics StepOK*/
            Dictionary<string, string> adobeData = new Dictionary<string, string>
            {
                { "digitalProperty","app" },
                { "server", "app-prelogin area" },
                { "language", "pt" },
                { "level1", "prelogin-home" },
                { "level2", "registration" },
                { "level3", "stepOK" },
                { "copyPageName", "app:br:prelogin-home:registration:stepOK" },
                { "userStatus", "not logged" },
                { "processType", "transactional" },
                { "processName", "registration" },
                { "userType", "" },
                { "processSubType", "" },
                { "processVersion", "" },
                { "processStepName", "stepOK" },
                { "processStepNumber", "OK" },
                { "processEngagement", "" }
            };
            // The screen name passed here is separate from the copyPageName value in the
            // dictionary.
            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:step2", adobeData);
        }
        #endregion
    }
}
