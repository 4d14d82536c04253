/*
 * Drives the private-area summary screen. It binds the toolbar, supply card, subscription, debts
 * and consent cards, builds user-info, debts and other-options sub-views over one scroll view, and
 * lets ResumePresenter fill them through the view interfaces it implements. On view creation it
 * records login analytics and may offer fingerprint sign-in once. It then loads the summary
 * remotely or from the local cache, depending on a 30-minute refresh window. Contact-confirmation
 * modals and a debts-fee modal route the user onward, mostly through a shared Bundle that keeps
 * its keys between navigations.
 */
using Android.Content;
using Android.OS;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Chart.Fragment;
using BradeLia.Droid.Modules.PrivateZone.Contact;
using BradeLia.Droid.Modules.PrivateZone.Resume.InfoDebts.Component;
using BradeLia.Droid.Modules.PrivateZone.Resume.MainView.IView;
using BradeLia.Droid.Modules.PrivateZone.Resume.MainView.Presenter;
using BradeLia.Droid.Modules.PrivateZone.Resume.OtherOptions;
using BradeLia.Droid.Modules.PrivateZone.Resume.UserInfo;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.Navigation;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Utils;
using Android.App;
using Java.Lang;
using System.Linq;
using functions = Common.functions;
using Data.models.Session;
using BradeLia.Droid.Modules.AdobeAnalytics;
using AndroidX.Core.Hardware.Fingerprint;
using Data.models.Home;
using Android.Text;
using Android.Graphics;
using Android.Preferences;
using System.Collections.Generic;
using Android.Text.Style;
using Android.Views.InputMethods;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationPreviewInfo.Fragment;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.MainView.Fragment
{
    public class ResumeFragment : BaseFragment, IResumeView, IResumeInfoDebtsContainer, IResumeOptionsContainer, IResumeHistoricalConsumption, IResumeChart
    {
        /// <summary>
        /// Only stored by SetSupplyCode and returned by GetSupplyCode; nothing else in this class
        /// reads it.
        /// </summary>
        private string resumeSupplyCode;

        ResumePresenter presenter;
        private ScrollView resumeMainScrollView;
        private CustomToolbar customToolbar;
        ResumeUserInfo resumeUserInfo;
        ResumeOtherOptions resumeOtherOptions;
        ResumeChart resumeChart;
        ResumeInfoDebts resumeInfoDebts;
        PrincipalSupplyComponent principalSupplyComponent;
        CardView invoiceSuscribeCardView;
        CardView consentTermsCardView;
        CardView debtsFeesCardView;
        ViewStateComponent viewStateComponent;
        /// <summary>
        /// Static so the static navigationContact can reach a nav controller; it holds the view
        /// from the most recent OnViewCreated.
        /// </summary>
        private static View _view;
        private static AndroidX.Fragment.App.FragmentTransaction transaction;

        private LoadingDialog loadingDialog;
        ModalContactFragment modalContactFragment;
        ModalContactUpdateFragment modalContactUpdateFragment;
        /// <summary>
        /// Reused by most navigations, so keys put here stay for later Navigate calls; after
        /// ModalZeroBtnNo, for example, NavigateToVirtualDebtsFees still passes OPEN_CONTACT_DATA
        /// true.
        /// </summary>
        Bundle bundle = new Bundle();
        private Bundle BundleResume;
        ModalContactCheckInfoFragment modalContactCheckInfoFragment;

        /// <summary>
        /// Codes sent to CallSetDataConfirmationService and compared with the stored confirmation
        /// value in ModalContactShow.
        /// </summary>
        private const string YES_BUTTON = "1";
        private const string REMEMBER_LATER = "2";
        private const string AFTER_SIX_MONTHS = "3";

        public override int ProvideLayoutId()
        {
            return Resource.Layout.resume_activity;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.custom_toolbar);
            resumeMainScrollView = view.FindViewById<ScrollView>(Resource.Id.resumeMainScrollView);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.supplyPrincipal);
            invoiceSuscribeCardView = view.FindViewById<CardView>(Resource.Id.invoiceSuscribeCardView);
            debtsFeesCardView = view.FindViewById<CardView>(Resource.Id.debtsFeesCardView);
            consentTermsCardView = view.FindViewById<CardView>(Resource.Id.consentTermsCardView);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.resumeViewState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            functions.DataManager.LoadResume = false;
            try
            {
                BundleResume = savedInstanceState;
                _view = view;
                // Bottom navigation stays hidden until ShowSuccess or ShowServiceError turns it
                // back on.
                ShowBottomNav(false);
                // The presenter and loading dialog must exist before the handlers that use them.
                // SetFieldsEvents and SetUpSplitViews rely on controls already found by FindViews.
                presenter = new ResumePresenter(this);
                loadingDialog = new LoadingDialog(Activity);
                SetFieldsEvents();
                SetNavController(view);
                ToolbarConfig();
                SetUpSplitViews();
                SetBackButtonAction(Actions.EXIT);

                // FirstTimeResume is cleared below, so the login analytics and fingerprint offer
                // run once per login rather than on every return to this screen.
                bool login = functions.DataManager.FirstTimeResume;
                if (login)
                {
                    // Silent logins are tracked but never offered fingerprint enrolment; only the
                    // strong-login branch calls FingerPrint.
                    if (functions.DataManager.LoginSilent)
                    {
                        // analytics
                        Dictionary<string, string> contextData = new Dictionary<string, string>()
                    {
                        { "loginNature", "silent" },
                    };
                        AdobeHelper.TrackEventLogin("loginOK", contextData);
                    }
                    else
                    {
                        //analytics 
                        Dictionary<string, string> contextData = new Dictionary<string, string>()
                    {
                        { "loginNature", "strong"},
                    };
                        AdobeHelper.TrackEventLogin("loginOK", contextData);
                        FingerPrint();
                    }
                    functions.DataManager.FirstTimeResume = false;
                    // The fingerPrintRegister preference is dropped on the first summary after
                    // either kind of login.
                    RemoveFingerPrintRegister();
                }
                SupplyPrincipal supply = functions.DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
                // Reloads remotely when the last refresh is over 30 minutes old or nothing is
                // cached. With RefreshResume at 10:00 and now 10:31, 10:30 < 10:31, so data is
                // fetched and the timestamp reset; at 10:20 the cached copy is used.
                if (functions.DataManager.RefreshResume.AddMinutes(30) < System.DateTime.Now || functions.DataManager.CacheResume_RIO == null)
                {
                    functions.DataManager.RefreshResume = System.DateTime.Now;
                    viewStateComponent.ExecuteMethod(presenter.GetResumeData);
                }
                else
                {

                    // Reached only with CacheResume_RIO non-null and a refresh younger than 30
                    // minutes, so the local load runs whether or not a principal supply with
                    // general data is stored.
                    if (supply == null || supply.SupplyGeneralDataBR_RIO == null)
                    {
                        if (functions.DataManager.CacheResume_RIO != null)
                            viewStateComponent.ExecuteMethod(presenter.GetResumeDataLocal);
                    }
                    else
                        viewStateComponent.ExecuteMethod(presenter.GetResumeDataLocal);
                }

                //Adobe
                AdobeHelper.TrackScreen(true, "FROM_PRIVATE_HOME", string.Empty, BradeLia.Droid.Modules.AdobeAnalytics.LevelAction.action, "", "level2", null);
            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// Static entry for opening the contact preview without a fragment instance; it uses the
        /// view stored by the latest OnViewCreated.
        /// </summary>
        public static void navigationContact()
        {
            var navController = Navigation.FindNavController(_view);
            navController.Navigate(Resource.Id.contactPreview_fragment, null);

        }

        /// <summary>
        /// The supply card opens the supply list with origin SELECT_SUPPLY; the other two cards
        /// open the subscription and debts-fees screens.
        /// </summary>
        void SetFieldsEvents()
        {
            principalSupplyComponent.OnClick(() =>
            {
                NavigateToSupplyList("SELECT_SUPPLY");
            });

            invoiceSuscribeCardView.Click += (s, e) =>
            {
                NavigateToVirtualInvoiceSubscribe();
            };

            debtsFeesCardView.Click += (s, e) =>
            {
                NavigateToVirtualDebtsFees();
            };
        }

        void ToolbarConfig()
        {
            customToolbar.SetTitle(Context.Resources.GetString(Resource.String.username));
            customToolbar.ShowBackButton(false);
        }

        /// <summary>
        /// Each sub-view finds its own controls inside the shared scroll view, so this must run
        /// after FindViews. The debts and options parts call back into this fragment through their
        /// container interfaces.
        /// </summary>
        void SetUpSplitViews()
        {
            resumeUserInfo = new ResumeUserInfo(resumeMainScrollView, Resources);
            resumeInfoDebts = new ResumeInfoDebts(Activity, resumeMainScrollView, this);
            resumeOtherOptions = new ResumeOtherOptions(resumeMainScrollView, this);
        }

        /// <summary>
        /// Fills user info, the principal supply and debts in that order, and passes success only
        /// to the debts part; any exception is rethrown to the caller.
        /// </summary>
        void InitSplitViews( bool success)
        {
            try
            {
                resumeUserInfo.InitResumeInfoUser();
                principalSupplyComponent.ShowSupplyInfo();
                resumeInfoDebts.InitResumeInfoDebts(success);
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        public void OnOffSuscribeInvoice(bool on)
        {
            invoiceSuscribeCardView.Visibility = on ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// ShowModalDebtsFeeResume is a one-shot flag: the modal shows once and the flag is
        /// cleared, whatever the value of visible.
        /// </summary>
        public void OnOffDebtsFees(bool visible)
        {
            debtsFeesCardView.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
            if (functions.DataManager.ShowModalDebtsFeeResume == true)
            {
                ShowDialogDebtsFees();//MODAL                    
                functions.DataManager.ShowModalDebtsFeeResume = false;

            }
        }

        public void ShowConsentTerms()
        {

            consentTermsCardView.Visibility = ViewStates.Visible;
        }

        public void ShowResumeContent( bool success)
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

        /// <summary>
        /// Historical consumption and historical invoices also send an analytics screen event;
        /// historical payments does not.
        /// </summary>
        public void NavigateToHistoricalConsumption()
        {
            Navigate(Resource.Id.consumptionHistorical_fragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
            //Adobe
            AdobeHelper.TrackScreen(true, "FROM_SUMMARY_TO_CONSUMPTION_HISTORY", string.Empty, LevelAction.action, "", "level2", null);
        }

        /// <summary>
        /// Marks the target as a registration coming from the private summary; both keys remain in
        /// the shared bundle afterwards.
        /// </summary>
        public void NavigateToVirtualInvoiceSubscribe()
        {
            bundle.PutBoolean("ISREGISTER", true);
            bundle.PutString("ORIGIN", "FROM_PRIVATE_SUMMARY");
            Navigate(Resource.Id.virtualInvoiceSubscription_fragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle).Execute();
        }

        /// <summary>
        /// Passes the shared bundle as it stands, with whatever keys earlier navigations left in
        /// it.
        /// </summary>
        public void NavigateToVirtualDebtsFees()
        {
            Navigate(Resource.Id.virtualDebtsFees_fragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle).Execute();
        }

        public void NavigateToSupplyList(string origin)
        {
            bundle.PutString("ORIGIN", origin);
            Navigate(Resource.Id.supplyList_fragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle).Execute();
        }

        public void NavigateToHistoricalInvoice()
        {
            Navigate(Resource.Id.invoicesHistorical_fragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
            //Adobe
            AdobeHelper.TrackScreen(true, "FROM_SUMMARY_TO_HISTORICAL_INVOICE", string.Empty, LevelAction.action, "", "level2", null);
        }

        public void NavigateToHistoricalPayment()
        {
            Navigate(Resource.Id.paymentsHistorical_fragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();

        }

        public void NavigateToReportNoLight()
        {
            bundle.PutString("ORIGIN", "PRIVATE_REPORT_NO_LIGHT");
            bundle.PutString("RESUME", "FROM_RESUME");
            Navigate(Resource.Id.reportNoLight_fragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle).Execute();
        }

        public void NavigateToMeterReading()
        {
            Navigate(Resource.Id.itemMeterReadingFragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).Execute();
        }

        public void NavigateToMyData()
        {
            bundle.PutString("ORIGIN", "MY_DATA");
            Navigate(Resource.Id.supplyList_fragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle).Execute();
        }

        /// <summary>
        /// The direct-payment branch builds a fresh local Bundle, so none of the shared bundle's
        /// keys reach the payment screen.
        /// </summary>
        public void NavigateToPayment(bool showSuppliesList)
        {
            if (showSuppliesList)
            {
                NavigateToSupplyList("PRIVATE_PAYMENT");

            }
            else
            {
                Bundle bundle = new Bundle();
                bundle.PutString("KEY_ORIGIN_NAV", "FROM_PRIVATE_SUMMARY");
                bundle.PutString("ORIGIN", "PRIVATE_PAYMENT");
                Navigate(Resource.Id.itemPayment_fragment).SetAnimation(NavigationAnims.AnimType.DEFAULT).SetExtra(bundle).Execute();
            }
        }

        /// <summary>
        /// Both end states, this one and ShowSuccess, re-show the bottom navigation that
        /// OnViewCreated hid.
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

        /// <summary>
        /// The first modal appears when any contact field is empty or the last confirmation was
        /// remember-later (2) or after-six-months (3); a value of 1 with all fields set shows
        /// nothing. modalDataConfirmation must be non-null whenever all three fields are filled,
        /// because Equals is then called on it.
        /// </summary>
        public void ModalContactShow(string phoneNumber, string prefix, string email, string modalDataConfirmation)
        {
            if (string.IsNullOrEmpty(phoneNumber) || string.IsNullOrEmpty(prefix) || string.IsNullOrEmpty(email) || modalDataConfirmation.Equals(AFTER_SIX_MONTHS) || modalDataConfirmation.Equals(REMEMBER_LATER))
            {
                modalContactFragment = new ModalContactFragment(phoneNumber, prefix, email, ModalZeroBtnYes, ModalZeroBtnNo, ModalZeroBtnRemember);
                modalContactFragment.Show(Activity.SupportFragmentManager, nameof(ModalContactFragment));
            }
        }

        /// <summary>
        /// Yes sends code 1 without awaiting the result and leaves the loading dialog up;
        /// OpenModalOne is the method here that hides it.
        /// </summary>
        private void ModalZeroBtnYes()
        {
            modalContactFragment.Dismiss();
            loadingDialog.ShowDialog();
            presenter.CallSetDataConfirmationService(YES_BUTTON).ConfigureAwait(true);
        }

        /// <summary>
        /// No skips the service call and opens My Data with the contact-data section flagged.
        /// </summary>
        private void ModalZeroBtnNo()
        {
            modalContactFragment.Dismiss();
            bundle.PutBoolean("OPEN_CONTACT_DATA", true);
            bundle.PutBoolean("OPEN_CONSENT_TERMS", false);
            NavigateToMyData();
        }

        /// <summary>
        /// Sends code 2, which ModalContactShow later treats as a reason to show this modal again.
        /// </summary>
        private void ModalZeroBtnRemember()
        {
            modalContactFragment.Dismiss();
            loadingDialog.ShowDialog();
            presenter.CallSetDataConfirmationService(REMEMBER_LATER).ConfigureAwait(true);
        }

        /// <summary>
        /// Hides the loading dialog in both cases; only a successful confirmation leads to the
        /// update modal, whose No opens the check-info modal in turn.
        /// </summary>
        public void OpenModalOne(bool success)
        {
            loadingDialog.HideDialog();
            if (success)
            {
                modalContactUpdateFragment = new ModalContactUpdateFragment(ModalOneBtnYes, ModalOneBtnNo);
                modalContactUpdateFragment.Show(Activity.SupportFragmentManager, nameof(ModalContactUpdateFragment));
            }
        }

        /// <summary>
        /// Opens My Data with both section flags false.
        /// </summary>
        private void ModalOneBtnYes()
        {
            modalContactUpdateFragment.Dismiss();
            bundle.PutBoolean("OPEN_CONTACT_DATA", false);
            bundle.PutBoolean("OPEN_CONSENT_TERMS", false);
            NavigateToMyData();
        }

        private void ModalOneBtnNo()
        {
            modalContactUpdateFragment.Dismiss();
            modalContactCheckInfoFragment = new ModalContactCheckInfoFragment(ModalTwoBtnYes, ModalTwoBtnNo);
            modalContactCheckInfoFragment.Show(Activity.SupportFragmentManager, nameof(ModalContactCheckInfoFragment));
        }

        /// <summary>
        /// Opens My Data with the consent-terms section flagged; the No button only closes this
        /// last modal.
        /// </summary>
        private void ModalTwoBtnYes()
        {
            modalContactCheckInfoFragment.Dismiss();
            bundle.PutBoolean("OPEN_CONSENT_TERMS", true);
            bundle.PutBoolean("OPEN_CONTACT_DATA", false);
            NavigateToMyData();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }

        private void ModalTwoBtnNo()
        {
            modalContactCheckInfoFragment.Dismiss();
        }

        /// <summary>
        /// Offers fingerprint sign-in at most once. It needs fingerprint hardware, a user who has
        /// not enabled it, and a firstRun preference that is unset or true.
        /// </summary>
        private void FingerPrint()
        {
            FingerprintManagerCompat fingerprintManager = FingerprintManagerCompat.From(Activity);
            // Verifica se o dispositivo possui suporte a leitura de biometria

            if (fingerprintManager.IsHardwareDetected)
            {


                ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(Context);
                // Requires a stored UserSession, since FirstOrDefault returns null when none
                // exists.
                UserSession user = functions.DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
                bool fingerPrintAuth = user.FingerPrint;

                if (prefs.GetBoolean("firstRun", true) && fingerPrintAuth == false)
                {
                    // firstRun is written before the dialog is shown, so closing and confirming
                    // alike prevent it from appearing again.
                    prefs.Edit().PutBoolean("firstRun", false).Commit();
                    Dialog customDialog = new Dialog(Activity, Resource.Style.Theme_Dialog_IOSAlert);
                    customDialog.SetCancelable(false);
                    customDialog.SetContentView(Resource.Layout.modal_warning_message_fingerprint);


                    Button confirmModalBtn = customDialog.FindViewById<Button>(Resource.Id.confirmModalBtn);
                    Button closeModalBtn = customDialog.FindViewById<Button>(Resource.Id.closeModalBtn);
                    TextView titleModal = customDialog.FindViewById<TextView>(Resource.Id.titleTextView);
                    TextView messageTextView = customDialog.FindViewById<TextView>(Resource.Id.messageTextView);

                    messageTextView.Visibility = ViewStates.Visible;

                    messageTextView.Text = Activity.Resources.GetString(Resource.String.message_finger_dialog);
                    titleModal.Text = Activity.Resources.GetString(Resource.String.fingerprint_text_enable_bio_warning);



                    closeModalBtn.SetTextColor(Activity.Resources.GetColor(Resource.Color.colorPrimaryEnum));
                    closeModalBtn.Text = (Activity.Resources.GetString(Resource.String.modal_contact_btn_close));
                    closeModalBtn.Click += (sender, eventArgs) =>
                    {
                        customDialog.Dismiss();
                    };

                    confirmModalBtn.SetTextColor(Activity.Resources.GetColor(Resource.Color.colorPrimaryOrange));
                    confirmModalBtn.Text = (Activity.Resources.GetString(Resource.String.modal_contact_btn_confirm));
                    // Only confirming enables fingerprint; closing leaves the setting off, and
                    // firstRun already blocks a second offer.
                    confirmModalBtn.Click += (sender, eventArgs) =>
                    {
                        functions.ValidationUtility.UpdateFingerPrint(true);
                        customDialog.Dismiss();
                    };

                    customDialog.Window.SetStatusBarColor(Color.Transparent);
                    customDialog.Show();
                }
            }
        }

        /// <summary>
        /// Builds a non-cancelable modal whose body text gets a clickable, coloured range that
        /// closes the dialog and opens the debts-fees screen.
        /// </summary>
        private void ShowDialogDebtsFees()
        {
            Dialog dialog = new Dialog(Activity, Resource.Style.Theme_Dialog_IOSAlert);
            dialog.SetCancelable(false);
            dialog.SetContentView(Resource.Layout.modal_warning_message_alert_debts_fee);

            TextView textDebts = dialog.FindViewById<TextView>(Resource.Id.bodyTextView);
            LinearLayout closeModalBtn = dialog.FindViewById<LinearLayout>(Resource.Id.closeModalLayout);




            SpannableStringBuilder builder = new SpannableStringBuilder();
            var foregroundColor = new ForegroundColorSpan(Color.ParseColor("#FF0F64"));


            // The span is applied to the text the layout already holds, not to a string built
            // here.
            var clickableStyle = new SpannableString(textDebts.Text);
            MyClickableSpan clickableSpan = new MyClickableSpan();
            clickableSpan.Click += v =>
            {
                dialog.Dismiss();
                NavigateToVirtualDebtsFees();

            };


            // Characters 49 up to 61, end exclusive, get both the click handler and the colour;
            // these fixed offsets need layout text at least 61 characters long.
            clickableStyle.SetSpan(clickableSpan, 49, 61, SpanTypes.ExclusiveExclusive);
            clickableStyle.SetSpan(foregroundColor, 49, 61, SpanTypes.ExclusiveExclusive);

            // LinkMovementMethod is what lets the ClickableSpan receive taps on the TextView.
            textDebts.MovementMethod = new Android.Text.Method.LinkMovementMethod();
            textDebts.TextFormatted = clickableStyle;


            closeModalBtn.Click += (sender, eventArgs) =>
            {
                dialog.Dismiss();
            };

            dialog.Show();
        }



        /// <summary>
        /// Only subtitle is put on screen, in a non-cancelable dialog closed by its single button.
        /// </summary>
        public void ShowErrorFingerPrintDialog(string title, string subtitle)
        {
            Dialog customDialog = new Dialog(Activity, Resource.Style.Theme_Dialog_IOSAlert);
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.fingerprint_error);

            Button closeModalBtn = customDialog.FindViewById<Button>(Resource.Id.closeModalBtn);
            TextView subtitleModal = customDialog.FindViewById<TextView>(Resource.Id.messageTextView);

            subtitleModal.Text = subtitle;

            closeModalBtn.SetTextColor(Activity.Resources.GetColor(Resource.Color.colorPrimaryEnum));
            closeModalBtn.Text = (Activity.Resources.GetString(Resource.String.occurrence_report_no_light_accept));
            closeModalBtn.Click += (sender, eventArgs) =>
            {
                customDialog.Dismiss();
            };

            customDialog.Window.SetStatusBarColor(Color.Transparent);
            customDialog.Show();
        }

        public void ShowErrorDebts()
        {
            resumeInfoDebts.ShowErrorDebt();
        }


        /// <summary>
        /// Returns true on the first call for this preference store and false afterwards, because
        /// the flag is cleared before returning: first call true, second call false.
        /// </summary>
        public bool ValidateFirstRunDebtsFee()
        {
            ISharedPreferences prefsDebts = PreferenceManager.GetDefaultSharedPreferences(Context);
            UserSession user = functions.DataManager.RealmInstance.All<UserSession>().FirstOrDefault();


            if (prefsDebts.GetBoolean("firstRunValidateDebts", true))
            {
                prefsDebts.Edit().PutBoolean("firstRunValidateDebts", false).Commit();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears the fingerPrintRegister key; any exception is swallowed so OnViewCreated carries
        /// on loading the summary.
        /// </summary>
        private void RemoveFingerPrintRegister()
        {
            try
            {
                 var sharedPref = PreferenceManager.GetDefaultSharedPreferences(Context);
                 sharedPref.Edit().Remove("fingerPrintRegister").Commit();
                
            }
            catch (System.Exception)
            {
            }
           
        }
    }
}
