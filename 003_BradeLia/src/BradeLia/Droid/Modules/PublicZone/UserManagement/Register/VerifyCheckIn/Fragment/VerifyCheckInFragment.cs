/*
 * Drives the registration step where the user enters a one-time code that the presenter checks. A
 * countdown starting at 05:00 runs from FindViews, and each resend sends a new code and restarts
 * it. The ORIGIN and ADOBE_TRANSACTION arguments choose analytics, a layout variant that swaps in
 * a second resend row, and an automatic presenter step when returning with
 * "registration-complete". The presenter calls back through the view interface to navigate and to
 * enable or disable resending. The timer label and the migration-resend flag are static, so they
 * are shared by every instance of this fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Register.VerifyCheckIn.IView;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Register.VerifyCheckIn.Presenter;
using Google.Android.Material.TextField;

using Common.functions;
using Common.Values;

using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Utils;
using Android.Text;
using AndroidX.Navigation;
using Android.App;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Register.VerifyCheckIn.Fragment
{
    public class VerifyCheckInFragment : BaseFragment, IVerifyCheckInView
    {
        //VIEW
        private Button btnVerifyCheckInResend, btnVerifyCheckInFinish,btnVerifyResend2;
        private bool isMigration;
        private EditText txtVeriyCheckInCode;
        private LinearLayout llBtnBack, linearLayoutRegisterResend;
        private TextInputLayout tilResetCodeVerifyCheckIn;

        private TextView lblNameActivity;

        private TextView lblVerifyCheckIn,
            btnVerifyResendText,
            lblVerifyComent,btnVerifyResendText2;
                      
        private VerifyCheckInPresenter verifyCheckInPresenter;

        /// <summary>
        /// Assigned in OnViewCreated; NavigateToVerifyHome and NavigateToMerge need the view to
        /// have been created.
        /// </summary>
        private NavController navController;
        /// <summary>
        /// Carries the analytics transaction value to the finish screen in NavigateToFinishCheckIn.
        /// </summary>
        protected Bundle bundle = new Bundle();

        /// <summary>
        /// Created in FindViews; resending, closeTimer and OnDestroy all go through it.
        /// </summary>
        private TimerOtpUtil timerManager;

        /// <summary>
        /// Static, so it holds the label of whichever instance ran FindViews most recently.
        /// </summary>
        public static TextView timerOtp;

        public static bool isMigrationResend;

        /// <summary>
        /// Time of the last accepted tap on the first resend button, in SystemClock.ElapsedRealtime
        /// milliseconds.
        /// </summary>
        private long mLastClickTime = 0;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_register_verify_checkin;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            verifyCheckInPresenter = new VerifyCheckInPresenter(this);

            // A missing or empty transaction name skips tracking; Arguments itself must be
            // present.
            if(!string.IsNullOrEmpty(Arguments.GetString("ADOBE_TRANSACTION")))
                AdobeHelper.TrackEvent(true, Arguments.GetString("ADOBE_TRANSACTION"));
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            navController = AndroidX.Navigation.Navigation.FindNavController(view);

            // On returning from registration with "registration-complete", the presenter advances
            // at once using only the Activity, with no code typed.
            if ("REGISTER".Equals(Arguments.GetString("ORIGIN")) && "registration-complete".Equals(Arguments.GetString("ADOBE_TRANSACTION")))
            {
                verifyCheckInPresenter.ClickEnterCheckInNext(Activity);
            }
        }

        
        public void NavigateToVerifyHome()
        {            
            navController.Navigate(Resource.Id.homeContainerFragment, null); //Retorna ao Menu
        }

        public void NavigateToFinishCheckIn()
        {
            // Every later navigation to the finish screen carries this transaction name in the
            // shared bundle.
            bundle.PutString("ADOBE_TRANSACTION", "registration-complete");

            if ("REGISTER".Equals(Arguments.GetString("ORIGIN")))
            {
                AdobeTrackRegisterStepOk();
            }
            
            Navigate(Resource.Id.finishPasswordRegisterFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).SetExtra(bundle).Execute();
        }

        public void NavigateToMerge()
        {            
            navController.Navigate(Resource.Id.registerMergeFragment, null);
        }

        public override void FindViews(View view)
        {

            btnVerifyResend2 = view.FindViewById<Button>(Resource.Id.verify_check_in_resend2_btn);
            timerOtp = view.FindViewById<TextView>(Resource.Id.timer);
            // The label starts at 05:00. The timer receives this fragment and the label before
            // Countdown so it can update them.
            timerOtp.Text = "05:00";

            timerManager = new TimerOtpUtil();
            timerManager.fragmentVerify = this;
            timerManager.tvTimer = timerOtp;
            timerManager.Countdown();

            btnVerifyCheckInResend = view.FindViewById<Button>(Resource.Id.verify_check_in_resend_btn);
            btnVerifyCheckInFinish = view.FindViewById<Button>(Resource.Id.verify_check_in_finish_btn);
            txtVeriyCheckInCode = view.FindViewById<EditText>(Resource.Id.txt_veriy_check_in_code);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.ll_btn_back);
            tilResetCodeVerifyCheckIn = view.FindViewById<TextInputLayout>(Resource.Id.til_reset_code_verify_check_in);

            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lbl_name_activity_verify_check_in);

            lblVerifyCheckIn = view.FindViewById<TextView>(Resource.Id.lbl_verify_check_in);


           
            btnVerifyResendText = view.FindViewById<TextView>(Resource.Id.verify_check_in_resend_text);

            lblVerifyComent = view.FindViewById<TextView>(Resource.Id.lbl_verify_coment);
           
            btnVerifyResendText2 = view.FindViewById<TextView>(Resource.Id.verify_check_in_resend_text2);

            

            linearLayoutRegisterResend = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutRegisterResend);

            btnVerifyCheckInFinish.Text = Resources.GetString(Resource.String.bt_continue);
            btnVerifyCheckInFinish.Click += (sender, e) =>
            {
                // The presenter gets the typed code together with the button and the timer, so it
                // can act on them while checking.
                verifyCheckInPresenter.ClickEnterCheckInNext(Activity, txtVeriyCheckInCode.Text, btnVerifyCheckInFinish, timerManager);
            };



            btnVerifyCheckInResend.Click += async (sender, e) =>
            {
                // The code field is cleared even when the debounce below then ignores the tap.
                txtVeriyCheckInCode.Text = "";


                // Debounce: a tap 600 ms after the last accepted one is dropped; a tap 1000 ms or
                // more later goes through and becomes the new reference time.
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }
                mLastClickTime = SystemClock.ElapsedRealtime();

                try
                {
                    // The isMigration argument chooses the "MIGRATION" or "REGISTRATION" tag. Any
                    // exception while reading it is logged and treated as false.
                    isMigrationResend = Arguments.GetBoolean("isMigration");
                }
                catch (Exception ex)
                {
                    isMigrationResend = false;
                    Log.Error("VerifyCheckInFragment::onClick('btnVerifyCheckInResent'->", ex.Message);
                }

                if (isMigrationResend)
                {
                    resendOtp("MIGRATION");
                }
                else
                {
                    resendOtp("REGISTRATION");
                }
            };



            //MONITORAR EVENTO
            txtVeriyCheckInCode.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) => {
                // Each edit of the code sends the field, the finish button and the timer label to
                // the presenter for re-evaluation.
                verifyCheckInPresenter.TextChangeEditText(Activity, txtVeriyCheckInCode, btnVerifyCheckInFinish,timerOtp);
            };
            llBtnBack.Visibility = ViewStates.Visible;
            llBtnBack.Click += (sender, e) =>
            {
                AndroidX.Navigation.Navigation.FindNavController(llBtnBack).PopBackStack();
            };
            //SETTERS ===================================================================
            if (DataManager.IsMigratrionProcess)
                lblNameActivity.Text = Resources.GetString(Resource.String.name_check_in_migration_title_toolbar);
            else
                lblNameActivity.Text = Resources.GetString(Resource.String.name_check_in_title_toolbar);

            // Finish stays disabled until the presenter enables it from a text change.
            btnVerifyCheckInFinish.Enabled = false;


            lblVerifyCheckIn.Text = Resources.GetString(Resource.String.resgister_confirmation_title_desc);



            btnVerifyCheckInFinish.Text = Resources.GetString(Resource.String.bt_continue);

            btnVerifyCheckInResend.SetTextColor(Resources.GetColor(Resource.Color.text_color_azul_for_blue_background));

            // For the REGISTER origin the title shows DataManager.Phone. The first resend button
            // and its texts are hidden and the alternative row is shown. Its button always sends
            // the "REGISTRATION" tag, with no debounce and no migration check.
            if (Arguments.GetString("ORIGIN") != null && Arguments.GetString("ORIGIN").Equals("REGISTER"))
            {

                linearLayoutRegisterResend.Visibility = ViewStates.Visible;
                lblVerifyCheckIn.Text = string.Format(ConstantsTextBR_RIO.resgister_activation_title_phone, DataManager.Phone);

                btnVerifyCheckInResend.Visibility = ViewStates.Gone;
                btnVerifyResend2.Click += (sender, e) =>
                    {
                        resendOtp("REGISTRATION");
                    };

                btnVerifyResendText.Visibility = ViewStates.Gone;

                lblVerifyComent.Visibility = ViewStates.Gone;

                btnVerifyResend2.Text = ConstantsTextBR_RIO.search_supply_security_code_btn_resend2;

                btnVerifyResendText2.Text = ConstantsTextBR_RIO.search_supply_security_code_resend_text2;

            }
        }

        public  override void OnDestroy()
        {
            // Stopping the countdown ensures it no longer updates the view after the fragment is
            // gone; timerManager is null if FindViews never ran, and then there is nothing to stop.
            timerManager?.endCountDown();
            base.OnDestroy();
        }

        /// <summary>
        /// The countdown is ended before Countdown starts it again, so a resend restarts the timer
        /// instead of adding a second one. This happens only after the OTP send has been awaited.
        /// </summary>
        public async void reSendOtp(string tag)
        {            
            await ValidationAndroid.sendMobileOTP(Activity, tag, true);
            timerManager.endCountDown();
            timerManager.Countdown();
            timerManager.onTime = true;
        }

        /// <summary>
        /// Synchronous wrapper that starts the async resend without waiting for it.
        /// </summary>
        public void resendOtp(string tag)
        {
            reSendOtp(tag);
        }

        public void closeTimer()
        {
            timerManager.endCountDown();
        }

        /// <summary>
        /// Builds a fixed tag set for the completed registration step; it is called only from
        /// NavigateToFinishCheckIn when ORIGIN is "REGISTER".
        /// </summary>
        private void AdobeTrackRegisterStepOk()
        {
            var dataTagSet = new Dictionary<string, string>();
            dataTagSet.Add("digitalProperty", "app");
            dataTagSet.Add("server", "app-prelogin area");
            dataTagSet.Add("language", "pt");
            dataTagSet.Add("level1", "prelogin-home");
            dataTagSet.Add("level2", "registration");
            dataTagSet.Add("level3", "stepOK");
            dataTagSet.Add("copyPageName", "app:br:prelogin-home:registration:stepOK");
            dataTagSet.Add("userStatus", "not logged");
            dataTagSet.Add("processType", "transactional");
            dataTagSet.Add("processName", "registration");
            dataTagSet.Add("userType", "");
            dataTagSet.Add("processSubType", "");
            dataTagSet.Add("processVersion", "");
            dataTagSet.Add("processStepName", "stepOK");
            dataTagSet.Add("processStepNumber", "OK");
            dataTagSet.Add("processEngagement", "");

            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:step2", dataTagSet);
        }

        #region IEntreCheckInView

        public void NavigateToSslAlert()
        {
            // Passes -1 where the login screen passes its own destination id.
            NavigateToSslException(-1);
        }

        public void EnableResendButton()
        {
            // Only the second resend button is toggled; enabling restores the blue text colour
            // used on blue backgrounds.
            btnVerifyResend2.SetTextColor(Activity.Resources.GetColor(Resource.Color.text_color_azul_for_blue_background));
            btnVerifyResend2.Enabled = true;
        }

        public void DisableResendButton()
        {
            // The grey text (146, 146, 146) marks the button as disabled together with Enabled =
            // false.
            btnVerifyResend2.SetTextColor(Android.Graphics.Color.Rgb(146, 146, 146));
            btnVerifyResend2.Enabled = false;
        }

        #endregion IEntreCheckInView
    }
}
