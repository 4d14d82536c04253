/*
 * Runs the second step of the automatic debit form. It shows a grid of bank logos, agency, account
 * and digit fields, and a radio choice that can be hidden. The presenter reads the entered values
 * back through the public getters. An activity-scoped view model keeps the chosen bank and radio
 * index between visits: OnViewCreated loads it before the bank grid is built, and OnResume
 * restores the radio choice from it. Each field event reruns ButtonEnableStatus. The submit button
 * either opens the digital invoice subscription or starts the presenter's submission, which
 * reports back through ShowSucess, ShowError or ShowAutomaticDebitIsEnabled.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationSecondStep.Presenter;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper;
using BradeLia.Droid.Modules.Utils;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;
using BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationSecondStep.IView;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationSecondStep.Fragment
{
    public class AutomaticDebitRegistrationSecondStapFragment : BaseFragment, IAutomaticDebitRegistrationSecondStepView
    {
        /// <summary>
        /// One bundle is created per view and reused by every navigation, so ORIGIN is overwritten
        /// each time, while ISREGISTER stays in it once put.
        /// </summary>
        private Bundle bundle;
        private ListImageBankAdapter adapter;
        private CustomToolbar customToolbar;
        private PrincipalSupplyComponent principalSupplyComponent;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcessComponent;
        private LinearLayout automaticDebitRegistrationInfo;
        private LinearLayout automaticDebitRegistrationInfoCadBanco;
        private RecyclerView automaticDebitRegistrationBanksRecyclerView;
        private StaggeredGridLayoutManager staggeredGridLayoutManager;
        private EditText automaticDebitRegistrationAgencyEditText;
        private EditText automaticDebitRegistrationCheckingAccountEditText;
        private EditText automaticDebitRegistrationCheckingAccountDigitEditText;
        private RadioGroup automaticDebtRegistrationRegisterAccountByEmailRadioGroup;
        private AppCompatButton automaticDebitRegistrationSubmitCompatButton;
        private ImageView automaticDebitRegistrationHelp;
        private ImageView backButton;
        private AutomaticDebitRegistrationSecondStepPresenter presenter;
        private GenericModalDialog genericModalDialogBankInfoAlert;
        public override int ProvideLayoutId()
        {
            return Resource.Layout.layout_automatic_debit_registration_second_step;
        }
        /// <summary>
        /// GetBank and UpdateListImageBank read and write the IsSelected flags on these Bank
        /// objects.
        /// </summary>
        List<Bank> listImageBanks;

        private const int IsFirstLoad = 1;
        private const string TAG = nameof(AutomaticDebitRegistrationSecondStapFragment);
        AutomaticDebitRegistrationVM viewModel;
        /// <summary>
        /// Marks "no radio choice", the same -1 the presenter's enum uses for UNSELECTED.
        /// </summary>
        private const int UNSELECTED = -1;

        /// <summary>
        /// The back button is looked up inside the toolbar, not the fragment's root view.
        /// </summary>
        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.principalSupplyComponent);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.finishProcess);
            automaticDebitRegistrationInfo = view.FindViewById<LinearLayout>(Resource.Id.automaticDebitRegistrationInfo);
            automaticDebitRegistrationInfoCadBanco = view.FindViewById<LinearLayout>(Resource.Id.automaticDebitRegistrationInfoCadBanco);
            automaticDebitRegistrationAgencyEditText = view.FindViewById<EditText>(Resource.Id.automaticDebitRegistrationAgencyEditText);
            automaticDebitRegistrationCheckingAccountEditText = view.FindViewById<EditText>(Resource.Id.automaticDebitRegistrationCheckingAccountEditText);
            automaticDebitRegistrationCheckingAccountDigitEditText = view.FindViewById<EditText>(Resource.Id.automaticDebitRegistrationCheckingAccountDigitEditText);
            automaticDebtRegistrationRegisterAccountByEmailRadioGroup = view.FindViewById<RadioGroup>(Resource.Id.automaticDebtRegistrationRegisterAccountByEmailRadioGroup);
            automaticDebitRegistrationSubmitCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.automaticDebitRegistrationSubmitCompatButton);
            automaticDebitRegistrationBanksRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.automaticDebitRegistrationBanksRecyclerView);
            automaticDebitRegistrationHelp = view.FindViewById<ImageView>(Resource.Id.automaticDebitRegistrationHelp);
            backButton = customToolbar.FindViewById<ImageView>(Resource.Id.customToolbarButtonBack);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The presenter's constructor reads the stored supply and session records once, so it
            // must exist before DigitalInvoiceStatus and any field event runs.
            presenter = new AutomaticDebitRegistrationSecondStepPresenter(this);

            bundle = new Bundle();
            SetNavController(view);
            ShowBottomNav(false);
            SetFieldsEvents();
            SetTitle();
            // The view model is obtained before InitAdapter, so SetImageBank can restore the
            // stored bank choice.
            SetViewModel();
            InitAdapter();
            // SetList must follow InitAdapter because it subscribes to and attaches the adapter
            // created there.
            SetList();
            DigitalInvoiceStatus();

        }

        private void SetFieldsEvents()
        {
            // Agency and account are rechecked when focus changes, and the digit on each text
            // change.
            automaticDebitRegistrationAgencyEditText.FocusChange += (c, e) => { ButtonEnableStatus(); };
            automaticDebitRegistrationCheckingAccountEditText.FocusChange += (c, e) => { ButtonEnableStatus(); };
            automaticDebitRegistrationCheckingAccountDigitEditText.TextChanged += (c, e) => { ButtonEnableStatus(); };
            // The view model is updated before the recheck, and the presenter's check reads the
            // radio group as it is at that moment.
            automaticDebtRegistrationRegisterAccountByEmailRadioGroup.CheckedChange += (c, e) => { RegisterAccountByEmailRadioGroupCheckedChange(); ButtonEnableStatus(); };
            automaticDebitRegistrationSubmitCompatButton.Click += (c, e) => { ActionButton(); };
            automaticDebitRegistrationInfo.Click += (c, e) => { NavigateToAutomaticDebitRegistrationInfo(); };
            automaticDebitRegistrationInfoCadBanco.Click += (c, e) => { NavigateToAutomaticDebitRegistrationHelp(); };
            backButton.Click += (c, e) => { BackButton(); };
        }

        /// <summary>
        /// Hides the row holding the radio group unless the stored digital invoice status is
        /// exactly false. A null status (no record) hides it too, and the presenter then skips the
        /// radio check.
        /// </summary>
        private void DigitalInvoiceStatus()
        {
            bool? digitalInvoiceStatus = presenter.GetDigitalInvoiceStatus();
            if (digitalInvoiceStatus != false)
            {
                LinearLayout parent = automaticDebtRegistrationRegisterAccountByEmailRadioGroup.Parent as LinearLayout;
                parent.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Restores the saved radio choice first, so the enablement check sees it.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            LoadRegisterAccountByEmail();
            ButtonEnableStatus();
        }

        private void LoadRegisterAccountByEmail()
        {
            // A null view model or a stored -1 leaves the radio group untouched. Index 0 checks
            // the first child and shows the with-signature label, and any other index shows the
            // without-signature label.
            int index = viewModel?.RegisterAccountByEmail ?? UNSELECTED;
            if (index > UNSELECTED)
            {
                ((RadioButton)automaticDebtRegistrationRegisterAccountByEmailRadioGroup.GetChildAt(index)).Checked = true;
                automaticDebitRegistrationSubmitCompatButton.Text = index == 0 ? GetString(Resource.String.AutomaticDebitRegistrationSecondStepViewFragment_automaticDebitRegistrationWithSignature) : GetString(Resource.String.AutomaticDebitRegistrationSecondStepViewFragment_automaticDebitRegistrationWithoutSignature);
            }
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(GetString(Resource.String.PrivateZone_PaymentPix_StepPix1_Title));
        }

        /// <summary>
        /// Selection flags are set before the adapter is built. The grid is a vertical staggered
        /// layout with six columns.
        /// </summary>
        private void InitAdapter()
        {
            listImageBanks = presenter.GetBankList();
            SetImageBank(listImageBanks);
            adapter = new ListImageBankAdapter(listImageBanks);
            staggeredGridLayoutManager = new StaggeredGridLayoutManager(6, StaggeredGridLayoutManager.Vertical);
            automaticDebitRegistrationBanksRecyclerView.SetLayoutManager(staggeredGridLayoutManager);
        }

        /// <summary>
        /// When a bank code was stored earlier (greater than 0), only the matching banks are
        /// flagged. Otherwise every bank is flagged, so GetBank returns Default (with more than one
        /// bank in the list) and the button stays disabled until the user taps one.
        /// </summary>
        private void SetImageBank(List<Bank> bankList)
        {
            if (viewModel?.CodeBank > 0)
            {
                foreach (Bank item in bankList)
                {
                    if ((int)item.Banks == viewModel.CodeBank) { item.IsSelected = true; }
                }
                return;
            }

            foreach (Bank item in bankList)
            {
                item.IsSelected = true;
            }
        }

        private void SetList()
        {
            adapter.SelectBank += ImageBankSelected;
            automaticDebitRegistrationBanksRecyclerView.SetAdapter(adapter);
        }

        private void SetViewModel()
        {
            // Scoping the provider to the activity gives every fragment of that activity the same
            // view model instance.
            viewModel = new ViewModelProvider(RequireActivity()).Get(Java.Lang.Class.FromType(typeof(AutomaticDebitRegistrationVM))) as AutomaticDebitRegistrationVM;
        }

        /// <summary>
        /// Returns the checked button's position among the group's children, and the presenter
        /// treats -1 as no choice.
        /// </summary>
        private int GetRadioButtonSelectedIndex(RadioGroup radioGroup)
        {
            var radioButtonID = radioGroup.CheckedRadioButtonId;
            var radioButton = (RadioButton)radioGroup.FindViewById(radioButtonID);
            return radioGroup.IndexOfChild(radioButton);
        }

        /// <summary>
        /// Clears the radio choice so it is not restored on a later visit. The toolbar back button
        /// and the hardware back key both run it.
        /// </summary>
        private void BackButton()
        {
            viewModel.RegisterAccountByEmail = UNSELECTED;
        }

        public override bool OnKey(View view, Keycode keyCode, KeyEvent keyEvent)
        {
            // Runs for the back key only, before normal key handling.
            if (keyCode == Keycode.Back) { BackButton(); }
            return base.OnKey(view, keyCode, keyEvent);
        }

        /// <summary>
        /// Replaces the list that GetBank and UpdateListImageBank use, without touching the
        /// adapter.
        /// </summary>
        public void SetListImageBank(List<Bank> listImageBanks)
        {
            this.listImageBanks = listImageBanks;
        }

        private void NavigateToAutomaticDebitRegistrationInfo()
        {
            bundle.PutString("ORIGIN", "PRIVATE_AUTOMATIC_DEBIT_REGISTRATIONI_INFO");
            Navigate(Resource.Id.action_automaticDebitRegistrationSecondStap_to_AutomaticDebitRegistrationInfoHelp)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        private void NavigateToAutomaticDebitRegistrationHelp()
        {
            bundle.PutString("ORIGIN", "PRIVATE_AUTOMATIC_DEBIT_REGISTRATIONI_HELP");
            Navigate(Resource.Id.action_Automatic_Debit_Registration_Second_Step_to_Account_Bank_Help)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .Execute();
        }

        /// <summary>
        /// Reached from ActionButton when radio index 0 is chosen; the target screen receives
        /// ISREGISTER true and this flow's ORIGIN.
        /// </summary>
        public void NavigateToVirtualInvoiceSubscribe()
        {
            bundle.PutBoolean("ISREGISTER", true);
            bundle.PutString("ORIGIN", "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION");
            Navigate(Resource.Id.action_Automatic_Debit_Registration_Second_Step_to_Virtual_Invoice_Subscribe)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        private void ImageBankSelected(object sender, Bank bank)
        {
            UpdateListImageBank(bank);
        }

        /// <summary>
        /// Leaves only the tapped bank flagged and stores its code so SetImageBank can restore it.
        /// Two banks (Banco do Brasil, Santander) also open an info dialog. The adapter is
        /// reattached and notified so the grid redraws, then the button is rechecked; e.g. tapping
        /// Santander unflags every other bank, stores its code and shows the alert.
        /// </summary>
        private void UpdateListImageBank(Bank bank)
        {
            foreach (Bank item in listImageBanks)
            {
                item.IsSelected = item.Banks == bank.Banks;
                viewModel.CodeBank = (int)bank.Banks;
            }

            if (bank.Banks == eBank.BancoDoBrasil || bank.Banks == eBank.Santander)
            {
                ShowBankInfoAlert();
            }

            automaticDebitRegistrationBanksRecyclerView.SetAdapter(adapter);
            adapter.NotifyDataSetChanged();
            ButtonEnableStatus();
        }

        private void ShowBankInfoAlert()
        {
            string strTitle = GetString(Resource.String.PrivateZone_Payment_AutomaticDebit_RegistrationOn_BankInfoAlert_Title);
            string strText = GetString(Resource.String.PrivateZone_Payment_AutomaticDebit_RegistrationOn_BankInfoAlert_Text);
            // The dialog is kept in a field so its own button callback can dismiss it.
            genericModalDialogBankInfoAlert = new GenericModalDialog(strTitle, strText, () =>
            {
                genericModalDialogBankInfoAlert.Dismiss();
            });
            genericModalDialogBankInfoAlert.Show(Activity.SupportFragmentManager, TAG);
        }

        /// <summary>
        /// Compares with the stored value before overwriting it, so presenter.LoadViewModel only
        /// runs when switching to index 0 from another value, filling the request body with the
        /// current form. Any other index only changes the button label.
        /// </summary>
        private void RegisterAccountByEmailRadioGroupCheckedChange()
        {
            int index = GetRadioButtonSelectedIndex(automaticDebtRegistrationRegisterAccountByEmailRadioGroup);
            if (index == 0 && viewModel.RegisterAccountByEmail != 0)
            {
                automaticDebitRegistrationSubmitCompatButton.Text = GetString(Resource.String.AutomaticDebitRegistrationSecondStepViewFragment_automaticDebitRegistrationWithSignature);
                presenter.LoadViewModel();
            }
            else
            {
                automaticDebitRegistrationSubmitCompatButton.Text = GetString(Resource.String.AutomaticDebitRegistrationSecondStepViewFragment_automaticDebitRegistrationWithoutSignature);
            }
            viewModel.RegisterAccountByEmail = index;
        }


        /// <summary>
        /// Hides the keyboard once the presenter reports the form complete, then sets the button
        /// state.
        /// </summary>
        public void ButtonEnableStatus()
        {
            bool status = presenter.ButtonIsEnabled;

            if (status) { HideKeyboard(); }

            automaticDebitRegistrationSubmitCompatButton.Enabled = status;
        }

        /// <summary>
        /// Index 0 opens the digital invoice subscription instead of submitting. Any other value,
        /// including -1 when the radio row is hidden, submits through viewStateComponent, which
        /// runs the presenter's method.
        /// </summary>
        private void ActionButton()
        {
            if (viewModel.RegisterAccountByEmail == 0)
            {
                NavigateToVirtualInvoiceSubscribe();
                return;
            }

            SubmitAutomaticDebitRegistration();
        }

        private void SubmitAutomaticDebitRegistration()
        {
            viewStateComponent.ExecuteMethod(presenter.SubmitAutomaticDebitRegistration);
        }

        public string GetAgency()
        {
            return automaticDebitRegistrationAgencyEditText.Text;
        }

        public string GetCheckingAccount()
        {
            return automaticDebitRegistrationCheckingAccountEditText.Text;
        }

        public string GetCheckingAccountDigit()
        {
            return automaticDebitRegistrationCheckingAccountDigitEditText.Text;
        }

        public int GetRegisterAccountByEmail()
        {
            return GetRadioButtonSelectedIndex(automaticDebtRegistrationRegisterAccountByEmailRadioGroup);
        }


        /// <summary>
        /// More than one flagged bank, or none, returns Default, which the presenter treats as no
        /// valid bank; exactly one returns that bank. E.g. on a first visit every bank is flagged,
        /// so the result is Default.
        /// </summary>
        public eBank GetBank()
        {
            if (listImageBanks.Where(x => x.IsSelected).ToList().Count > 1)
            {
                return eBank.Default;
            }

            if (listImageBanks.Where(x => x.IsSelected).ToList().Count != 0)
            {
                return listImageBanks.Where(x => x.IsSelected).FirstOrDefault().Banks;
            }

            return eBank.Default;
        }

        public AutomaticDebitRegistrationVM GetViewModel()
        {
            return viewModel;
        }

        /// <summary>
        /// Clears account holder, radio choice and request body in the shared view model so the
        /// flow starts fresh. The returned case number fills the third text line.
        /// </summary>
        public void ShowSucess(string numeroCaso)
        {
            CleanViewModel();
            viewStateComponent.ShowSuccessState();
            finishProcessComponent.SetTitle(Resources.GetString(Resource.String.AutomaticDebitRegistration_CompleteForm_Step2_CadastroComProtocolo_Title))
                .AddText(Resources.GetString(Resource.String.AutomaticDebitRegistration_CompleteForm_Step2_CadastroComProtocolo_Description), false)
                .AddText(Resources.GetString(Resource.String.AutomaticDebitRegistration_AutomaticDebitRegistration_CompleteForm_Step2_Text_WithSuccess, numeroCaso), false)
                .AddExitButton()
                .SetSuccessIcon()
                .Show(false);

        }

        public void ShowError()
        {
            viewStateComponent.ShowFailState();
        }

        /// <summary>
        /// Shown when the service reports that automatic debit is already on. It clears the same
        /// view model fields as ShowSucess but uses an info icon.
        /// </summary>
        public void ShowAutomaticDebitIsEnabled()
        {
            CleanViewModel();
            viewStateComponent.ShowSuccessState();
            finishProcessComponent.SetTitle(Resources.GetString(Resource.String.AutomaticDebitRegistration_CompleteForm_Step2_DebitoAutomaticoHabilitado_Title))
                .AddText(Resources.GetString(Resource.String.AutomaticDebitRegistration_CompleteForm_Step2_DebitoAutomaticoHabilitado_Description), false)
                .AddExitButton()
                .SetInfolIcon()
                .Show(false);
        }

        private void CleanViewModel()
        {
            viewModel.IsAccountHolder = UNSELECTED;
            viewModel.RegisterAccountByEmail = UNSELECTED;
            viewModel.NewRequestAutomaticDebitRegistrationBody = null;
        }

        /// <summary>
        /// Called by the presenter's ShowSslExceptionAlert; -1 is passed as the argument.
        /// </summary>
        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
