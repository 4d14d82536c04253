/*
 * Runs the security-code step of the installation search. It sends a one-time code to the contact
 * chosen earlier and starts a five-minute countdown. The user types the code and submits it
 * through Step4_SearchSecurityCodePresenter, which calls back into this fragment's public methods.
 * Arguments carry state between steps: VALUE becomes the client id, ITEM holds the serialized
 * SearchSupplyModel used for sending and for the descriptions, and ORIGIN picks the title, the
 * resend layout and the next screen. Sending and submitting run through the ViewStateComponent,
 * and the timer plus the showDialog flag decide whether a submission is still accepted.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step4_SearcSecurityData.IView;
using BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step4_SearcSecurityData.Presenter;
using BradeLia.Droid.Modules.Utils.Dialogs;
using Google.Android.Material.Snackbar;
using System.Collections.Generic;
using Common.Values;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.TextField;
using BradeLia.Droid.Modules.AdobeAnalytics;
using Newtonsoft.Json;
using BradeLia.Droid.Modules.Common.SearchSupply;
using Android.Graphics;
using System;

namespace BradeLia.Droid.Modules.PublicZone.ResearchYourInstallation.Step4_SearcSecurityData.Fragment
{
    public class Step4_SearchSecurityCodeFragment : BaseFragment, IStep4_SearchSecurityCodeView
    {
        private ViewStateComponent viewStateComponent;
        private CustomToolbar customtoolbar;
        private Step4_SearchSecurityCodePresenter presenter;
        private TextInputLayout searchInstallationSecurityCodeTextInputLayout;
        private EditText searchInstallationSecurityCodeEditText;
        private TextView searchInstallationSecurityCodeResendCode;
        private TextView timerOtp, searchInstallationSecurityCodeDesc, searchInstallationSecurityCodeDesc2, searchSupplySecurityCodeResendText,
                         searchInstallationSecurityCodeResendCode2, txtResendDescription;
        private Button searchInstallationSecurityCodeSendButton;
        /// <summary>
        /// Countdown helper created in SetFieldEvents. The send button reads its onTime flag, and
        /// both resend methods set it back to true.
        /// </summary>
        Utils.TimerOtpUtil timerManager;
        private LinearLayout linearLayoutRegisterResend;
        /// <summary>
        /// Read from the VALUE argument. It is sent with every code request and with the submitted
        /// code.
        /// </summary>
        private string idClient = null;
        /// <summary>
        /// Set in OnPause. When this fragment instance creates its view again, for example after
        /// returning from the next screen, the code is not sent a second time automatically.
        /// </summary>
        private bool isCodeSended = false;
        private Handler handler = new Handler();

        /// <summary>
        /// True until the timeout dialog has been shown. While false, every tap on the send button
        /// shows the dialog again instead of submitting, until a resend sets it back to true.
        /// </summary>
        private bool showDialog = true;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.Fragment_Step4_SearchSecurityCode;
        }

        public override void FindViews(Android.Views.View view)
        {
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            searchInstallationSecurityCodeTextInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.searchInstallationSecurityCodeTextInputLayout);
            searchInstallationSecurityCodeEditText = view.FindViewById<EditText>(Resource.Id.searchInstallationSecurityCodeEditText);
            searchInstallationSecurityCodeResendCode = view.FindViewById<TextView>(Resource.Id.searchInstallationSecurityCodeResendCode);
            searchInstallationSecurityCodeResendCode2 = view.FindViewById<TextView>(Resource.Id.searchInstallationSecurityCodeResendCode2);
            searchInstallationSecurityCodeDesc = view.FindViewById<TextView>(Resource.Id.searchInstallationSecurityCodeDesc);
            searchInstallationSecurityCodeDesc2 = view.FindViewById<TextView>(Resource.Id.searchInstallationSecurityCodeDesc2);
            searchInstallationSecurityCodeSendButton = view.FindViewById<Button>(Resource.Id.searchInstallationSecurityCodeSendButton);
            searchSupplySecurityCodeResendText = view.FindViewById<TextView>(Resource.Id.registerSupplySecurityCodeResendText);
            linearLayoutRegisterResend = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutRegisterResend);
            timerOtp = view.FindViewById<TextView>(Resource.Id.timerOtp);
            txtResendDescription = view.FindViewById<TextView>(Resource.Id.txtResendDescription);
        }

        /// <summary>
        /// Order matters here. The presenter must exist and the views must be found before the
        /// field events are wired, and idClient must be read before ServicesSendCode uses it.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            presenter = new Step4_SearchSecurityCodePresenter(this);
            FindViews(view);
            SetUpTitle();
            SetFieldEvents();
            GetIdClient();
            SetDescriptions();

            // Only the first view creation sends a code; later ones rely on the code already sent.
            if (!isCodeSended)
                viewStateComponent.ExecuteMethod(ServicesSendCode);

            // Tracks the transaction name passed in by the previous step, when one is present.
            if (!string.IsNullOrEmpty(Arguments.GetString("ADOBE_TRANSACTION")))
                AdobeHelper.TrackEvent(true, Arguments.GetString("ADOBE_TRANSACTION"));
        }

        public override void OnPause()
        {
            base.OnPause();
            isCodeSended = true;
        }

        private void GetIdClient()
        {
            idClient = Arguments.GetString("VALUE");
        }

        public void ShowSnackbar(bool flag)
        {
            // Leaves the loading state even when flag is false, so the form stays usable after a
            // failed send.
            viewStateComponent.ShowSuccessState();

            // flag picks the success or error text, which is shown in a short snackbar over the
            // activity's content view with its text centered.
            string message = flag ? Resources.GetString(Resource.String.search_supply_snackbar_success) : Resources.GetString(Resource.String.search_supply_snackbar_error);
            Snackbar snackBar = Snackbar.Make(RequireActivity().FindViewById(Android.Resource.Id.Content), message, Snackbar.LengthShort);
            var view = snackBar.View;

            Snackbar.SnackbarLayout snackbarLayout = (Snackbar.SnackbarLayout)snackBar.View;
            TextView tv = (TextView)view.FindViewById(Resource.Id.snackbar_text);
            view.TextAlignment = TextAlignment.Center;
            tv.TextAlignment = TextAlignment.Center;
            snackBar.Show();

            Toast.MakeText(Activity.ApplicationContext, message, ToastLength.Long);
        }

        /// <summary>
        /// Same origin-to-title mapping as the step-three screen, except that the completion
        /// origins are not listed here and fall to the empty title.
        /// </summary>
        private void SetUpTitle()
        {
            string title;
            switch (Arguments.GetString("ORIGIN"))
            {
                case ConstantsSettings.ORIGIN_NO_LIGHT:
                    title = Resources.GetString(Resource.String.public_report_no_light_card_title);
                    break;
                case ConstantsSettings.ORIGIN_PUBLIC_PAYMENT:
                    title = Resources.GetString(Resource.String.public_payment_card_title);
                    break;
                case ConstantsSettings.ORIGIN_REGISTER:
                    title = Resources.GetString(Resource.String.register_title);
                    break;
                case ConstantsSettings.ORIGIN_SEARCH_SUPPLY:
                    title = Resources.GetString(Resource.String.register_title);
                    break;
                default:
                    title = string.Empty;
                    break;
            }
            customtoolbar.SetTitle(title);
        }

        private void SetFieldEvents()
        {
            // The label starts at 05:00 to match the countdown. The timer is handed this fragment
            // and the label before Countdown starts.
            timerOtp.Text = "05:00";
            timerManager = new Utils.TimerOtpUtil();
            timerManager.fragmentStep4 = this;
            timerManager.tvTimer = timerOtp;
            timerManager.Countdown();

            // Every edit re-validates. Empty text shows the validation error and disables the send
            // button; any text clears the error and enables the button.
            searchInstallationSecurityCodeEditText.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
            {
                if (!string.IsNullOrEmpty(searchInstallationSecurityCodeEditText.Text))
                {
                    ShowCodeError(false);
                    SetOnOffForm(true);
                }
                else
                {
                    ShowCodeError(true);
                    SetOnOffForm(false);
                }
            };

            // This first resend link is always wired. SetDescriptions hides it for the register
            // origin and wires the second link instead.
            searchInstallationSecurityCodeResendCode.SetTextColor(Activity.Resources.GetColor(Resource.Color.blue_primary));
            searchInstallationSecurityCodeResendCode.Click += (object sender, System.EventArgs e) =>
            {
                ReSendOtp();
            };

            searchInstallationSecurityCodeSendButton.Click += (object sender, System.EventArgs e) =>
            {
                // Submits only while the timer is still on time and the timeout dialog has not yet
                // been shown. Otherwise the dialog opens and showDialog turns false, which blocks
                // submission until a resend.
                if (timerManager.onTime && showDialog)
                {
                    viewStateComponent.ExecuteMethod(ExecuteAction);
                }
                else
                {
                    DialogTimeOut.ViewDialog(Activity, null, null, null, null, this);
                    showDialog = false;
                }
            };
        }

        private void ExecuteAction()
        {
            // Passes the code exactly as typed, without trimming, together with the client id read
            // from VALUE.
            presenter.OnActionButton(idClient, searchInstallationSecurityCodeEditText.Text);
        }

        public void SetOnOffForm(bool flag)
        {
            searchInstallationSecurityCodeSendButton.Enabled = flag;
        }

        /// <summary>
        /// Deserializes the chosen contact from ITEM on every call and resets the error. It then
        /// re-enables the send button and asks the presenter to send a code for that contact and
        /// client id.
        /// </summary>
        private void ServicesSendCode()
        {
            SearchSupplyModel model = JsonConvert.DeserializeObject<SearchSupplyModel>(Arguments?.GetString("ITEM"));
            ShowCodeError(false);
            SetOnOffForm(true);
            presenter.ResendCode(model, idClient);
        }

        public void NavigateToNextStep()
        {
            // Reuses the fragment's own Arguments bundle, so the keys written below also change
            // this fragment's arguments. The USER, PHONE, SURNAME and EMAIL lines write back the
            // values already stored under the same keys. An ORIGIN not matched below navigates
            // nowhere.
            var bundle = Arguments;
            switch (Arguments.GetString("ORIGIN"))
            {
                case ConstantsSettings.ORIGIN_NO_LIGHT:
                    bundle.PutString("CLIENT_ID", idClient);
                    bundle.PutString("ORIGIN", ConstantsSettings.ORIGIN_NO_LIGHT);
                    bundle.PutString("USER", bundle.GetString("USER"));
                    bundle.PutString("PHONE", bundle.GetString("PHONE"));
                    bundle.PutString("SURNAME", bundle.GetString("SURNAME"));
                    bundle.PutString("EMAIL", bundle.GetString("EMAIL"));
                    Navigate(Resource.Id.Step3_PublicZone_ToPublicReportNoLightCompleteData)
                            .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                            .SetExtra(bundle)
                            .Execute();
                    break;
                case ConstantsSettings.ORIGIN_PUBLIC_PAYMENT:
                    bundle.PutString("CLIENT_ID", idClient);
                    bundle.PutString("ORIGIN", ConstantsSettings.ORIGIN_PUBLIC_PAYMENT);
                    bundle.PutString("USER", bundle.GetString("USER"));
                    bundle.PutString("PHONE", bundle.GetString("PHONE"));
                    bundle.PutString("SURNAME", bundle.GetString("SURNAME"));
                    bundle.PutString("EMAIL", bundle.GetString("EMAIL"));
                    Navigate(Resource.Id.Step3_PublicZone_ToPublicReportNoLightCompleteData)
                            .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                            .SetExtra(bundle)
                            .Execute();
                    break;
                // Registration is the only origin that records the step4 screen and goes to the
                // confirm-data screen. It also forwards VALUE, SUPPLYNUM and ITEM, and sets
                // ADOBE_TRANSACTION, the key this screen itself reads on creation.
                case ConstantsSettings.ORIGIN_REGISTER:
                    bundle.PutString("CLIENT_ID", idClient);
                    bundle.PutString("ORIGIN", ConstantsSettings.ORIGIN_REGISTER);
                    bundle.PutString("USER", bundle.GetString("USER"));
                    bundle.PutString("PHONE", bundle.GetString("PHONE"));
                    bundle.PutString("SURNAME", bundle.GetString("SURNAME"));
                    bundle.PutString("EMAIL", bundle.GetString("EMAIL"));
                    bundle.PutString("VALUE", idClient);
                    bundle.PutString("SUPPLYNUM", Arguments.GetString("SUPPLYNUM"));
                    bundle.PutString("ITEM", Arguments?.GetString("ITEM"));
                    bundle.PutString("ADOBE_TRANSACTION", "registration-step3");
                    AdobeTrackRegisterStep4();
                    Navigate(Resource.Id.Step3_PublicZone_ToRegisterConfirmData)
                            .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                            .SetExtra(bundle)
                            .Execute();
                    break;
                // Search-supply also forwards VALUE and SUPPLYNUM, but it uses the same
                // complete-data destination as the other non-register origins.
                case ConstantsSettings.ORIGIN_SEARCH_SUPPLY:
                    bundle.PutString("CLIENT_ID", idClient);
                    bundle.PutString("ORIGIN", ConstantsSettings.ORIGIN_SEARCH_SUPPLY);
                    bundle.PutString("USER", bundle.GetString("USER"));
                    bundle.PutString("PHONE", bundle.GetString("PHONE"));
                    bundle.PutString("SURNAME", bundle.GetString("SURNAME"));
                    bundle.PutString("EMAIL", bundle.GetString("EMAIL"));
                    bundle.PutString("VALUE", idClient);
                    bundle.PutString("SUPPLYNUM", Arguments.GetString("SUPPLYNUM"));
                    Navigate(Resource.Id.Step3_PublicZone_ToPublicReportNoLightCompleteData)
                            .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                            .SetExtra(bundle)
                            .Execute();
                    break;
                case ConstantsSettings.ORIGIN_COMPLETION:
                    bundle.PutString("CLIENT_ID", idClient);
                    bundle.PutString("ORIGIN", ConstantsSettings.ORIGIN_COMPLETION);
                    bundle.PutString("USER", bundle.GetString("USER"));
                    bundle.PutString("PHONE", bundle.GetString("PHONE"));
                    bundle.PutString("SURNAME", bundle.GetString("SURNAME"));
                    bundle.PutString("EMAIL", bundle.GetString("EMAIL"));
                    Navigate(Resource.Id.Step3_PublicZone_ToPublicReportNoLightCompleteData)
                            .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                            .SetExtra(bundle)
                            .Execute();
                    break;
                case "COMPLETIONCONSENTS":
                    bundle.PutString("CLIENT_ID", idClient);
                    bundle.PutString("ORIGIN", "COMPLETIONCONSENTS");
                    bundle.PutString("USER", bundle.GetString("USER"));
                    bundle.PutString("PHONE", bundle.GetString("PHONE"));
                    bundle.PutString("SURNAME", bundle.GetString("SURNAME"));
                    bundle.PutString("EMAIL", bundle.GetString("EMAIL"));
                    Navigate(Resource.Id.Step3_PublicZone_ToPublicReportNoLightCompleteData)
                            .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                            .SetExtra(bundle)
                            .Execute();
                    break;
            }
        }

        /// <summary>
        /// Stops and restarts the countdown, marks the timer on time and re-allows submission. It
        /// then clears the typed code and sends a new code through the view-state component.
        /// </summary>
        public void ReSendOtp()
        {
            timerManager.endCountDown();
            timerManager.Countdown();
            timerManager.onTime = true;
            showDialog = true;
            // Clearing the text fires TextChanged, which shows the error and disables the button;
            // the next two lines undo that.
            searchInstallationSecurityCodeEditText.Text = string.Empty;
            ShowCodeError(false);
            SetOnOffForm(true);
            viewStateComponent.ExecuteMethod(ServicesSendCode);
        }

        /// <summary>
        /// With the default true the error shows. False also clears the message text, so no stale
        /// error stays under the field.
        /// </summary>
        private void ShowCodeError(bool status = true)
        {
            string error_msg = Resources.GetString(Resource.String.search_supply_security_code_validation_error);

            searchInstallationSecurityCodeTextInputLayout.ErrorEnabled = status;
            searchInstallationSecurityCodeTextInputLayout.Error = status ? error_msg : null;
        }

        public void ShowValidationCodeError()
        {
            // Leaves the loading state and marks the code as wrong, keeping the form open for
            // another try.
            viewStateComponent.ShowSuccessState();
            ShowCodeError(true);
        }

        public void ShowServiceError()
        {
            // Enables the component's back button and shows its failure state instead of the form.
            viewStateComponent.ActivateBackButton().ShowFailState();
        }

        /// <summary>
        /// Fixed prelogin registration step4 analytics payload, sent only from the register branch
        /// just before navigating on.
        /// </summary>
        private void AdobeTrackRegisterStep4()
        {
            Dictionary<string, string> trackDictionary = new Dictionary<string, string>();
            trackDictionary.Add("digitalProperty", "app");
            trackDictionary.Add("server", "app-prelogin area");
            trackDictionary.Add("language", "pt");
            trackDictionary.Add("level1", "prelogin-home");
            trackDictionary.Add("level2", "registration");

            trackDictionary.Add("level3", "step4");
            trackDictionary.Add("copyPageName", "app:br:prelogin-home:registration:step4");
            trackDictionary.Add("userStatus", "not logged");
            trackDictionary.Add("processType", "transactional");
            trackDictionary.Add("processName", "registration");
            trackDictionary.Add("userType", "");
            trackDictionary.Add("processSubType", "");
            trackDictionary.Add("processVersion", "");
            trackDictionary.Add("processStepName", "step4");
            trackDictionary.Add("processStepNumber", "4");
            trackDictionary.Add("processEngagement", "");

            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:step4", trackDictionary);
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }

        /// <summary>
        /// Only the register origin changes the layout. The description gets the contact inserted
        /// into an email or phone template chosen by the contact's key, and the resend row is
        /// swapped for the register version.
        /// </summary>
        private void SetDescriptions()
        {
            var origin = Arguments.GetString("ORIGIN");

            if (origin == ConstantsSettings.ORIGIN_REGISTER)
            {
                var model = JsonConvert.DeserializeObject<SearchSupplyModel>(Arguments?.GetString("ITEM"));

                // Keys other than the four contact keys keep the layout's default description
                // text.
                switch (model.keyValue)
                {
                    case ConstantsKeysData.Email:
                        searchInstallationSecurityCodeDesc.Text = string.Format(ConstantsTextBR_RIO.search_supply_security_code_description_email, model.contact);
                        break;
                    case ConstantsKeysData.EmailSecundario:
                        searchInstallationSecurityCodeDesc.Text = string.Format(ConstantsTextBR_RIO.search_supply_security_code_description_email, model.contact);
                        break;
                    case ConstantsKeysData.TelefonoPrincipal:
                        searchInstallationSecurityCodeDesc.Text = string.Format(ConstantsTextBR_RIO.resgister_activation_title_phone, model.contact);
                        break;
                    case ConstantsKeysData.TelefonoSecundario:
                        searchInstallationSecurityCodeDesc.Text = string.Format(ConstantsTextBR_RIO.resgister_activation_title_phone, model.contact);
                        break;
                    default:
                        break;
                }
                searchSupplySecurityCodeResendText.Visibility = ViewStates.Gone;

                // The second resend link is wired only here, so in this fragment ReSendOtpRegister
                // is reachable from the UI only for the register origin.
                searchInstallationSecurityCodeResendCode2.Click += (object sender, System.EventArgs e) =>
                {
                    ReSendOtpRegister();
                };

                searchInstallationSecurityCodeResendCode.Visibility = ViewStates.Gone;

                linearLayoutRegisterResend.Visibility = ViewStates.Visible;
                searchInstallationSecurityCodeDesc2.Visibility = ViewStates.Gone;

                searchInstallationSecurityCodeResendCode2.Text = ConstantsTextBR_RIO.search_supply_security_code_btn_resend2;

                txtResendDescription.Text = ConstantsTextBR_RIO.search_supply_security_code_resend_text2;
            }
        }

        /// <summary>
        /// Turns the register resend link blue and enabled. This and DisableResendButton touch only
        /// the second link, not the default one.
        /// </summary>
        public void EnableResendButton()
        {
            searchInstallationSecurityCodeResendCode2.SetTextColor(Activity.Resources.GetColor(Resource.Color.blue_primary));
            searchInstallationSecurityCodeResendCode2.Enabled = true;
        }

        public void DisableResendButton()
        {
            // Grey text marks the register resend link as unavailable while it is disabled.
            searchInstallationSecurityCodeResendCode2.SetTextColor(Color.Rgb(146, 146, 146));
            searchInstallationSecurityCodeResendCode2.Enabled = false;
        }

        /// <summary>
        /// Same steps as ReSendOtp, reached from the register resend link.
        /// </summary>
        public void ReSendOtpRegister()
        {
            timerManager.endCountDown();
            timerManager.Countdown();
            timerManager.onTime = true;
            showDialog = true;
            searchInstallationSecurityCodeEditText.Text = string.Empty;
            ShowCodeError(false);
            SetOnOffForm(true);
            viewStateComponent.ExecuteMethod(ServicesSendCode);
        }
    }
}
