/*
 * Drives the private-area summary screen. OnViewCreated hides the bottom navigation, builds the
 * presenter, toolbar, child sections and click handlers, and logs the login analytics event on the
 * first visit. It then starts a remote or cached load through the view-state component. The
 * loading reports back through ShowResumeContent, ShowSuccess and ShowServiceError, which fill the
 * sections and restore the bottom navigation. The child sections treat this fragment as their
 * container and call its Navigate methods, which open target screens with Bundle extras naming the
 * origin. After a strong login, a one-time prompt about the fingerprint feature can be shown on
 * devices with fingerprint hardware.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using AndroidX.Core.Hardware.Fingerprint;
using AndroidX.Navigation;
using Autofac;
using Common.functions;
using Data.models.Home;
using Data.models.Session;
using Data.services.Environment;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.PrivateZone.Resume.InfoDebts.Component;
using JallaRix.Droid.Modules.PrivateZone.Resume.MainView.Presenter;
using JallaRix.Droid.Modules.PrivateZone.Resume.MainView.IView;
using JallaRix.Droid.Modules.PrivateZone.Resume.OtherOptions;
using JallaRix.Droid.Modules.PrivateZone.Resume.UserInfo;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.ViewStateComponent;
using JallaRix.Droid.Modules.Commons.Supply.Component;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.Utils;
using AndroidX.CardView.Widget;
using static Android.Provider.Settings;
using Android.Content.PM;
using Android.Content.Res;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.MainView.Fragment
{
    /// <summary>
    /// Acts as the view for ResumePresenter and as the container through which the debts and
    /// other-options sections ask for navigation.
    /// </summary>
    public class ResumeFragment : BaseFragment, IResumeView, IResumeInfoDebtsContainer, IResumeOptionsContainer, IResumeHistoricalConsumption, IResumeChart
    {
        /// <summary>
        /// Supply code stored through SetSupplyCode and returned by GetSupplyCode; it stays null
        /// until something sets it.
        /// </summary>
        private string resumeSupplyCode;
        private ResumePresenter presenter;

        private ScrollView resumeMainScrollView;
        private CustomToolbar customToolbar;

        private ResumeUserInfo resumeUserInfo;
        private ResumeOtherOptions resumeOtherOptions;
        private ResumeInfoDebts resumeInfoDebts;
        private PrincipalSupplyComponent principalSupplyComponent;
        private CardView? invoiceSuscribeCardView;
        /// <summary>
        /// One Bundle is shared by most Navigate methods, so keys put by an earlier call stay in it
        /// for later navigations from this instance. For example, RESUME from
        /// NavigateToReportNoLight is still present when opening the supply list. NavigateToPayment
        /// builds its own Bundle instead.
        /// </summary>
        private Bundle bundle = new Bundle();
        private Bundle BundleResume;

        private ViewStateComponent viewStateComponent;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.private_page_resume_fragment;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.resumeHome_customToolbar);
            resumeMainScrollView = view.FindViewById<ScrollView>(Resource.Id.resumeHome_scrollView);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.resume_principalSupplyComponent);
            invoiceSuscribeCardView = view.FindViewById<CardView>(Resource.Id.suscribe_invoice_cardView);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.resumeHome_viewStateComponent);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            DataManager.LoadResume = false;
            try
            {

                // The bottom navigation stays hidden while data loads. ShowSuccess and
                // ShowServiceError turn it back on.
                ShowBottomNav(false);
                presenter = new ResumePresenter(this);
                BundleResume = savedInstanceState;
                SetNavController(view);
                ToolbarConfig();
                // Needs the views found in FindViews, because each section searches its own
                // children under resumeMainScrollView.
                SetUpSplitViews();
                SetBackButtonAction(Actions.EXIT);
                SetFieldsEvents();

                // The first-visit flag picks the login nature for analytics, "silent" or "strong".
                // Only a strong login goes on to the fingerprint prompt. The flag is cleared right
                // after, so this block runs once while the flag stays false.
                if (DataManager.FirstTimeResume)
                {
                    if (DataManager.LoginSilent)
                    {
                        var metodoAcceso = new Dictionary<string, string>();
                        metodoAcceso.Add("loginNature", "silent");
                        AdobeHelper.TrackEventLogin("loginOK", metodoAcceso);
                    }
                    else
                    {
                        var metodoAcceso = new Dictionary<string, string>();
                        metodoAcceso.Add("loginNature", "strong");
                        AdobeHelper.TrackEventLogin("loginOK", metodoAcceso);
                        FingerPrint();
                    }
                }
                DataManager.FirstTimeResume = false;
                AdobeHelper.TrackScreen(true, "FROM_PRIVATE_HOME", string.Empty, LevelAction.action, "", "level2");

                // First SupplyPrincipal stored in Realm, or null when none is stored; it only
                // decides the branch below.
                var supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

                // Reloads from the services when the last refresh is over 30 minutes old or
                // nothing is cached. For example, with RefreshResume at 10:00, a visit at 10:20
                // compares 10:30 < 10:20, which is false, so a present cache is used; at 10:31 it
                // reloads. The timestamp is stamped before the request starts, so a failed request
                // is not retried remotely within 30 minutes unless the cache is still null.
                if (DataManager.RefreshResume.AddMinutes(30) < DateTime.Now || DataManager.CacheResume_TORNERO == null)
                {
                    DataManager.RefreshResume = DateTime.Now;
                    viewStateComponent.ExecuteMethod(presenter.GetResumeData);
                }
                else if (supply == null || supply.SupplyGeneralDataBR_TORNERO == null)
                {
                    // Reaching here means the cache is set and fresh, so both remaining branches
                    // read it through GetResumeDataLocal.
                    if (DataManager.CacheResume_TORNERO != null)
                        viewStateComponent.ExecuteMethod(presenter.GetResumeDataLocal);
                }
                else viewStateComponent.ExecuteMethod(presenter.GetResumeDataLocal);
                
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Tapping the principal supply opens the supply list with origin "SELECT_SUPPLY". Tapping
        /// the subscription card opens the virtual-invoice registration.
        /// </summary>
        private void SetFieldsEvents()
        {
            principalSupplyComponent.OnClick(() =>
            {
                NavigateToSupplyList("SELECT_SUPPLY");
            });
            this.invoiceSuscribeCardView.Click += (object sender, EventArgs e) =>
            {
                NavigateToVirtualInvoiceSubscribe();
            };
        }

        private void ToolbarConfig()
        {
            customToolbar.SetTitle(Context.Resources.GetString(Resource.String.private_resume_title));
            customToolbar.ShowBackButton(false);
        }

        /// <summary>
        /// The three sections take the same scroll view as their root. The debts section also gets
        /// the Activity and this fragment as its container.
        /// </summary>
        private void SetUpSplitViews()
        {
            resumeUserInfo = new ResumeUserInfo(resumeMainScrollView, Resources);
            resumeInfoDebts = new ResumeInfoDebts(Activity, resumeMainScrollView, this);
            resumeOtherOptions = new ResumeOtherOptions(resumeMainScrollView, this);
        }

        /// <summary>
        /// Called with the load result. The other-options section is not touched here, since its
        /// constructor already wired its clicks.
        /// </summary>
        private void InitSplitViews(bool success)
        {
            resumeUserInfo.InitResumeInfoUser();
            principalSupplyComponent.ShowSupplyInfo();
            resumeInfoDebts.InitResumeInfoDebts(success);
        }


        /// <summary>
        /// Gone removes the card from layout space rather than only hiding it.
        /// </summary>
        public void OnOffSuscribeInvoice(bool on)
        {
            this.invoiceSuscribeCardView.Visibility = on ? ViewStates.Visible : ViewStates.Gone;
        }

        public void ShowResumeContent(bool success)
        {
            InitSplitViews(success);
        }

        public string GetSupplyCode()
        {
            return resumeSupplyCode;
        }

        public void SetSupplyCode(string supplyCode)
        {
            resumeSupplyCode = supplyCode;
        }

        public void NavigateToHistoricalConsumption()
        {
            Navigate(Resource.Id.historicalConsumptionFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
            AdobeHelper.TrackScreen(true, "FROM_SUMMARY_TO_CONSUMPTION_HISTORY", string.Empty, LevelAction.action, "", "level2");
        }

        /// <summary>
        /// ISREGISTER true and origin "FROM_PRIVATE_SUMMARY" go in the shared Bundle handed to the
        /// registration screen.
        /// </summary>
        public void NavigateToVirtualInvoiceSubscribe()
        {
            bundle.PutBoolean("ISREGISTER", true);
            bundle.PutString("ORIGIN", "FROM_PRIVATE_SUMMARY");

            Navigate(Resource.Id.virtualInvoiceRegisterFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// Called from the principal supply click with "SELECT_SUPPLY" and from NavigateToPayment
        /// with "PRIVATE_PAYMENT"; the value overwrites ORIGIN in the shared Bundle.
        /// </summary>
        public void NavigateToSupplyList(string origin)
        {
            bundle.PutString("ORIGIN", origin);
            Navigate(Resource.Id.callSupplyListFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle)
                .Execute();
        }

        public void NavigateToHistoricalInvoice()
        {
            Navigate(Resource.Id.historicalInvoiceFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
            AdobeHelper.TrackScreen(true, "FROM_SUMMARY_TO_HISTORICAL_INVOICE", string.Empty, LevelAction.action, "", "level2");
        }

        public void NavigateToHistoricalPayment()
        {
            Navigate(Resource.Id.historicalPaymentInvoiceFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
        }

        /// <summary>
        /// Opens the SOS screen with origin "PRIVATE_REPORT_NO_LIGHT" and the extra RESUME key
        /// "FROM_RESUME".
        /// </summary>
        public void NavigateToReportNoLight()
        {
            bundle.PutString("ORIGIN", "PRIVATE_REPORT_NO_LIGHT");
            bundle.PutString("RESUME", "FROM_RESUME");
            Navigate(Resource.Id.communicateSOSFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle).Execute();
        }
        public void NavigateToMeterReading()
        {
            Navigate(Resource.Id.registerMeterReadingFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
        }

        /// <summary>
        /// When showSuppliesList is true, the user picks a supply first. Otherwise it goes straight
        /// to web payment with a fresh Bundle that carries only ORIGIN_NAV and ORIGIN.
        /// </summary>
        public void NavigateToPayment(bool showSuppliesList)
        {
            if (showSuppliesList)
            {
                NavigateToSupplyList("PRIVATE_PAYMENT");
                return;
            }
            Bundle bundle = new Bundle();
            bundle.PutString("ORIGIN_NAV", "FROM_PRIVATE_SUMMARY");
            bundle.PutString("ORIGIN", "PRIVATE_PAYMENT");
            Navigate(Resource.Id.webPaymentFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle).Execute();
        }

        /// <summary>
        /// Both outcomes switch the view-state component to its final state and show the bottom
        /// navigation hidden in OnViewCreated.
        /// </summary>
        public void ShowServiceError()
        {
            viewStateComponent.ShowFailState();
            ShowBottomNav(true);
        }

        public void ShowSuccess()
        {
            viewStateComponent.ShowSuccessState();
            ShowBottomNav(true);
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Prompt shown at most once per preference store: "firstRun" defaults to true and is
        /// written false before the dialog appears.
        /// </summary>
        private void FingerPrint()
        {
            FingerprintManagerCompat fingerprintManagerCompat = FingerprintManagerCompat.From(Activity);
            bool isHwDetected = fingerprintManagerCompat.IsHardwareDetected;

            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Context);
            UserSession userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();

            // All three must hold: fingerprint hardware detected, "firstRun" not yet false, and
            // fingerprint not already enabled on the stored user session.
            if (isHwDetected && prefs.GetBoolean("firstRun", true) && !userSession.FingerPrint)
            {
                // Commit writes synchronously, so the flag is saved even if the user never presses
                // either button.
                prefs.Edit().PutBoolean("firstRun", false).Commit();

                Dialog customDialog = new Dialog(Activity, Resource.Style.CustomDialog);
                customDialog.SetCancelable(false);
                customDialog.SetContentView(Resource.Layout.private_page_dialog_new_feature);
                Button cancelButton = customDialog.FindViewById<Button>(Resource.Id.dialog_new_feature_cancel_button);
                Button confirmButton = customDialog.FindViewById<Button>(Resource.Id.dialog_new_feature_confirm_button);
                TextView titleToolbar = customDialog.FindViewById<TextView>(Resource.Id.dialog_new_feature_title);
                TextView subtitleToolbar = customDialog.FindViewById<TextView>(Resource.Id.dialog_new_feature_subtitle);
                subtitleToolbar.Visibility = ViewStates.Visible;
                subtitleToolbar.Text = Activity.Resources.GetString(Resource.String.private_page_logout_dialog_new_feature_subtitle);
                titleToolbar.Text = Activity.Resources.GetString(Resource.String.private_page_logout_dialog_new_feature_title);

                confirmButton.SetTextColor(Activity.Resources.GetColor(Resource.Color.colorRed));
                confirmButton.Text = Activity.Resources.GetString(Resource.String.private_page_logout_dialog_new_feature_confirm);
                // The confirm button only closes the dialog and changes no setting.
                confirmButton.Click += (sender, events) =>
                {
                    customDialog.Dismiss();
                };
                cancelButton.SetTextColor(Activity.Resources.GetColor(Resource.Color.colorNavyBlue));
                cancelButton.Text = Activity.Resources.GetString(Resource.String.private_page_logout_dialog_new_feature_cancel);
                // Of the two buttons, only this one calls
                // ValidationUtility.UpdateFingerPrint(true) before closing.
                cancelButton.Click += (sender, events) =>
                {
                    ValidationUtility.UpdateFingerPrint(true);
                    customDialog.Dismiss();
                };

                // The dialog window gets a transparent status bar, in the same way as
                // ShowErrorFingerPrintDialog.
                customDialog.Window.SetStatusBarColor(Color.Transparent);
                customDialog.Show();
            }
        }

        /// <summary>
        /// Non-cancelable dialog built from the change-common-password layout. The subtitle text
        /// goes into the view with id dialog_new_feature_title, and the single button only
        /// dismisses.
        /// </summary>
        public void ShowErrorFingerPrintDialog(string title, string subtitle)
        {
            Dialog customDialog = new Dialog(Activity, Resource.Style.CustomDialog);
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.private_page_dialog_change_common_password);
            Button confirmButton = customDialog.FindViewById<Button>(Resource.Id.dialogChangeCommonPassword_confirmBtn);
            TextView subtitleToolbar = customDialog.FindViewById<TextView>(Resource.Id.dialog_new_feature_title);

            subtitleToolbar.Text = subtitle;

            confirmButton.SetTextColor(Activity.Resources.GetColor(Resource.Color.colorRed));
            confirmButton.Text = Activity.Resources.GetString(Resource.String.private_page_logout_dialog_changecommonpassword_confirm);
            confirmButton.Click += (sender, events) =>
            {
                customDialog.Dismiss();

            };
            customDialog.Window.SetStatusBarColor(Color.Transparent);
            customDialog.Show();
        }

        /// <summary>
        /// Forwards to the debts section, which owns the debt error display.
        /// </summary>
        public void ShowErrorDebts()
        {
            resumeInfoDebts.ShowErrorDebt();
        }
    }
}
