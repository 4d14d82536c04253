/*
 * Shows the contract's registration data and lets the customer change the document, mother's name,
 * birth date and spouse, while the presenter does the reading and saving. Loading and saving both
 * run through the view state component's ExecuteMethod. ShowForm is not called from this class; it
 * is the IView entry through which a loaded contract arrives. Text and checkbox handlers re-read
 * the presenter's ButtonIsEnabled after each edit, and the Get methods expose the current inputs
 * through the view interface. After a successful save, ShowSuccess clears the cached DTO and loads
 * again, so the form then shows what the service holds.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;
using BradeLia.Droid.Modules.PrivateZone.MyData.IView;
using BradeLia.Droid.Modules.PrivateZone.MyData.Presenter;
using Google.Android.Material.TextField;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.Fragment
{
    /// <summary>
    /// The contract's registration data: name, document and address as read, and the document,
    /// mother's name, birth date and spouse the customer may change. Opened from my data with the
    /// CONTRACT_DTO, or from the consent terms with none (the presenter then reads the contract).
    /// </summary>
    public class MyDataContractFragment : BaseFragment, IMyDataContract
    {
        /// <summary>
        /// Created in OnViewCreated before any handler is attached, because every handler and both
        /// loads go through it.
        /// </summary>
        private MyDataContractPresenter presenter;
        private CustomToolbar customToolbar;
        private ViewStateComponent viewStateComponent;
        private GenericModalDialog genericModalDialog;
        /// <summary>
        /// The DTO handed to CallGetContract at each load. It is set from the bundle once, may be
        /// null from the start, and is cleared after a save.
        /// </summary>
        private ContractDTO contractDTO;

        private EditText myDataContractDocumentTypeEditText;
        private EditText myDataContractDocumentNumberEditText;
        private EditText myDataContractMotherNameEditText;
        private EditText myDataContractBirthDateEditText;
        private CheckBox myDataContractSpouseCheckBox;
        private LinearLayout myDataContractSpouseLayout;
        private EditText myDataContractSpouseNameEditText;
        private EditText myDataContractSpouseCpfEditText;
        private TextInputLayout myDataContractMotherNameLayout;
        private TextInputLayout myDataContractSpouseCpfLayout;
        private AppCompatButton myDataContractSaveButton;

        public override int ProvideLayoutId() => Resource.Layout.my_data_contract;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.myDataContractViewState);
            myDataContractDocumentTypeEditText = view.FindViewById<EditText>(Resource.Id.myDataContractDocumentTypeEditText);
            myDataContractDocumentNumberEditText = view.FindViewById<EditText>(Resource.Id.myDataContractDocumentNumberEditText);
            myDataContractMotherNameEditText = view.FindViewById<EditText>(Resource.Id.myDataContractMotherNameEditText);
            myDataContractBirthDateEditText = view.FindViewById<EditText>(Resource.Id.myDataContractBirthDateEditText);
            myDataContractSpouseCheckBox = view.FindViewById<CheckBox>(Resource.Id.myDataContractSpouseCheckBox);
            myDataContractSpouseLayout = view.FindViewById<LinearLayout>(Resource.Id.myDataContractSpouseLayout);
            myDataContractSpouseNameEditText = view.FindViewById<EditText>(Resource.Id.myDataContractSpouseNameEditText);
            myDataContractSpouseCpfEditText = view.FindViewById<EditText>(Resource.Id.myDataContractSpouseCpfEditText);
            myDataContractMotherNameLayout = view.FindViewById<TextInputLayout>(Resource.Id.myDataContractMotherNameLayout);
            myDataContractSpouseCpfLayout = view.FindViewById<TextInputLayout>(Resource.Id.myDataContractSpouseCpfLayout);
            myDataContractSaveButton = view.FindViewById<AppCompatButton>(Resource.Id.myDataContractSaveButton);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            presenter = new MyDataContractPresenter(this);
            ShowBottomNav(false);
            customToolbar.SetTitle(GetString(Resource.String.my_data_contract_title));
            // Null when the screen was opened without a CONTRACT_DTO or when the stored JSON is
            // null; the first load then runs with null.
            contractDTO = LGPDHelper.FromBundle<ContractDTO>(Arguments, "CONTRACT_DTO");

            // Only these three fields and the checkbox re-check the save button. An edit to the
            // document type or number leaves the button as it was until one of these fires.
            myDataContractMotherNameEditText.TextChanged += (c, e) => ButtonEnableStatus();
            myDataContractBirthDateEditText.TextChanged += (c, e) => ButtonEnableStatus();
            myDataContractSpouseCpfEditText.TextChanged += (c, e) => ButtonEnableStatus();
            myDataContractSpouseCheckBox.CheckedChange += (c, e) =>
            {
                // Unticking hides the spouse inputs but does not clear them; GetSpouseName and
                // GetSpouseCPF then report empty instead.
                myDataContractSpouseLayout.Visibility = HasSpose() ? ViewStates.Visible : ViewStates.Gone;
                ButtonEnableStatus();
            };
            // Each tap goes through the view state component, just like the initial load.
            myDataContractSaveButton.Click += (c, e) => SetContractService();

            ShowReconnectionData();
        }

        /// <summary>
        /// Reads the presenter's ButtonIsEnabled afresh on each call; this class keeps no enable
        /// state of its own.
        /// </summary>
        private void ButtonEnableStatus() => myDataContractSaveButton.Enabled = presenter.ButtonIsEnabled;

        #region IView
        public void ShowError() => viewStateComponent.ShowFailState();

        /// <summary>
        /// After a save the presenter drops its copy and this screen's, so the form is read again.
        /// </summary>
        public void ShowSuccess()
        {
            contractDTO = null;
            // The dismiss callback refers to this field, so the field is assigned before the
            // dialog is shown. The message says the data was updated successfully.
            genericModalDialog = new GenericModalDialog("Dados atualizados com sucesso!", "Ok", () => genericModalDialog.Dismiss());
            genericModalDialog.Show(Activity.SupportFragmentManager, "");
            ShowReconnectionData();
        }

        /// <summary>
        /// Loads the form through the view state, whose retry button loads it again.
        /// </summary>
        public void ShowReconnectionData() => viewStateComponent.ExecuteMethod(() => presenter.CallGetContract(contractDTO).ConfigureAwait(true));

        /// <summary>
        /// Like the load, the save is started inside ExecuteMethod, and the started task is not
        /// awaited anywhere in this class.
        /// </summary>
        public void SetContractService() => viewStateComponent.ExecuteMethod(() => presenter.CallSetContract().ConfigureAwait(true));

        /// <summary>
        /// What is read only shows the "not in our records" text where empty; what may be changed
        /// starts blank there.
        /// </summary>
        public void ShowForm(ContractDTO contractDTO)
        {
            // The CPF field falls back to the CNPJ. With Cpf null or empty and Cnpj "X", it shows
            // "X"; when both are empty, ShowValues shows the records text.
            View.ShowValues((Resource.Id.myDataContractNameEditText, contractDTO.FirstName), (Resource.Id.myDataContractCpfCnpjEditText, string.IsNullOrEmpty(contractDTO.Cpf) ? contractDTO.Cnpj : contractDTO.Cpf),
                (Resource.Id.myDataContractAddressEditText, contractDTO.Adress), (Resource.Id.myDataContractLegalRepresentativeEditText, contractDTO.LegalRepresentativeName),
                (Resource.Id.myDataContractLegalRepresentativeCpfEditText, contractDTO.LegalRepresentativeCpf));
            // Editable blanks each value that IsEmptyOrDefaultMessageForm flags, so the editable
            // inputs do not start out holding the records text.
            myDataContractDocumentTypeEditText.Text = Editable(contractDTO.UserDocumentType);
            myDataContractDocumentNumberEditText.Text = Editable(contractDTO.UserDocumentNum);
            myDataContractMotherNameEditText.Text = Editable(contractDTO.MaternalSurname);
            myDataContractBirthDateEditText.Text = Editable(contractDTO.Birthday);
            myDataContractSpouseNameEditText.Text = Editable(contractDTO.ConjugeName);
            myDataContractSpouseCpfEditText.Text = Editable(contractDTO.ConjugeCpf);
            // The box is ticked only when the spouse name passes the same check Editable uses, so
            // a name holding the records text leaves it unticked.
            myDataContractSpouseCheckBox.Checked = !contractDTO.ConjugeName.IsEmptyOrDefaultMessageForm();
            // Set explicitly because CheckedChange fires only when the checked state actually
            // changes. Reloading a contract with the same spouse state would otherwise leave the
            // visibility untouched.
            myDataContractSpouseLayout.Visibility = HasSpose() ? ViewStates.Visible : ViewStates.Gone;
            // Run once after every input is set, because the TextChanged handlers fired part-way
            // through the fill, before all the values were in place.
            ButtonEnableStatus();
            viewStateComponent.ShowSuccessState();
        }

        private static string Editable(string value) => value.IsEmptyOrDefaultMessageForm() ? string.Empty : value;

        /// <summary>
        /// Each getter returns the input text as typed, with no trimming or formatting.
        /// </summary>
        public string GetDocumentType() => myDataContractDocumentTypeEditText.Text;
        public string GetDocumentNumber() => myDataContractDocumentNumberEditText.Text;
        public string GetMotherName() => myDataContractMotherNameEditText.Text;
        public string GetBirthDate() => myDataContractBirthDateEditText.Text;
        // Without a spouse, the spouse's fields go empty.
        public string GetSpouseName() => HasSpose() ? myDataContractSpouseNameEditText.Text : string.Empty;
        public string GetSpouseCPF() => HasSpose() ? myDataContractSpouseCpfEditText.Text : string.Empty;
        /// <summary>
        /// The checkbox alone decides whether a spouse is declared; any text left in the hidden
        /// spouse inputs is ignored.
        /// </summary>
        public bool HasSpose() => myDataContractSpouseCheckBox.Checked;

        /// <summary>
        /// True shows the CPF error under the spouse CPF field; false clears it by setting the
        /// error to null.
        /// </summary>
        public void ShowCPFError(bool v) => myDataContractSpouseCpfLayout.Error = v ? GetString(Resource.String.my_data_contract_cpf_error) : null;

        /// <summary>
        /// Same pattern as ShowCPFError, applied to the mother's name field.
        /// </summary>
        public void ShowMotherNameError(bool v) => myDataContractMotherNameLayout.Error = v ? GetString(Resource.String.my_data_contract_mother_name_error) : null;

        public void NavigateToSslAlert() => NavigateToSslException(-1);
        #endregion
    }
}
