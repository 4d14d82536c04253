/*
 * Runs the second step of automatic debit registration. The user picks one bank from a five-column
 * grid and enters agency, account and account digit. They also choose, through a radio group,
 * between direct submission (index 1) and a detour to virtual invoice subscription (index 0).
 * Choices are kept in an activity-scoped AutomaticDebitRegistrationVM, so they survive trips to
 * the info and help screens. CleanViewModel resets them after an outcome, and the back handlers
 * reset the radio choice. The presenter created with this fragment supplies the bank list and the
 * button's enabled state, and runs the submission. The public getters and Show methods expose the
 * form and its outcome to callers outside the fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Content.Res;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using Bussines.Features.PrivateZoneContext.AutomaticDebitRegistration.PostNewRequestAutomaticDebitRegistrationContext.Commands.PostNewRequestAutomaticDebitRegistrationCommand;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.FinishProcess;
using JallaRix.Droid.Modules.Commons.GenericModalDialog;
using JallaRix.Droid.Modules.Commons.Supply.Component;
using JallaRix.Droid.Modules.Commons.ViewStateComponent;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationSecondStep.IView;
using JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationSecondStep.Presenter;
using JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationViewModel;
using JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper;
using JallaRix.Droid.Modules.Utils;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationSecondStep.Fragment
{
    public class AutomaticDebitRegistrationSecondStapFragment : BaseFragment, IAutomaticDebitRegistrationSecondStepView
    {
        /// <summary>
        /// Built in InitAdapter from listImageBanks. Its SelectBank event is subscribed in SetList
        /// before the adapter is attached.
        /// </summary>
        private JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper.ListImageBankAdapter adapter;
        private JallaRix.Droid.Modules.Commons.CustomToolbar.CustomToolbar customToolbar;
        private JallaRix.Droid.Modules.Commons.Supply.Component.PrincipalSupplyComponent principalSupplyComponent;
        private JallaRix.Droid.Modules.Commons.ViewStateComponent.ViewStateComponent viewStateComponent;
        private JallaRix.Droid.Modules.Commons.FinishProcess.FinishProcess finishProcessComponent;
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
        private AutomaticDebitRegistrationSecondStepPresenter presenter;
        private Bundle bundle;
        private GenericModalDialog genericModalDialogBankInfoAlert;
        /// <summary>
        /// Selection lives in each bank's IsSelected flag. GetBank reads it, and
        /// UpdateListImageBank rewrites it in place.
        /// </summary>
        private List<global::JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper.Bank> listImageBanks;
        /// <summary>
        /// The value 1 serves three purposes: the default radio index, the radio index that submits
        /// directly, and the largest selected-bank count GetBank accepts.
        /// </summary>
        private const int IsFirstLoad = 1;
        private const string TAG = "AutomaticDebitRegistrationSecondStapFragment";
        private AutomaticDebitRegistrationVM viewModel;
        /// <summary>
        /// Marks "no radio choice yet" in the view model's RegisterAccountByEmail.
        /// </summary>
        private const int UNSELECTED = -1;
        private ImageView backButton;

        public override int ProvideLayoutId() => Resource.Layout.fragment_automatic_debit_registration;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.automaticDebitRegistrationToolbar);
            principalSupplyComponent = view.FindViewById<PrincipalSupplyComponent>(Resource.Id.automaticDebitRegistrationPrincipalSupplyComponent);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.automaticDebitRegistrationViewStateComponent);
            finishProcessComponent = view.FindViewById<FinishProcess>(Resource.Id.automatticDebitRegistrationFishProcessComponent);
            automaticDebitRegistrationInfo = view.FindViewById<LinearLayout>(Resource.Id.automaticDebitRegistrationInfo);
            automaticDebitRegistrationInfoCadBanco = view.FindViewById<LinearLayout>(Resource.Id.automaticDebitRegistrationInfoCadBanco);
            automaticDebitRegistrationAgencyEditText = view.FindViewById<EditText>(Resource.Id.automaticDebitRegistrationAgencyEditText);
            automaticDebitRegistrationCheckingAccountEditText = view.FindViewById<EditText>(Resource.Id.automaticDebitRegistrationCheckingAccountEditText);
            automaticDebitRegistrationCheckingAccountDigitEditText = view.FindViewById<EditText>(Resource.Id.automaticDebitRegistrationCheckingAccountDigitEditText);
            automaticDebtRegistrationRegisterAccountByEmailRadioGroup = view.FindViewById<RadioGroup>(Resource.Id.automaticDebtRegistrationRegisterAccountByEmailRadioGroup);
            automaticDebitRegistrationSubmitCompatButton = view.FindViewById<AppCompatButton>(Resource.Id.automaticDebitRegistrationSubmitCompatButton);
            automaticDebitRegistrationBanksRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.automaticDebitRegistrationBanksRecyclerView);
            automaticDebitRegistrationHelp = view.FindViewById<ImageView>(Resource.Id.automaticDebitRegistrationHelp);
            backButton = customToolbar.FindViewById<ImageView>(Resource.Id.customToolbarBackButton);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The presenter must exist before any event or OnResume calls ButtonEnableStatus.
            presenter = new AutomaticDebitRegistrationSecondStepPresenter(this);           
            bundle = new Bundle();
            SetNavController(view);
            ShowBottomNav(false);
            SetFieldsEvents();
            SetTitle();
            // The view model is obtained before InitAdapter, so SetImageBank can restore the
            // stored bank choice.
            SetViewModel();
            // InitAdapter creates the adapter that SetList then subscribes to and attaches, so the
            // two must run in this order.
            InitAdapter();
            SetList();
        }

        private void SetFieldsEvents()
        {
            // Agency and account are rechecked when focus changes, while the digit is rechecked on
            // each keystroke.
            automaticDebitRegistrationAgencyEditText.FocusChange += (c, e) => ButtonEnableStatus();
            automaticDebitRegistrationCheckingAccountEditText.FocusChange += (c, e) => ButtonEnableStatus();
            automaticDebitRegistrationCheckingAccountDigitEditText.TextChanged += (c, e) => ButtonEnableStatus();
            automaticDebtRegistrationRegisterAccountByEmailRadioGroup.CheckedChange += (c, e) => 
            {
                RegisterAccountByEmailRadioGroupCheckedChange();
                ButtonEnableStatus();
            };
            automaticDebitRegistrationSubmitCompatButton.Click += (c, e) => ActionButton();
            automaticDebitRegistrationInfo.Click += (c, e) => NavigateToAutomaticDebitRegistrationInfo();
            automaticDebitRegistrationInfoCadBanco.Click += (c, e) => NavigateToAutomaticDebitRegistrationHelp();
            backButton.Click += (c, e) => BackButton();
        }
       

        private void DigitalInvoiceStatus()
        {
            if (presenter.GetDigitalInvoiceStatus() != false)
            {
                (automaticDebtRegistrationRegisterAccountByEmailRadioGroup.Parent as LinearLayout).Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Runs again when the user returns from the info or help screen. The radio choice is
        /// restored first so the enabled check sees it.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            LoadRegisterAccountByEmail();
            ButtonEnableStatus();
        }

        /// <summary>
        /// Checking a button here can raise the group's CheckedChange, which runs the handler wired
        /// in SetFieldsEvents.
        /// </summary>
        private void LoadRegisterAccountByEmail()
        {
            // Restores the stored choice, or starts from index 1 when nothing has been chosen yet.
            int radioButtonID = viewModel.RegisterAccountByEmail > UNSELECTED ? viewModel.RegisterAccountByEmail : IsFirstLoad;
            if (radioButtonID > UNSELECTED)
            {
                // Relies on the radio buttons being direct children at indexes 0 and 1.
                RadioButton radio = (RadioButton)automaticDebtRegistrationRegisterAccountByEmailRadioGroup.GetChildAt(radioButtonID);
                radio.Checked = true;
                // Index 0 gets the send-invoice save label, and any other index gets the plain
                // save label.
                automaticDebitRegistrationSubmitCompatButton.Text = radioButtonID == 0 ? GetString(Resource.String.automatic_debit_registration_save_button_send_invoice) : GetString(Resource.String.automatic_debit_registration_save_button);
            }

        }

        private void SetTitle()
        {
            customToolbar.SetTitle(GetString(Resource.String.automatic_debit_registration));
        }

        private void InitAdapter()
        {
            listImageBanks = presenter.GetBankList();
            SetImageBank(listImageBanks);
            adapter = new ListImageBankAdapter(listImageBanks);
            // Five spans laid out vertically (orientation 1), so banks fill rows of five.
            staggeredGridLayoutManager = new StaggeredGridLayoutManager(5, 1);
            automaticDebitRegistrationBanksRecyclerView.SetLayoutManager(staggeredGridLayoutManager);
        }

        /// <summary>
        /// Restores the selection from the view model. With a positive CodeBank, only the matching
        /// bank is marked, and other flags keep their value from the presenter. With no view model
        /// or CodeBank 0 or below, every bank is marked selected. In that case GetBank returns
        /// eBank.Default until the user taps a bank.
        /// </summary>
        private void SetImageBank(List<global::JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.Helper.Bank> bankList)
        {
            if ((viewModel?.CodeBank ?? 0 )> 0)
            {
                foreach (var bank in bankList)
                {
                    if ((int)bank.Banks == viewModel.CodeBank) bank.IsSelected = true;
                }
            }
            else
            {
                foreach (var bank in bankList)
                {
                    bank.IsSelected = true;
                }
            }


        }
        private void SetList()
        {
            // Subscribing before SetAdapter means taps are handled from the first draw.
            adapter.SelectBank += ImageBankSelected;
            automaticDebitRegistrationBanksRecyclerView.SetAdapter(adapter);
        }

        private void SetViewModel()
        {
            // Scoped to the activity rather than the fragment, so other fragments of the same
            // activity share these values.
            viewModel = new ViewModelProvider(RequireActivity()).Get(Java.Lang.Class.FromType(typeof(AutomaticDebitRegistrationVM))) as AutomaticDebitRegistrationVM;
        }

        /// <summary>
        /// Returns -1 when nothing is checked. CheckedRadioButtonId is then -1, FindViewById(-1)
        /// returns null, and IndexOfChild(null) returns -1.
        /// </summary>
        int GetRadioButtonSelectedIndex(RadioGroup radioGroup)
        {
            var selectedId = radioGroup.CheckedRadioButtonId;
            var radioBtn = (RadioButton)radioGroup.FindViewById(selectedId);
            return radioGroup.IndexOfChild(radioBtn);
        }
        /// <summary>
        /// Resets only the radio choice, so the next visit starts at index 1 again. The chosen bank
        /// is kept.
        /// </summary>
        private void BackButton()
        {
            viewModel.RegisterAccountByEmail = UNSELECTED;
        }

        public override bool OnKey(View view, Keycode keyCode, KeyEvent keyEvent)
        {
            // The reset happens before the base class handles the key.
            if (keyCode == Keycode.Back) { BackButton(); }
            return base.OnKey(view, keyCode, keyEvent);
        }

        /// <summary>
        /// Replaces the list that GetBank and UpdateListImageBank read. The adapter keeps the list
        /// it was built with.
        /// </summary>
        public void SetListImageBank(List<Bank> listImageBanks)
        {
            this.listImageBanks = listImageBanks;
        }

        private void NavigateToAutomaticDebitRegistrationInfo()
        {
            // The info screen's GetExtra matches this ORIGIN value and hides its checkbox and
            // continue button.
            bundle.PutString("ORIGIN", "PRIVATE_AUTOMATIC_DEBIT_REGISTRATIONI_INFO");
            Navigate(Resource.Id.action_automaticDebitRegistrationPreviewInfo)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        private void NavigateToAutomaticDebitRegistrationHelp()
        {
            // This bundle is not attached to this navigation. The value stays in the shared bundle
            // until the next PutString on ORIGIN.
            bundle.PutString("ORIGIN", "PRIVATE_AUTOMATIC_DEBIT_REGISTRATIONI_HELP");
            Navigate(Resource.Id.action_automaticDebitRegistrationPreviewInfo_to_automaticDebitRegistrationHelp)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .Execute();
        }


        public void NavigateToVirtualInvoiceSubscribe()
        {
            // ISREGISTER marks that the subscription screen is reached from registration.
            bundle.PutBoolean("ISREGISTER", true);
            bundle.PutString("ORIGIN", "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION");
            Navigate(Resource.Id.action_private_automaticDebitRegistration_to_virtualInvoiceSubscribePreview)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        private void ImageBankSelected(object sender, Bank bank)
        {
            UpdateListImageBank(bank);
        }

        /// <summary>
        /// Makes the selection single-choice. Example: tapping Santander leaves only Santander with
        /// IsSelected true, stores its enum value as CodeBank, and shows the bank info alert.
        /// CodeBank gets the same value on every pass of the loop.
        /// </summary>
        private void UpdateListImageBank(Bank bank)
        {
            foreach (var item in listImageBanks)
            {
                item.IsSelected = item.Banks == bank.Banks;
                viewModel.CodeBank = (int)bank.Banks;
            }

            if (bank.Banks == eBank.BancoDoBrasil || bank.Banks == eBank.Santander)
            {
                ShowBankInfoAlert();
            }

            // Re-attaching and notifying redraws every cell with its new selected state. The
            // button state is then rechecked.
            automaticDebitRegistrationBanksRecyclerView.SetAdapter(adapter);
            adapter.NotifyDataSetChanged();
            ButtonEnableStatus();
        }

        private void ShowBankInfoAlert()
        {
            var title = GetString(Resource.String.automatic_debit_registration_popup_title);
            var message = GetString(Resource.String.automatic_debit_registration_popup_description);
            // The dismiss callback reads the field when tapped, after the assignment has
            // completed, so it closes this same dialog.
            genericModalDialogBankInfoAlert = new GenericModalDialog(title, message, () => genericModalDialogBankInfoAlert.Dismiss()); 
            genericModalDialogBankInfoAlert.Show(Activity.SupportFragmentManager, AutomaticDebitRegistrationSecondStapFragment.TAG);
        }

        /// <summary>
        /// The presenter's LoadViewModel runs only on a change into index 0. Example: stored -1,
        /// then the user picks 0, so it loads. If OnResume later re-checks 0 while 0 is already
        /// stored, it does not load again. The new index is stored last so that this comparison
        /// sees the previous value.
        /// </summary>
        private void RegisterAccountByEmailRadioGroupCheckedChange()
        {
            var index = GetRadioButtonSelectedIndex(automaticDebtRegistrationRegisterAccountByEmailRadioGroup);
            if (index == 0 && viewModel.RegisterAccountByEmail != 0)
            {
                automaticDebitRegistrationSubmitCompatButton.Text = GetString(Resource.String.automatic_debit_registration_save_button_send_invoice);
                presenter.LoadViewModel();
            }
            else
            {
                automaticDebitRegistrationSubmitCompatButton.Text = GetString(Resource.String.automatic_debit_registration_save_button);
            }
            viewModel.RegisterAccountByEmail = index;
        }

        public void ButtonEnableStatus()
        {
            // The presenter decides. The keyboard is hidden once the form becomes submittable.
            var isEnableButton = presenter.ButtonIsEnabled;
            if (isEnableButton)
            {
                HideKeyboard();
            }
            automaticDebitRegistrationSubmitCompatButton.Enabled = isEnableButton;
        }

        /// <summary>
        /// Left-pads the agency with zeros to four characters. "12" becomes "0012", empty becomes
        /// "0000", and five or more characters stay unchanged.
        /// </summary>
        private string CompleteCharacters()
        {
            var agency = GetAgency();
            while (agency.Length < 4)
            {
                agency = "0" + agency;
            }
            return agency;
        }


        private void ActionButton()
        {         
            // The bank code is looked up from the single selected bank before the form values are
            // copied into the request body held by the view model.
            viewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.Banco = BankUtils.BankCodeList[GetBank()];
            viewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.Agencia = CompleteCharacters();
            viewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.NumeroCuentaBanco = GetCheckingAccount();
            viewModel.NewRequestAutomaticDebitRegistrationBody.InformacionCargaAutomatica.DigitoBancarioCuenta = GetCheckingAccountDigit();

            // Only index 1 submits here. Index 0, and -1 after a reset, go to virtual invoice
            // subscription with the request body already filled.
            if (viewModel.RegisterAccountByEmail == IsFirstLoad)
            {
                SubmitAutomaticDebitRegistration();
            }
            else
            {
                NavigateToVirtualInvoiceSubscribe();
            }
        }

        private void SubmitAutomaticDebitRegistration()
        {
            // The presenter's submission runs through the view state component.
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

        public eBank GetBank()
        {
            // With exactly one bank selected, this returns that bank, and with two or more it
            // returns eBank.Default. With none selected, FirstOrDefault yields null and reading
            // Banks throws, so at least one bank must be selected.
            return listImageBanks.Where(x=>x.IsSelected).ToList().Count <= IsFirstLoad ? listImageBanks.Where(x => x.IsSelected).FirstOrDefault()!.Banks : eBank.Default;
        }

        public AutomaticDebitRegistrationVM GetViewModel()
        {
            return viewModel;
        }

        public void ShowSucess(string numeroCaso)
        {
            // The view model is cleared before the success state is shown. numeroCaso fills the
            // placeholder in the second line of text.
            CleanViewModel();
            viewStateComponent.ShowSuccessState();
            finishProcessComponent.SetTitle(Resources.GetString(Resource.String.finish_process_title_success_automatic_debit_registration))
            .AddText(Resources.GetString(Resource.String.finish_process_title_success_automatic_debit_registration_complement), false)
            .AddText(Resources.GetString(Resource.String.finish_process_title_success_automatic_debit_registration_complement2, numeroCaso), false)
            .AddExitButton()
            .SetSuccessIcon()
            .Show(false);
        }


        public void ShowError()
        {
            viewStateComponent.ShowFailState();
        }

        /// <summary>
        /// Shown with an info icon instead of the success icon. The view model is cleared the same
        /// way as on success.
        /// </summary>
        public void ShowAutomaticDebitIsEnabled()
        {
            CleanViewModel();
            viewStateComponent.ShowSuccessState();
            finishProcessComponent.SetTitle(Resources.GetString(Resource.String.finish_process_title_automatic_debit_registration))
           .AddText(Resources.GetString(Resource.String.finish_process_title_automatic_debit_registration_complement), false)
           .AddExitButton()
           .SetInfolIcon()
           .Show(false);
        }

        /// <summary>
        /// Resets the radio choice and holder flag to -1 and drops the request body. CodeBank is
        /// kept, so SetImageBank preselects that bank on the next visit.
        /// </summary>
        private void CleanViewModel()
        {
            viewModel.IsAccountHolder = -1;
            viewModel.RegisterAccountByEmail = -1;
            viewModel.NewRequestAutomaticDebitRegistrationBody = null;
        }

        public void NavigateToSslAlert()
        {
            // Passes -1 to NavigateToSslException.
            NavigateToSslException(-1);
        }
    }
}
