/*
 * Drives the e-mail screen used to subscribe to the virtual invoice, to change the invoice e-mail,
 * or to finish an automatic-debit registration. OnViewCreated reads the navigation arguments and
 * builds the presenter. It then configures the view from the ISREGISTER and ORIGIN flags, so the
 * presenter must exist before GetExtras asks it for the session e-mail. Field events call back
 * into the presenter, which validates through IsEmailValidEbilling and enables the button through
 * EnableButton. The action button hands the typed e-mail to the presenter, which later calls
 * ActionSuccess, ShowServiceError or ShowAutomaticDebitIsEnabled to show a FinishProcess result.
 */
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Lifecycle;
using Android.Content.Res;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.TextImageComponent;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;
using BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceSubscribe.IView;
using BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceSubscribe.Presenter;
using Google.Android.Material.TextField;
using Newtonsoft.Json;
using System;
using System.Text.RegularExpressions;
using static BradeLia.Droid.Modules.Utils.NavigationAnims;

namespace BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceSubscribe.Fragment
{
    public class VirtualInvoiceSubscribeFragment : BaseFragment, IVirtualInvoiceSubscribeView
    {

        CustomToolbar customToolbar;

        ViewStateComponent viewStateComponent;

        FinishProcess finishProcess;

        TextImageComponent textImageComponent;

        VirtualInvoiceSubscribePresenter presenter;

        ConstraintLayout termsAndConditionsLayout;

        EditText emailEditText;

        AppCompatCheckBox subscribeCheckBox;

        TextView termsAndConditionsTextView;

        TextView subscribeTitleText;

        Button actionButton;

        /// <summary>
        /// Reused for every navigation to the terms screen; NavigateToTermsConditions overwrites
        /// ORIGIN and EMAIL in it each time.
        /// </summary>
        Bundle bundle;

        private bool _isRegister;

        /// <summary>
        /// True only when the screen was opened from automatic-debit registration.
        /// </summary>
        private bool fromAutomaticDebitRegistration;

        /// <summary>
        /// Raw ORIGIN argument, passed to the presenter and to every analytics call as the screen
        /// origin.
        /// </summary>
        private string originNav;

        /// <summary>
        /// Exposes the register flag to the presenter, which reads it in ValuesHaveChanged and
        /// OnAction to choose between the subscribe flow and the edit flow.
        /// </summary>
        public bool isRegister
        {
            get
            {
                return _isRegister;
            }
            set
            {
                _isRegister = value;
            }
        }

        /// <summary>
        /// Activity-scoped automatic-debit view model; it is set only when
        /// fromAutomaticDebitRegistration is true and stays null otherwise.
        /// </summary>
        private AutomaticDebitRegistrationVM viewModel;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.virtual_invoice_subscribe_fragment;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcess = view.FindViewById<FinishProcess>(Resource.Id.finishProcess);
            termsAndConditionsLayout = view.FindViewById<ConstraintLayout>(Resource.Id.termsAndConditionsLayout);
            subscribeTitleText = view.FindViewById<TextView>(Resource.Id.subscribeTitleText);
            emailEditText = view.FindViewById<EditText>(Resource.Id.emailEdittext);
            subscribeCheckBox = view.FindViewById<AppCompatCheckBox>(Resource.Id.termsAndConditionsCheckbox);
            termsAndConditionsTextView = view.FindViewById<TextView>(Resource.Id.termsAndConditionsTextView);
            actionButton = view.FindViewById<Button>(Resource.Id.actionButton);
            textImageComponent = view.FindViewById<TextImageComponent>(Resource.Id.textImageComponent);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            bundle = new Bundle();
            originNav = Arguments?.GetString("ORIGIN");
            presenter = new VirtualInvoiceSubscribePresenter(this, originNav);
            // Loads the session and principal supply first, because GetExtras falls back to the
            // session e-mail.
            presenter.LoadGeneralData();

            SetNavController(view);
            ShowBottomNav(false);
            // GetExtras must run before SetView and SetTitle, which branch on the flags it sets.
            // It also fills the e-mail before SetFieldsEvents attaches TextChanged, so prefilling
            // raises no presenter callback.
            GetExtras();
            SetView();
            SetTitle();
            SetInfoComponent();
            SetFieldsEvents();
            // Sets the initial button state from the prefilled e-mail and checkbox. An invalid
            // prefilled e-mail also shows the field error, because validation goes through
            // IsEmailValidEbilling.
            presenter.ValuesHaveChanged();

            _isRegister = Arguments.GetBoolean("ISREGISTER", false);

            // The register flow is tracked with LevelAction.action and the edit flow with
            // LevelAction.Up.
            if (_isRegister)
            {
                AdobeHelper.TrackScreen(true, originNav, "1", LevelAction.action, "home-banner", "level2");
            }
            else
            {
                AdobeHelper.TrackScreen(true, originNav, "1", LevelAction.Up, "home-banner", "level2");
            }

        }

        private void GetExtras()
        {
            _isRegister = Arguments.GetBoolean("ISREGISTER", false);
            // Restores the agreement and e-mail from the arguments when they are present. With no
            // EMAIL argument, the trimmed session e-mail is used, or an empty string if there is
            // none.
            subscribeCheckBox.Checked = Arguments?.GetBoolean("AGREEMENT", false) ?? false;
            emailEditText.Text = Arguments?.GetString("EMAIL") ?? presenter.UserSessionEmail();
            fromAutomaticDebitRegistration = Arguments?.GetString("ORIGIN") == "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION";
            if (fromAutomaticDebitRegistration)
            {
                SetViewModel();
            }
        }

        private void SetView()
        {
            // The register flow keeps the terms block visible because the checkbox gates the
            // button. The edit flow hides it, and ValuesHaveChanged then ignores the checkbox.
            if (_isRegister)
            {
                subscribeTitleText.Text = Resources.GetString(Resource.String.virtual_invoice_subscribe_title);
                actionButton.Text = Resources.GetString(Resource.String.virtual_invoice_subscribe_button_text);
                return;
            }

            subscribeTitleText.Text = Resources.GetString(Resource.String.virtual_invoice_my_data_title);
            actionButton.Text = Resources.GetString(Resource.String.virtual_invoice_my_data_button_text);
            termsAndConditionsLayout.Visibility = ViewStates.Gone;
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(GetString(fromAutomaticDebitRegistration ? Resource.String.routines_automatic_debit_registration_title : Resource.String.virtual_invoice_subscribe_toolbar_title));
        }

        private void SetViewModel()
        {
            // Scoped to the activity rather than the fragment; the presenter reads the
            // automatic-debit request body from this instance.
            viewModel = new ViewModelProvider(RequireActivity()).Get(Java.Lang.Class.FromType(typeof(AutomaticDebitRegistrationVM))) as AutomaticDebitRegistrationVM;
        }

        private void SetInfoComponent()
        {
            textImageComponent
                .SetContent(Resources.GetString(Resource.String.virtual_invoice_import_doubts), Resource.Drawable.ic_imporant_doubts)
                .SetAction(NavigateToImportantInfo);
        }

        private void SetFieldsEvents()
        {
            // OnEmailChanged updates the error hint, then ValuesHaveChanged recomputes the button
            // state; both run on every text change.
            emailEditText.TextChanged += delegate
            {
                presenter.OnEmailChanged();
                presenter.ValuesHaveChanged();
            };

            subscribeCheckBox.CheckedChange += delegate
            {
                presenter.ValuesHaveChanged();
            };

            termsAndConditionsTextView.Click += delegate
            {
                NavigateToTermsConditions();
            };

            actionButton.Click += delegate
            {
                OnActionButton();
            };
        }

        private void OnActionButton()
        {
            // The automatic-debit origin takes the two-step path (debit request, then invoice
            // subscription) whatever isRegister holds. Any other origin lets the presenter choose
            // between subscribe and edit.
            if (fromAutomaticDebitRegistration)
            {
                viewStateComponent.ExecuteMethod(() => { presenter.SubmitAutomaticDebitRegistration(emailEditText.Text); });
                return;
            }

            viewStateComponent.ExecuteMethod(() => { presenter.OnAction(emailEditText.Text); });
        }

        private void NavigateToTermsConditions()
        {
            // Sends the origin and the current e-mail to the terms screen; an empty ORIGIN marks a
            // flow that is not automatic debit.
            bundle.PutString("ORIGIN", fromAutomaticDebitRegistration ? "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION" : string.Empty);
            bundle.PutString("EMAIL", emailEditText.Text);

            Navigate(Resource.Id.vir_invoice_terms_conditions_fragment)
                .SetAnimation(AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }
        private void NavigateToImportantInfo()
        {
            Navigate(Resource.Id.vir_invoice_important_info_fragment)
                .SetAnimation(AnimType.DEFAULT)
                .Execute();
        }

        public string GetInputEmail()
        {
            return emailEditText.Text;
        }

        public bool CheckboxState()
        {
            return subscribeCheckBox.Checked;
        }

        public void EnableButton(bool enable)
        {
            actionButton.Enabled = enable;
        }

        public void ShowEmailError(bool show)
        {
            // The EditText is expected two levels below a TextInputLayout, and the error is shown
            // on that layout.
            TextInputLayout paiLayout = emailEditText.Parent.Parent as TextInputLayout;
            paiLayout.ErrorEnabled = show;
            // Hiding only disables the error; the previous error text stays set but is not shown.
            if (show)
            {
                paiLayout.Error = Resources.GetString(Resource.String.virtual_invoice_subscribe_error_email);
            }
        }

        public AutomaticDebitRegistrationVM GetViewModel()
        {
            return viewModel;
        }

        /// <summary>
        /// Builds texts for both flows, and the origin flag then picks one. caseNumber fills the protocol
        /// placeholders.
        /// </summary>
        public void ActionSuccess(string caseNumber)
        {
            string titleText = string.Empty;
            string descText = string.Empty;
            string protocol = string.Empty;

            string automaticDebitTitleText = string.Empty;
            string automaticDebitTitleDesc = string.Empty;
            string automaticDebitTitleDescInvoice = string.Empty;
            string automaticDebitProtocol = string.Empty;

            // The automatic-debit texts are filled only in this register branch and stay empty
            // otherwise.
            if (_isRegister)
            {
                titleText = Resources.GetString(Resource.String.virtual_invoice_subscribe_finish_title);
                descText = Resources.GetString(Resource.String.virtual_invoice_subscribe_finish_desc);
                // caseNumber is inserted as the format argument of the protocol string.
                protocol = Resources.GetString(Resource.String.virtual_invoice_subscribe_finish_protocol, caseNumber);

                automaticDebitTitleText = Resources.GetString(Resource.String.routines_automatic_debit_registration_success_title);
                automaticDebitTitleDesc = Resources.GetString(Resource.String.routines_automatic_debit_registration_success_desc);
                automaticDebitTitleDescInvoice = Resources.GetString(Resource.String.routines_automatic_debit_registration_success_invoice_re_run);
                automaticDebitProtocol = Resources.GetString(Resource.String.routines_automatic_debit_protocol_number, caseNumber);
            }
            else
            {
                titleText = Resources.GetString(Resource.String.virtual_invoice_my_data_finish_title);
                descText = Resources.GetString(Resource.String.virtual_invoice_my_data_finish_desc);
                protocol = Resources.GetString(Resource.String.virtual_invoice_my_data_finish_protocol, caseNumber);
            }

            if (fromAutomaticDebitRegistration)
            {
                ShowFinishProcessToAutomaticDebitRegistration(automaticDebitTitleText, automaticDebitTitleDesc, automaticDebitTitleDescInvoice, automaticDebitProtocol);
            }
            else
            {
                ShowFinishProcess(titleText, descText, protocol);
            }
        }

        private void ShowFinishProcess(string text, string desc, string prot)
        {
            // The register flow leaves out the protocol line; the presenter's subscribe path
            // passes an empty case number to ActionSuccess anyway.
            if (_isRegister)
            {
                finishProcess
                     .SetTitle(text)
                     .AddText(desc)
                     .AddExitButton()
                     .SetSuccessIcon()
                     .Show();
                return;
            }

            finishProcess
                     .SetTitle(text)
                     .AddText(desc)
                     .AddText(prot)
                     .AddExitButton()
                     .SetSuccessIcon()
                     .Show();
        }

        private void ShowFinishProcessToAutomaticDebitRegistration(string automaticDebitTitleText, string automaticDebitTitleDesc, string automaticDebitTitleDescInvoice, string automaticDebitProtocol)
        {
            // Clears the activity-scoped view model before showing the result, so a later visit
            // within the same activity does not find the submitted body still set.
            CleanViewModel();
            finishProcess
                .SetTitle(automaticDebitTitleText)
                .AddText(automaticDebitTitleDesc)
                .AddText(automaticDebitTitleDescInvoice)
                .AddText(automaticDebitProtocol)
                .AddExitButton()
                .SetSuccessIcon()
                .Show();
        }

        /// <summary>
        /// Shown when the debit request message contains OPI075. It sets the success state on the
        /// view component, then shows an info-icon finish screen with the fail texts, and clears
        /// the view model as the success path does.
        /// </summary>
        public void ShowAutomaticDebitIsEnabled()
        {
            CleanViewModel();
            viewStateComponent.ShowSuccessState();
            finishProcess
                     .SetTitle(Resources.GetString(Resource.String.routines_automatic_debit_registration_fail_title))
                     .AddText(Resources.GetString(Resource.String.routines_automatic_debit_registration_fail_desc))
                     .AddExitButton()
                     .SetInfolIcon()
                     .Show();
        }

        private void CleanViewModel()
        {
            viewModel.IsAccountHolder = -1;
            viewModel.RegisterAccountByEmail = -1;
            viewModel.NewRequestAutomaticDebitRegistrationBody = null;
        }

        public void ShowServiceError()
        {
            viewStateComponent.ShowFailState();
        }

        public void ShowSuccess()
        {
            viewStateComponent.ShowSuccessState();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }

        /// <summary>
        /// Rejects addresses of 64 characters or more, then checks the pattern. Each rejection also
        /// shows the field error, so callers such as the presenter's validity check make the error
        /// visible as a side effect.
        /// </summary>
        public bool IsEmailValidEbilling(string email)
        {
            if (email.Length >= 64)
            {
                ShowEmailError(true);
                return false;
            }

            if (!Regex.IsMatch(email, @"^[a-zA-Z0-9]{2,}[a-zA-Z0-9#!%$'&\+-\/=?\^_`{|}~]*@[a-zA-Z0-9]+(-?[a-zA-Z0-9]+)*(\.[a-zA-Z0-9]+)+$"))
            {
                ShowEmailError(true);
                return false;
            }

            return true;
        }

    }
}
