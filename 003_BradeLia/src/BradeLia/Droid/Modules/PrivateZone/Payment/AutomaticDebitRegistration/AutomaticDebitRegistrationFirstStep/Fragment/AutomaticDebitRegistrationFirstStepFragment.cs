/*
 * Drives the first step of automatic debit registration. It collects a cell phone, an email and
 * whether the user is the account holder; when the user is not, it also collects the holder's name
 * and a CPF or CNPJ document, then moves to the second step. Field events funnel into
 * ButtonEnableStatus, which asks the presenter whether Next may be enabled, and the Get methods
 * expose each field's value through the view interface. State kept across steps lives in an
 * AutomaticDebitRegistrationVM scoped to the activity. The view model is therefore created before
 * the presenter initializes it, and the back path resets it. On creation, the contact fields are
 * prefilled from the stored session.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationFirstStep.IView;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationFirstStep.Presenter;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.TextField;
using Java.Lang;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationFirstStep.Fragment
{
    public class AutomaticDebitRegistrationFirstStepFragment : BaseFragment,
        IAutomaticDebitRegistrationFirstStepView
    {
        #region variables

        #region Presenter

        private AutomaticDebitRegistrationFirstStepPresenter presenter;

        #endregion

        #region Components

        private FinishProcess finishProcessComponent;
        private ViewStateComponent viewStateComponent;

        #endregion

        #region Utils

        private Bundle bundle;

        #endregion

        #region Widgets

        #region CustomToolbar

        private CustomToolbar customToolbar;

        #endregion

        #region Widgets

        private EditText automaticDebitRegistrationCellPhoneEditText;
        private EditText automaticDebitRegistrationEmailEditText;
        private EditText automaticDebitRegistrationNumericEditText;
        private RadioGroup automaticDebitRegistrationIsAccountHolderRadioGroup;
        private EditText automaticDebitRegistrationAccountHolderNameEditText;
        private AndroidX.AppCompat.Widget.AppCompatButton automaticDebitRegistrationNextCompatButton;
        private LinearLayout typeDocumentSelector;
        private ImageView backButton;

        #endregion

        #endregion

        #region ViewModel

        private AutomaticDebitRegistrationVM viewModel;

        #endregion

        #region Spinner

        private Spinner automaticDebitRegistrationTypeDocSpinner;

        #endregion

        #region Resources

        /// <summary>
        /// Equals the -1 that IndexOfChild returns for a view it does not hold, and marks "nothing
        /// chosen" in the view model.
        /// </summary>
        private const int UNSELECTED = -1;
        /// <summary>
        /// Index of the first radio button in the account-holder group.
        /// </summary>
        private const int YES = 0;

        #endregion

        #region Mask

        /// <summary>
        /// Current document mask listener, kept so that it can be removed before a new one is
        /// attached.
        /// </summary>
        private MaskEditUtils mask;

        #endregion

        #endregion

        #region LifeCycle

        public override int ProvideLayoutId() => Resource.Layout.fragment_automatic_debit_registration_first_step;

        public override void FindViews(View view)
        {
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finishProcessComponent);

            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            backButton = customToolbar.FindViewById<ImageView>(Resource.Id.backImageButton);

            automaticDebitRegistrationCellPhoneEditText = view.FindViewById<EditText>(Resource.Id.automaticDebitRegistrationCellPhoneEditText);
            automaticDebitRegistrationEmailEditText = view.FindViewById<EditText>(Resource.Id.automaticDebitRegistrationEmailEditText);
            automaticDebitRegistrationIsAccountHolderRadioGroup = view.FindViewById<RadioGroup>(Resource.Id.automaticDebitRegistrationIsAccountHolderRadioGroup);
            automaticDebitRegistrationAccountHolderNameEditText = view.FindViewById<EditText>(Resource.Id.automaticDebitRegistrationAccountHolderNameEditText);
            automaticDebitRegistrationNextCompatButton = view.FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.automaticDebitRegistrationNextCompatButton);
            typeDocumentSelector = view.FindViewById<LinearLayout>(Resource.Id.typeDocumentSelector);
            automaticDebitRegistrationTypeDocSpinner = view.FindViewById<Spinner>(Resource.Id.automaticDebitRegistrationTypeDocSpinner);
            automaticDebitRegistrationNumericEditText = view.FindViewById<EditText>(Resource.Id.automaticDebitRegistrationNumericEditText);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The presenter must exist before SetFieldsEvents, since the handlers end in
            // ButtonEnableStatus, which reads presenter.ButtonIsEnabled.
            presenter = new AutomaticDebitRegistrationFirstStepPresenter(this);
            bundle = new Bundle();

            SetNavController(view);
            ShowBottomNav(false);

            SetFieldsEvents();
            SetTitle();
            // SetViewModel runs before presenter.InitViewModel. The ItemSelected handler is
            // attached before LoadSpinner sets the adapter, so when the spinner reports its
            // initial selection, TypeDocumentSelected installs the matching mask.
            SetViewModel();
            presenter.InitViewModel();
            LoadSpinner();
            // Only prefills the contact fields from the session.
            ShowSucess();
        }

        private void SetFieldsEvents()
        {
            // Phone, email and holder-name fields re-evaluate the button when focus changes, not
            // on each keystroke. The document field is wired to TextChanged in
            // TypeDocumentSelected.
            automaticDebitRegistrationCellPhoneEditText.FocusChange += (c, e) => { ButtonEnableStatus(); };
            automaticDebitRegistrationEmailEditText.FocusChange += (c, e) => { ButtonEnableStatus(); };
            automaticDebitRegistrationIsAccountHolderRadioGroup.CheckedChange += (c, e) => { AccountHolderCheckedChange(); };
            automaticDebitRegistrationAccountHolderNameEditText.FocusChange += (c, e) => { ButtonEnableStatus(); };
            automaticDebitRegistrationNextCompatButton.Click += (c, e) => { NavigateToAutomaticDebitRegistrationSecondStep(); };
            automaticDebitRegistrationTypeDocSpinner.ItemSelected += (c, e) => { TypeDocumentSelected(); };
            backButton.Click += (c, e) => { OnBackButton(); };
        }

        public override void OnResume()
        {
            base.OnResume();
            // Restores the holder choice kept in the view model, then re-evaluates the button, for
            // example after returning from the second step.
            LoadIsAccountHolder();
            ButtonEnableStatus();
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(GetString(Resource.String.automatic_debit_registration_title));
        }

        private void SetViewModel()
        {
            // Scoped to the activity, so fragments of the same activity get the same instance.
            // This shared instance is what carries data between the steps.
            viewModel = new AndroidX.Lifecycle.ViewModelProvider(RequireActivity())
               .Get(Class.FromType(typeof(AutomaticDebitRegistrationVM))) as AutomaticDebitRegistrationVM;
        }

        private void LoadSpinner()
        {
            // TypeDocumentSelected compares the selected item as a string, so "CNPJ" must stay
            // spelled exactly. Any other value gets the CPF setup.
            var spinnerArray = new System.Collections.Generic.List<string> {
                "CPF", "CNPJ"
            };

            var adapter = new ArrayAdapter(Context,
                Android.Resource.Layout.SimpleSpinnerDropDownItem,
                spinnerArray);

            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            automaticDebitRegistrationTypeDocSpinner.Adapter = adapter;
        }

        private void GetClientProfile()
        {
            // Retry path from ShowError. It starts the presenter's profile request inside the view
            // state component.
            viewStateComponent.ExecuteMethod(() =>
            {
                presenter.GetClientProfileAsync().ConfigureAwait(true);
            });
        }

        private void LoadUserData()
        {
            try
            {
                var session = global::Common.functions.ValidationUtility.GetSession();

                if (session != null)
                {
                    // The success state is shown as soon as a session exists, before the fields
                    // are filled.
                    viewStateComponent.ShowSuccessState();

                    // Email is copied only when it passes EmailIsValid; otherwise the field keeps
                    // its current text.
                    if (session?.userData?.Email?.EmailIsValid() == true)
                    {
                        automaticDebitRegistrationEmailEditText.Text = session?.userData?.Email ?? string.Empty;
                    }

                    // The primary phone is preferred. The secondary phone is used only when the
                    // primary is missing or fails CellPhoneIsValid after Unmask. The unmasked
                    // value is what goes into the field.
                    if (session?.userData?.TelefonoPrincipal?.Unmask()?.CellPhoneIsValid() == true)
                    {
                        automaticDebitRegistrationCellPhoneEditText.Text = session?.userData?.TelefonoPrincipal?.Unmask();
                    }
                    else if (session?.userData?.TelefonoSecundario?.Unmask()?.CellPhoneIsValid() == true)
                    {
                        automaticDebitRegistrationCellPhoneEditText.Text = session?.userData?.TelefonoSecundario?.Unmask();
                    }
                }
                else
                {
                    ShowError();
                    viewStateComponent.ShowFailState();
                }
            }
            catch (System.Exception e)
            {
                // A failure while reading the session shows the same error screen as a missing
                // session.
                ShowError();
                viewStateComponent.ShowFailState();

            }
        }

        private void OnBackButton()
        {
            // Clears the holder choice, the email-registration choice and the built request, so a
            // new entry into the flow starts empty.
            viewModel.IsAccountHolder = UNSELECTED;
            viewModel.RegisterAccountByEmail = UNSELECTED;
            viewModel.NewRequestAutomaticDebitRegistrationBody = null;
        }

        public override bool OnKey(View view, Keycode keyCode, KeyEvent keyEvent)
        {
            // Runs the same reset for each key event received here, then defers to the base
            // handling.
            OnBackButton();
            return base.OnKey(view, keyCode, keyEvent);
        }

        private void TypeDocumentSelected()
        {
            // Only a real change of type stores it in the view model and clears the number.
            // Re-selecting the same type keeps what was typed.
            if (automaticDebitRegistrationTypeDocSpinner.SelectedItem?.ToString() != viewModel.TypeDocument)
            {
                viewModel.TypeDocument = automaticDebitRegistrationTypeDocSpinner.SelectedItem?.ToString();
                HideKeyboard();
                automaticDebitRegistrationNumericEditText.Text = string.Empty;
            }

            // The previous mask is detached first so that masks do not stack on the field.
            automaticDebitRegistrationNumericEditText.RemoveTextChangedListener(mask);

            var item = automaticDebitRegistrationTypeDocSpinner.SelectedItem?.ToString();

            if (item == "CNPJ")
            {
                (automaticDebitRegistrationNumericEditText.Parent.Parent as TextInputLayout).Hint = GetString(Resource.String.personal_data_insert_cnpj);
                // The hint is set on the TextInputLayout, reached as the EditText's grandparent.
                // CNPJ then gets its own mask and input filter bounds.
                mask = new MaskEditUtils(automaticDebitRegistrationNumericEditText, MaskEditUtils.CNPJ_MASK);
                automaticDebitRegistrationNumericEditText.AddTextChangedListener(mask);
                automaticDebitRegistrationNumericEditText.SetFilters(new Android.Text.IInputFilter[] { new InputFilterUtils(0, 18) });
            }
            else
            {
                (automaticDebitRegistrationNumericEditText.Parent.Parent as TextInputLayout).Hint = GetString(Resource.String.personal_data_insert_cpf);
                mask = new MaskEditUtils(automaticDebitRegistrationNumericEditText, MaskEditUtils.CPF_MASK);
                automaticDebitRegistrationNumericEditText.AddTextChangedListener(mask);
                automaticDebitRegistrationNumericEditText.SetFilters(new Android.Text.IInputFilter[] { new InputFilterUtils(0, 14) });
            }

            // Typing in the document field re-evaluates the button on each change.
            automaticDebitRegistrationNumericEditText.TextChanged += (c, e) => { ButtonEnableStatus(); };
        }

        private void AccountHolderCheckedChange()
        {
            var textInputLayout = automaticDebitRegistrationAccountHolderNameEditText.Parent.Parent as TextInputLayout;
            // Any index other than YES shows the holder-name field and the document selector.
            // Index 1 gives Visible, index 0 gives Gone, and -1 from an unresolved selection also
            // gives Visible.
            var visibility = GetRadioButtonSelectedIndex(automaticDebitRegistrationIsAccountHolderRadioGroup) != YES ? ViewStates.Visible : ViewStates.Gone;

            textInputLayout.Visibility = typeDocumentSelector.Visibility = visibility;

            ButtonEnableStatus();
        }

        private void LoadIsAccountHolder()
        {
            var indexAccountHolder = viewModel?.IsAccountHolder ?? UNSELECTED;

            // Only a stored choice is restored. Checking the button fires the group's
            // CheckedChange, which updates visibility and the button.
            if (indexAccountHolder > UNSELECTED)
            {
                (automaticDebitRegistrationIsAccountHolderRadioGroup.GetChildAt(indexAccountHolder) as RadioButton).Checked = true;
            }
        }

        private void NavigateToAutomaticDebitRegistrationSecondStep()
        {
            // LoadViewModel is called while the fields still hold the entered values, before the
            // fragment navigates away.
            presenter.LoadViewModel();
            // The ORIGIN extra goes with the navigation bundle to the next destination.
            bundle.PutString("ORIGIN", "PRIVATE_AUTOMATIC_DEBIT_REGISTRATIONI_INFO");
            Navigate(Resource.Id.registrationAutomaticDebitToRegistrationAutomaticDebitSecondStepAction)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }
        #endregion

        #region Implementations

        public void ButtonEnableStatus()
        {
            // The enabling rule lives in the presenter. The keyboard is hidden only when the
            // button becomes enabled.
            var isEnabled = presenter.ButtonIsEnabled;

            if (isEnabled)
            {
                HideKeyboard();
            }

            automaticDebitRegistrationNextCompatButton.Enabled = isEnabled;
        }

        private int GetRadioButtonSelectedIndex(RadioGroup automaticDebitRegistrationIsAccountHolderRadioGroup)
        {
            // Maps the checked button's id back to its position among the group's children, so the
            // second button gives 1. With nothing checked the id is -1, and the index comes back
            // as -1.
            int selectedId = automaticDebitRegistrationIsAccountHolderRadioGroup.CheckedRadioButtonId;
            RadioButton radioButton = (RadioButton)automaticDebitRegistrationIsAccountHolderRadioGroup.FindViewById(selectedId);

            return automaticDebitRegistrationIsAccountHolderRadioGroup.IndexOfChild(radioButton);
        }

        public string GetCellPhone()
        {
            return automaticDebitRegistrationCellPhoneEditText.Text;
        }

        public string GetEmail()
        {
            return automaticDebitRegistrationEmailEditText.Text;
        }

        public int GetIsAccountHolder()
        {
            return GetRadioButtonSelectedIndex(automaticDebitRegistrationIsAccountHolderRadioGroup);
        }

        public string GetAccountHolderName()
        {
            return automaticDebitRegistrationAccountHolderNameEditText.Text;
        }

        public string GetDocumentType()
        {
            return automaticDebitRegistrationTypeDocSpinner.SelectedItem?.ToString();
        }

        public string GetDocument()
        {
            return automaticDebitRegistrationNumericEditText.Text;
        }

        public AutomaticDebitRegistrationVM GetViewModel()
        {
            return viewModel;
        }

        public void ShowCellPhoneError(bool show, string message)
        {
            var textInputLayout = (automaticDebitRegistrationCellPhoneEditText.Parent.Parent as TextInputLayout);
            textInputLayout.ErrorEnabled = show;
            // Error text is set only when showing. Hiding only turns off ErrorEnabled.
            if (show)
                textInputLayout.Error = message;
        }

        public void ShowEmailError(bool show)
        {
            var textInputLayout = (automaticDebitRegistrationEmailEditText.Parent.Parent as TextInputLayout);
            textInputLayout.ErrorEnabled = show;
            if (show)
                textInputLayout.Error = GetString(Resource.String.personal_data_error_email);
        }

        public void ShowCpfError(bool show)
        {
            // CPF and CNPJ errors share the document field's layout; only the message differs.
            var textInputLayout = (automaticDebitRegistrationNumericEditText.Parent.Parent as TextInputLayout);
            textInputLayout.ErrorEnabled = show;
            if (show)
                textInputLayout.Error = GetString(Resource.String.change_name_error_cpf);
        }

        public void ShowCnpjError(bool show)
        {
            var textInputLayout = (automaticDebitRegistrationNumericEditText.Parent.Parent as TextInputLayout);
            textInputLayout.ErrorEnabled = show;
            if (show)
                textInputLayout.Error = GetString(Resource.String.change_name_error_cnpj);
        }

        public void ShowError()
        {
            viewStateComponent.ShowFailState();
            // Shows the fail state with two choices: retry reloads the client profile, and cancel
            // goes back to the summary screen.
            finishProcessComponent
                .AddPrimaryButton(GetString(Resource.String.full_try_again), () => SubmitAutomaticDebitRegistration())
                .AddSecondaryButton(GetString(Resource.String.full_cancel), () => NavigateToResume())
                .Show(false);

        }

        public void ShowSucess()
        {
            LoadUserData();
        }

        private void SubmitAutomaticDebitRegistration()
        {
            GetClientProfile();
        }

        private void NavigateToResume()
        {
            // Navigates back to the summary with the backward animation, without the extras
            // bundle.
            Navigate(Resource.Id.registrationAutomaticDebitToSummaryAction)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PREVIOUS)
                .Execute();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
        #endregion

    }
}
