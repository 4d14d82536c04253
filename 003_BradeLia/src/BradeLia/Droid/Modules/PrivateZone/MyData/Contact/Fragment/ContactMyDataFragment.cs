/*
 * Edits the customer's five phones and e-mail through ContactMyDataPresenter. The form is filled
 * from the DTO that the caller put in the arguments under "CONTACT_DTO". Every text change in any
 * field reruns the presenter's validation, which reads all six fields back through the getters,
 * writes each field's error and enables the save button only when all of them pass. Save runs the
 * presenter's CallSetContact inside viewStateComponent.ExecuteMethod. On success that call writes
 * the saved data back under the same key and shows a confirmation dialog.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyData.Contact.IView;
using BradeLia.Droid.Modules.PrivateZone.MyData.Contact.Presenter;
using BradeLia.Droid.Modules.PrivateZone.MyData.Helper;
using Google.Android.Material.TextField;
using Newtonsoft.Json;

namespace BradeLia.Droid.Modules.PrivateZone.MyData.Contact.Fragment
{
    /// <summary>
    /// The customer's five phones and e-mail, from the CONTACT_DTO that my data puts in the bundle;
    /// saving is enabled while every field is right.
    /// </summary>
    public class ContactMyDataFragment : BaseFragment, IContactMyData
    {
        private ContactMyDataPresenter presenter;
        private CustomToolbar customToolbar;
        private ViewStateComponent viewStateComponent;
        private GenericModalDialog genericModalDialog;
        /// <summary>
        /// The five phone fields sit at indexes 0 to 4 for phones one to five. phoneLayouts uses
        /// the same order, and the getters and error setters rely on it.
        /// </summary>
        private EditText[] phoneEditTexts;
        private TextInputLayout[] phoneLayouts;
        private EditText contactMyDataEmailEditText;
        private TextInputLayout contactMyDataEmailLayout;
        private AppCompatButton contactMyDataSaveButton;

        public override int ProvideLayoutId() => Resource.Layout.my_data_contact;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.contactMyDataViewState);
            phoneEditTexts = new[]
            {
                view.FindViewById<EditText>(Resource.Id.contactMyDataPhoneOneEditText), view.FindViewById<EditText>(Resource.Id.contactMyDataPhoneTwoEditText),
                view.FindViewById<EditText>(Resource.Id.contactMyDataPhoneThreeEditText), view.FindViewById<EditText>(Resource.Id.contactMyDataPhoneFourEditText),
                view.FindViewById<EditText>(Resource.Id.contactMyDataPhoneFiveEditText)
            };
            phoneLayouts = new[]
            {
                view.FindViewById<TextInputLayout>(Resource.Id.contactMyDataPhoneOneLayout), view.FindViewById<TextInputLayout>(Resource.Id.contactMyDataPhoneTwoLayout),
                view.FindViewById<TextInputLayout>(Resource.Id.contactMyDataPhoneThreeLayout), view.FindViewById<TextInputLayout>(Resource.Id.contactMyDataPhoneFourLayout),
                view.FindViewById<TextInputLayout>(Resource.Id.contactMyDataPhoneFiveLayout)
            };
            contactMyDataEmailEditText = view.FindViewById<EditText>(Resource.Id.contactMyDataEmailEditText);
            contactMyDataEmailLayout = view.FindViewById<TextInputLayout>(Resource.Id.contactMyDataEmailLayout);
            contactMyDataSaveButton = view.FindViewById<AppCompatButton>(Resource.Id.contactMyDataSaveButton);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The presenter is created before the TextChanged handlers are attached and before
            // ShowForm fills the fields. Setting Text raises TextChanged, and ButtonEnableStatus
            // reads the presenter.
            presenter = new ContactMyDataPresenter(this);
            ShowBottomNav(false);
            customToolbar.SetTitle(GetString(Resource.String.my_data_contact_title));
            foreach (var field in phoneEditTexts)
                field.TextChanged += (c, e) => ButtonEnableStatus();
            contactMyDataEmailEditText.TextChanged += (c, e) => ButtonEnableStatus();
            // Each tap starts a new save. When the call returns, the presenter shows either the
            // fail state or the success dialog.
            contactMyDataSaveButton.Click += (c, e) => viewStateComponent.ExecuteMethod(() => presenter.CallSetContact().ConfigureAwait(true));
            viewStateComponent.ExecuteMethod(() =>
            {
                var contactDTO = LGPDHelper.FromBundle<ContactDTO>(Arguments, "CONTACT_DTO");
                if (contactDTO == null) ShowError();
                else ShowForm(contactDTO);
            });
        }

        /// <summary>
        /// Reading ButtonIsEnabled validates all six fields and writes their errors as a side
        /// effect, so errors show while the user types.
        /// </summary>
        private void ButtonEnableStatus() => contactMyDataSaveButton.Enabled = presenter.ButtonIsEnabled;

        #region IView
        public void ShowError() => viewStateComponent.ShowFailState();

        /// <summary>
        /// The first two phones show their area code; a phone or e-mail not in our records starts
        /// blank.
        /// </summary>
        public void ShowForm(ContactDTO contactDTO)
        {
            // Prefix1 "11" with Phone1 "98765-4321" gives "11 98765-4321". Phones three to five
            // have empty prefixes, so Trim drops the leading space and only the number shows.
            var phones = new[] { contactDTO.Phone1, contactDTO.Phone2, contactDTO.Phone3, contactDTO.Phone4, contactDTO.Phone5 };
            var prefixes = new[] { contactDTO.Prefix1, contactDTO.Prefix2, string.Empty, string.Empty, string.Empty };
            // The loop assumes that phones, prefixes and phoneEditTexts all hold five entries in
            // the same order.
            for (int i = 0; i < phones.Length; i++)
                phoneEditTexts[i].Text = phones[i].IsEmptyOrDefaultMessageForm() ? string.Empty : (prefixes[i] + " " + phones[i]).Trim();
            contactMyDataEmailEditText.Text = contactDTO.Email.IsEmptyOrDefaultMessageForm() ? string.Empty : contactDTO.Email;
            viewStateComponent.ShowSuccessState();
        }

        public string GetPhoneOne() => phoneEditTexts[0].Text;
        public string GetPhoneTwo() => phoneEditTexts[1].Text;
        public string GetPhoneThree() => phoneEditTexts[2].Text;
        public string GetPhoneFour() => phoneEditTexts[3].Text;
        public string GetPhoneFive() => phoneEditTexts[4].Text;
        public string GetEmail() => contactMyDataEmailEditText.Text;

        public void ShowPhoneOneError(bool isValid, string message) => ShowPhoneError(0, isValid, message);
        public void ShowPhoneTwoError(bool isValid, string message) => ShowPhoneError(1, isValid, message);
        public void ShowPhoneThreeError(bool isValid, string message) => ShowPhoneError(2, isValid, message);
        public void ShowPhoneFourError(bool isValid, string message) => ShowPhoneError(3, isValid, message);
        public void ShowPhoneFiveError(bool isValid, string message) => ShowPhoneError(4, isValid, message);

        /// <summary>
        /// Setting Error to null clears the layout's error, so a field the user has fixed loses its
        /// message on the next check.
        /// </summary>
        private void ShowPhoneError(int index, bool isValid, string message) => phoneLayouts[index].Error = isValid ? null : message;

        public void ShowEmailError(bool isValid) => contactMyDataEmailLayout.Error = isValid ? null : GetString(Resource.String.employee_report_input_email_require);

        public void ShowSuccess()
        {
            // The dialog is kept in a field so that the OK action, which runs later, can dismiss
            // it.
            genericModalDialog = new GenericModalDialog("Dados atualizados com sucesso!", "Ok", () => genericModalDialog.Dismiss());
            genericModalDialog.Show(Activity.SupportFragmentManager, "");
            viewStateComponent.ShowSuccessState();
        }

        /// <summary>
        /// The saved DTO is serialized as JSON under the key that OnViewCreated reads, so a later
        /// OnViewCreated of this fragment loads the new values. When there is no arguments bundle,
        /// nothing is stored.
        /// </summary>
        public void UpdateBundle(ContactDTO contactDTO) => Arguments?.PutString("CONTACT_DTO", JsonConvert.SerializeObject(contactDTO));

        public void NavigateToSslAlert() => NavigateToSslException(-1);
        #endregion
    }
}
