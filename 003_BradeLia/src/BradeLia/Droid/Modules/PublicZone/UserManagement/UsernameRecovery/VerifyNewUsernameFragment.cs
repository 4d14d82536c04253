/*
 * Runs the OTP step of the username-recovery flow: the user types a code, can resend it, and
 * finishes through the presenter. FindViews starts a five-minute countdown on a static label
 * shared with the presenter, and throttles the resend button. It passes the code, the FLOW and
 * isCbill arguments and the timer to the presenter on Finish. A non-cancelable success dialog,
 * presumably shown via ShowModal, leads to login, password recovery, or a session-token update.
 * OnDestroy stops the countdown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Views;
using Android.Widget;
using Android.App;
using Android.OS;
using Android.Graphics;
using Android.Content;
using Android.Text;
using Android.Views.InputMethods;
using AndroidX.Core.Content;
using AndroidX.Navigation;
using Google.Android.Material.TextField;
using Xamarin.Essentials;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Common.functions;
using Object = Java.Lang.Object;

using Data.services;
using Data.models.Session;


using BradeLia.Droid;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery.VerifyNewUsername.IView;
using BradeLia.Droid.Modules.AdobeAnalytics;

using BradeLia.Droid.Modules.Utils;
using Android.Text.Method;
using Plugin.Connectivity;
using System.Runtime;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery
{
    public class VerifyNewUsernameFragment : BaseFragment, IVerifyNewUsernameView
    {
        private Button? btnVerifyUsernameResend;
        private Button? btnVerifyUsernameFinish;
        private EditText? txtVeriyUsernameCode;
        private LinearLayout? llBtnBack;
        private LinearLayout? closeDialog;
        private TextInputLayout? tilResetCodeVerifyUsername;
        private TextView? lblNameActivity;
        private TextView? lblVerifyUsername;
        /// <summary>
        /// Static, so every instance shares it, and the most recent FindViews overwrites it.
        /// </summary>
        public static TextView? timerOtp;
        private TextView? toLogin;
        private TextView? toRecoveryPassword;
        private VerifyNewUsernamePresenter? verifyNewUsernamePresenter;
        private NavController? navController;
        private TimerOtpUtil? timerManager;
        private Dialog? dialog;
        /// <summary>
        /// The time of the last accepted resend, in milliseconds of elapsed realtime. It starts at
        /// 0, so the first click passes the throttle.
        /// </summary>
        private long mLastClickTime;
        public VerifyNewUsernameFragment()
        {

        }
        public override int ProvideLayoutId()
        {
            return Resource.Layout.verify_new_username;
        }
        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Created in OnCreate, so it is ready before the handlers wired in FindViews call it.
            verifyNewUsernamePresenter = new VerifyNewUsernamePresenter(this);

        }
        public override void OnViewCreated(View? view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            navController = Navigation.FindNavController(view!);
            this.AdobeTrackerResetUsernameStep4();
        }
        public override void FindViews(View? view)
        {
            timerOtp = view!.FindViewById<TextView>(Resource.Id.timerVerifyUsernameOTP);
            // The label starts at 05:00 and the countdown begins at once; OnDestroy relies on
            // timerManager being set here.
            timerOtp!.Text = "05:00";
            timerManager = new TimerOtpUtil();
            timerManager.tvTimer = timerOtp;
            timerManager.Countdown();
            this.btnVerifyUsernameResend = view.FindViewById<Button>(Resource.Id.btnVerifyUsernameResend);
            this.btnVerifyUsernameFinish = view.FindViewById<Button>(Resource.Id.btnVerifyUsernameFinish);
            this.txtVeriyUsernameCode = view.FindViewById<EditText>(Resource.Id.txtVeriyUsernameCode);
            this.llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBack);
            this.tilResetCodeVerifyUsername = view.FindViewById<TextInputLayout>(Resource.Id.tilResetCodeVerifyUsername);
            this.lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
            this.lblVerifyUsername = view.FindViewById<TextView>(Resource.Id.lblVerifyUsername);

            this.btnVerifyUsernameResend!.Click += async (c, e) =>
            {
                // The code field is cleared before the throttle check, so even an ignored click
                // empties it.
                txtVeriyUsernameCode!.Text = "";

                // Clicks within 2000 ms of the last accepted one are dropped; a click at 10000
                // followed by one at 11500 ignores the second, while one at 12100 is accepted.
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 2000L)
                {
                    return;
                }

                mLastClickTime = SystemClock.ElapsedRealtime();

                this.resendOtp();

            };
            this.btnVerifyUsernameFinish!.Click += (c, e) =>
            {
                // The navigation arguments must hold FLOW and isCbill; the timer goes along so the
                // presenter can take its state into account.
                this.verifyNewUsernamePresenter!.ClickEnterUsernameNext(Activity!, txtVeriyUsernameCode!.Text!, btnVerifyUsernameFinish, Arguments!.GetString("FLOW"), Arguments!.GetBoolean("isCbill"), timerManager);
            };

            this.txtVeriyUsernameCode!.TextChanged += (c, e) =>
            {
                // Each text change hands the code and the timer label to the presenter to update
                // the Finish button.
                this.verifyNewUsernamePresenter!.TextChangeEditText(Activity!, txtVeriyUsernameCode, btnVerifyUsernameFinish, timerOtp);
            };
            this.llBtnBack!.Visibility = ViewStates.Visible;
            this.llBtnBack.Click += (c, e) =>
            {
                Navigation.FindNavController(llBtnBack!).PopBackStack();
            };
            this.lblNameActivity!.Text = this.Context!.GetString(Resource.String.title_new_username);
            this.verifyNewUsernamePresenter!.SetTextActivity(lblVerifyUsername);
            this.btnVerifyUsernameResend.SetTextColor(Resources!.GetColor(Resource.Color.DarkGray));
            // A non-cancelable success dialog that closes only through its three links.
            this.dialog = new Dialog(this.Activity!, Resource.Style.CustomAlertDialog);
            this.dialog.SetCancelable(false);
            this.dialog.SetContentView(Resource.Layout.layout_succes_alert);
            this.toRecoveryPassword = dialog.FindViewById<TextView>(Resource.Id.toRecoveryPassword);
            this.toLogin = dialog.FindViewById<TextView>(Resource.Id.toLogin);
            this.closeDialog = dialog.FindViewById<LinearLayout>(Resource.Id.closeDialog);
            this.closeDialog!.Click += (c, e) =>
            {
                // Closing dismisses the dialog first and then decides between a token update and
                // login in NavigateOnClose.
                this.dialog.Dismiss();
                this.NavigateOnClose();
            };
            this.toLogin!.Click += (c, e) =>
            {
                this.NavigateToLoginDialog();

            };
            this.toRecoveryPassword!.Click += (c, e) =>
            {
                this.NavigateToRecoveryPassword();

            };

        }

        public override void OnDestroy()
        {
            // The countdown is stopped before base cleanup; this needs FindViews to have created
            // the timer.
            timerManager!.endCountDown();
            base.OnDestroy();
        }
        public void NavigateToLogin()
        {
            Navigate(Resource.Id.action_global_loginFragment)
            .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
            .SetPopUpTo(Resource.Id.enterUserFragment, true).Execute();
        }

        public void NavigateToMyEvvanix()
        {
            this.navController!.Navigate(Resource.Id.action_passwordRecoveryEnterUsernameFragment_to_myenelActivity);
        }
        public async void reSendOtp()
        {
            // The send is awaited before the countdown is restarted by ending the old one,
            // starting a new one and setting onTime to true. Because the method is async void,
            // callers continue without waiting for it.
            await ValidationAndroid.sendMobileOTP(this.Activity!, "RESET_USERNAME_2", true);
            timerManager!.endCountDown();
            timerManager.Countdown();
            timerManager.onTime = true;
        }

        public void resendOtp()
        {
            reSendOtp();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);

        }
        public void closeTimer()
        {
            timerManager!.endCountDown();
        }

        public void NavigateToRecoveryPassword()
        {
            this.dialog!.Dismiss();
            this.navController!.Navigate(Resource.Id.action_newUsernameFragment_to_pswRecoveryEnterUserFragment);
        }
        public void ShowModal()
        {
            this.dialog!.Show();
        }

        /// <summary>
        /// Same navigation as NavigateToLogin, with the dialog dismissed first.
        /// </summary>
        public void NavigateToLoginDialog()
        {
            dialog!.Dismiss();
            Navigate(Resource.Id.action_global_loginFragment)
                    .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                    .SetPopUpTo(Resource.Id.enterUserFragment, true).Execute();
        }


        public async void NavigateOnClose()
        {
            // If the Realm store holds any UserSession, the session token is refreshed with the
            // new username; if not, the user goes to login.
            UserSession? session = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            if (session != null)
            {
                await ValidationAndroid.UpdateSessionToken(this.Activity!, this, DataManager.NewUsername);
            }
            else
            {
                NavigateToLoginDialog();
            }
        }

        /// <summary>
        /// Esta funcion es llamada al inicio del paso 4 de resetear usuario.
        /// Activa el webanalytics de ADOBE enviandole toda la informacion necesaria.
        /// </summary>
        private void AdobeTrackerResetUsernameStep4()
        {       
                Dictionary<string, string> properties = new Dictionary<string, string>
            {
                { "digitalProperty", "app" },
                { "server", "app pre-login" },
                { "language", "pt" },
                { "level1", "username recovery section" },
                { "level2", "" },
                { "level3", "" },
                { "copyPageName", "app:rio:username recovery section:step4 otp" },
                { "userStatus", "not logged" },
                { "processType", "transactional" },
                { "processName", "username recovery" },
                { "userType", "" },
                { "processSubType", "" },
                { "processVersion", "" },
                { "processStepName", "step4" },
                { "processStepNumber", "4" },
                { "processEngagement", "" },
                { "registrationType", "" }
            };

            // The copyPageName and the reported screen name differ in their suffix; both are sent
            // as given.
            AdobeHelper.TrackScreen("app:rio:username recovery section:step4", properties);

        }
        
    }
}
