/*
 * Runs the screen for subscribing to the virtual invoice, changing its email, or, when reached
 * from automatic-debit registration, submitting that registration together with the invoice
 * subscription. The fragment reads its mode from the navigation arguments: register, modify, or
 * the debit origin. It then fills the email and checkbox and forwards every edit and button press
 * to VirtualInvoiceSubscribePresenter. The presenter calls back through the view interface to
 * validate the email, enable the button and show the result screens. In debit mode it also shares
 * an activity-scoped AutomaticDebitRegistrationVM with other screens, and that view model is reset
 * once a result is shown.
 */
using System.Text.RegularExpressions;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Lifecycle;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Commons;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.FinishProcess;
using JallaRix.Droid.Modules.Commons.TextImageComponent;
using JallaRix.Droid.Modules.Commons.ViewStateComponent;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;
using JallaRix.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceSubscribe.IView;
using JallaRix.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceSubscribe.Presenter;
using JallaRix.Droid.Modules.Utils;
using JallaRix.Droid.Modules.Utils.NavigationAnims;
using Google.Android.Material.TextField;
using Class = Java.Lang.Class;
using ConstraintLayout = AndroidX.ConstraintLayout.Widget.ConstraintLayout;


namespace JallaRix.Droid.Modules.PrivateZone.VirtualInvoice.VirtualInvoiceSubscribe.Fragment
{
    public class VirtualInvoiceSubscribeFragment : BaseFragment, IVirtualInvoiceSubscribeView
    {
        #region Components

        /// <summary>
        /// Views looked up in FindViews; every later method assumes FindViews has run, so none of
        /// these are null.
        /// </summary>
        private CustomToolbar customToolbar;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcess;
        private TextImageComponent textImageComponent;

        #endregion

        /// <summary>
        /// Created in OnViewCreated with this fragment as its view, so its callbacks land back on
        /// the methods below.
        /// </summary>
        private VirtualInvoiceSubscribePresenter presenter;

        private ConstraintLayout termsAndConditionsLayout;
        private EditText emailEditText;
        private AppCompatCheckBox subscribeCheckBox;
        private TextView termsAndConditionsTextView;
        private TextView subscribeTitleText;
        private Button actionButton;
        /// <summary>
        /// One bundle reused for every navigation to the terms screen, so a second visit overwrites
        /// the same keys.
        /// </summary>
        private Bundle bundle;

        /// <summary>
        /// True means first-time subscription: terms must be accepted and the button says continue.
        /// False means modifying the email.
        /// </summary>
        private bool _isRegister;
        /// <summary>
        /// Exposed through the view interface so the presenter can choose between the register and
        /// modify rules.
        /// </summary>
        public bool isRegister
        {
            get { return _isRegister; }
            set { _isRegister = value; }
        }

        /// <summary>
        /// Set from the ORIGIN argument in GetExtras; it switches the title, the submit call and
        /// the result screen to the automatic-debit flow.
        /// </summary>
        private bool fromAutomaticDebitRegistration;

        private string originNav;

        /// <summary>
        /// Only assigned when fromAutomaticDebitRegistration is true, so the debit-only methods
        /// that use it rely on that flag.
        /// </summary>
        private AutomaticDebitRegistrationVM viewModel;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.virtual_invoice_subscribe_information_layout;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.toolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.My_Component_Id);
            finishProcess = view.FindViewById<FinishProcess>(Resource.Id.normal_processFinishLayout);
            termsAndConditionsLayout = view.FindViewById<ConstraintLayout>(Resource.Id.termsAndConditionsLayout);
            subscribeTitleText = view.FindViewById<TextView>(Resource.Id.subscribeTitleText);
            emailEditText = view.FindViewById<EditText>(Resource.Id.emailEditText);
            subscribeCheckBox = view.FindViewById<AppCompatCheckBox>(Resource.Id.subscribeCheckBox);
            termsAndConditionsTextView = view.FindViewById<TextView>(Resource.Id.termsAndConditionsTextView);
            actionButton = view.FindViewById<Button>(Resource.Id.actionButton);
            textImageComponent = view.FindViewById<TextImageComponent>(Resource.Id.textImageComponent);
        }

        /// <summary>
        /// The call order matters: LoadGeneralData must run before GetExtras, which may ask the
        /// presenter for the session email. GetExtras must run before SetView and SetTitle, which
        /// read the flags it sets. Handlers are attached only after the fields are filled, and
        /// ValuesHaveChanged then sets the initial button state by hand.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Null when there are no arguments; it is passed to the presenter and analytics as is.
            originNav  = Arguments?.GetString("ORIGIN");

            presenter = new VirtualInvoiceSubscribePresenter(this, originNav);
            bundle = new Bundle();

            presenter.LoadGeneralData();
            SetNavController(view);
            ShowBottomNav(false);
            GetExtras();
            SetView();
            SetTitle();
            SetInfoComponent();
            SetFieldsEvents();
            presenter.ValuesHaveChanged();
            _isRegister = Arguments.GetBoolean("ISREGISTER");

            // Both branches track the same screen and differ only in the level action: register
            // versus modify.
            if (_isRegister)
            {
                AdobeHelper.TrackScreen(trackLifecycle: true, origin: originNav, state: "1", LevelAction.action, pageName: "home-banner", section: "level2");
            }
            else
            {
                AdobeHelper.TrackScreen(trackLifecycle: true, origin: originNav, state: "1", LevelAction.Up, pageName: "home-banner", section: "level2");
            }

        }

        private void GetExtras()
        {
            _isRegister = Arguments.GetBoolean("ISREGISTER");
            subscribeCheckBox.Checked = Arguments?.GetBoolean("AGREEMENT") ?? false;
            // An EMAIL argument wins over the session email; UserSessionEmail falls back to an
            // empty string.
            emailEditText.Text = Arguments?.GetString("EMAIL") ?? presenter.UserSessionEmail();
            // Only this exact origin string turns on the debit flow; any other or missing origin
            // gives the normal subscribe or modify behaviour.
            fromAutomaticDebitRegistration = Arguments?.GetString("ORIGIN") == "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION";

            if (fromAutomaticDebitRegistration)
            {
                SetViewModel();
            }
        }

        private void SetView()
        {
            // In modify mode the terms layout is hidden, so the checkbox is never shown; the
            // presenter also skips the checkbox check when isRegister is false.
            if (_isRegister)
            {
                subscribeTitleText.Text = Resources.GetString(Resource.String.notebookreader_subscribe_to_virtual_invoice_information_title_txt);
                actionButton.Text = Resources.GetString(Resource.String.RMResources_Continue);
            }
            else
            {
                subscribeTitleText.Text = Resources.GetString(Resource.String.notebookreader_modify_virtual_invoice_information_title_txt);
                actionButton.Text = Resources.GetString(Resource.String.virtual_invoice_modify_button_txt);
                termsAndConditionsLayout.Visibility = ViewStates.Gone;
            }
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(GetString(fromAutomaticDebitRegistration ? Resource.String.old_automatic_payment_title : Resource.String.virtual_invoice_modify_title_txt));
        }

        private void SetViewModel()
        {
            // Scoped to the activity, so this fragment gets the same AutomaticDebitRegistrationVM
            // instance as the other fragments of that activity.
            viewModel = new ViewModelProvider(RequireActivity()).Get(Class.FromType(typeof(AutomaticDebitRegistrationVM))) as AutomaticDebitRegistrationVM;
        }

        private void SetInfoComponent()
        {
            textImageComponent.SetContent(Resources.GetString(Resource.String.virtual_invoice_info_text), Resource.Drawable.desktop)
                .SetAction(NavigateToImportantInfo);
        }

        /// <summary>
        /// The email handler first updates the error state, then the button; the checkbox only
        /// affects the button, which in modify mode ignores it.
        /// </summary>
        private void SetFieldsEvents()
        {
            emailEditText.TextChanged += (sender, args) =>
            {
                presenter.OnEmailChanged();
                presenter.ValuesHaveChanged();
            };
            subscribeCheckBox.CheckedChange += (sender, args) =>
            {
                presenter.ValuesHaveChanged();
            };
            termsAndConditionsTextView.Click += (sender, args) =>
            {
                NavigateToTermsConditions();
            };
            actionButton.Click += (sender, args) =>
            {
                OnActionButton();
            };
        }

        /// <summary>
        /// The presenter call runs inside viewStateComponent.ExecuteMethod; the debit origin
        /// selects the combined debit-plus-invoice submission, otherwise OnAction picks register or
        /// modify.
        /// </summary>
        private void OnActionButton()
        {
            if (fromAutomaticDebitRegistration)
            {
                viewStateComponent.ExecuteMethod(() => presenter.SubmitAutomaticDebitRegistration(emailEditText.Text));
            }
            else
            {
                viewStateComponent.ExecuteMethod(() => presenter.OnAction(emailEditText.Text));
            }
        }

        private void NavigateToTermsConditions()
        {
            // The terms screen gets an empty origin outside the debit flow, plus the current email
            // text.
            bundle.PutString("ORIGIN", fromAutomaticDebitRegistration ? "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION" : string.Empty);
            bundle.PutString("EMAIL", emailEditText.Text);

            Navigate(Resource.Id.action_virtualInvoiceSubscribeFragment_to_virtualInvoiceTermsConditionsFragment)
                .SetAnimation(AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        private void NavigateToImportantInfo()
        {
            Navigate(Resource.Id.action_virtualInvoiceSubscribeFragment_to_virtualInvoiceModalFragment)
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

        /// <summary>
        /// Relies on the Material layout nesting, where the EditText's grandparent is the
        /// TextInputLayout. Hiding clears ErrorEnabled but leaves the old Error text in place.
        /// </summary>
        public void ShowEmailError(bool show)
        {
            var textInputLayout = emailEditText.Parent.Parent as TextInputLayout;

            textInputLayout.ErrorEnabled = show;

            if (show)
            {
                textInputLayout.Error = Resources.GetString(Resource.String.virtual_invoice_email_error_txt);
            }
        }

        public AutomaticDebitRegistrationVM GetViewModel()
        {
            return viewModel;
        }
        /// <summary>
        /// The debit-enrolment texts are set when registering or when the origin is debit
        /// enrolment.
        /// </summary>
        public void ActionSuccess(string caseNumber)
        {
            var automaticDebitTitleText = string.Empty;
            var automaticDebitTitleDesc = string.Empty;
            var automaticDebitProtocol = string.Empty;
            var automaticDebitVitualInvoiceText = string.Empty;
            var automaticDebitTitleDescInvoiceD1 = string.Empty;
            var automaticDebitTitleDesc2 = string.Empty;
            var automaticDebitTitleDescInvoice = string.Empty;


            // Only the subscribe texts are filled for a debit origin. The debit strings are filled
            // too, but only the debit branch below reads them.
            if (_isRegister || fromAutomaticDebitRegistration)
            {
                automaticDebitTitleText = Resources.GetString(Resource.String.virtual_invoice_subscribe_success_title_text);
                automaticDebitTitleDesc = Resources.GetString(Resource.String.virtual_invoice_subscribe_success_txt);
                automaticDebitTitleDescInvoice = Resources.GetString(Resource.String.virtual_invoice_subscribe_success_protocol_txt, caseNumber);
                automaticDebitVitualInvoiceText = Resources.GetString(Resource.String.automatic_debit_txt_supply);
                automaticDebitTitleDescInvoiceD1 = Resources.GetString(Resource.String.automatic_debit_txt_supplyD1);
                automaticDebitTitleDesc2 = Resources.GetString(Resource.String.automatic_debit_txt_register2);
                automaticDebitProtocol = Resources.GetString(Resource.String.automatic_debit_register_success_protocol_txt, caseNumber);
            }
            else
            {
                automaticDebitTitleText = Resources.GetString(Resource.String.virtual_invoice_modify_success_title_text);
                automaticDebitTitleDesc = Resources.GetString(Resource.String.virtual_invoice_modify_success_txt);
                automaticDebitTitleDescInvoice = Resources.GetString(Resource.String.virtual_invoice_modify_success_protocol_txt, caseNumber);

            }

            // With the debit origin, the four debit strings go to the debit result screen and the
            // three title texts are not used.
            if (fromAutomaticDebitRegistration)
            {
                ShowFinishProcessToAutomaticDebitRegistration(automaticDebitVitualInvoiceText, automaticDebitTitleDescInvoiceD1, automaticDebitTitleDesc2, automaticDebitProtocol);
            }
            else
            {
                ShowFinishProcess(automaticDebitTitleText, automaticDebitTitleDesc, automaticDebitTitleDescInvoice);
            }
        }

        private void ShowFinishProcess(string text, string desc, string prot)
        {
            // Registration shows no protocol line. The presenter's register path passes an empty
            // case number, so there would be nothing to show.
            if (_isRegister)
            {
                finishProcess
                    .SetTitle(text)
                    .AddText(desc, false)
                    .AddExitButton()
                    .SetSuccessIcon()
                    .Show(false);
            }
            else
            {
                finishProcess
                    .SetTitle(text)
                    .AddText(desc, false)
                    .AddText(prot, false)
                    .AddExitButton()
                    .SetSuccessIcon()
                    .Show(false);
            }
        }

        /// <summary>
        /// Called with, in order, the supply text, the D1 supply text, the second register text and
        /// the debit protocol; the first becomes the title. The shared view model is reset first.
        /// </summary>
        private void ShowFinishProcessToAutomaticDebitRegistration(string automaticDebitTitleText, string automaticDebitTitleDesc, string automaticDebitTitleDescInvoice, string automaticDebitProtocol)
        {
            CleanViewModel();

            finishProcess
               .SetTitle(automaticDebitTitleText)
               .AddText(automaticDebitTitleDesc, false)
               .AddText(automaticDebitTitleDescInvoice, false)
               .AddText(automaticDebitProtocol, false)
               .AddExitButton()
               .SetSuccessIcon()
               .Show(false);
        }

        /// <summary>
        /// Used when the presenter finds automatic debit already active. The success state is shown
        /// with an info icon, not a success icon, and the shared view model is cleared.
        /// </summary>
        public void ShowAutomaticDebitIsEnabled()
        {
            CleanViewModel();

            viewStateComponent.ShowSuccessState();

            finishProcess
             .SetTitle(Resources.GetString(Resource.String.already_automatic_payment_title))
             .AddText(Resources.GetString(Resource.String.already_automatic_payment_desc), false)
             .AddExitButton()
             .SetInfolIcon()
             .Show(false);
        }

        /// <summary>
        /// Both callers belong to the debit flow, where viewModel has been assigned. The reset
        /// keeps a later debit registration from reusing this request body or these answers.
        /// </summary>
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
        /// Shows the error on any rejection but does not clear it on success; OnEmailChanged clears
        /// it. Input of 64 or more characters is rejected before the pattern is tried, so 63 is the
        /// longest accepted.
        /// </summary>
        public bool IsEmailValidEbilling(string email)
        {
            if (email.Length >= 64)
            {
                ShowEmailError(true);
                return false;
            }

            var isValidEmail = Regex.IsMatch(email, @"^[a-zA-Z0-9]{2,}[a-zA-Z0-9#!%$'&\+-\/=?\^_`{|}~]*@[a-zA-Z0-9]+(-?[a-zA-Z0-9]+)*(\.[a-zA-Z0-9]+)+$");

            if (!isValidEmail)
            {
                ShowEmailError(true);
                return false;
            }

            return true;
        }
    }
}
