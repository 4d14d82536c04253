/*
 * Builds the account-completion form and leaves every rule to CompletionPresenter, which is
 * created in OnCreate and receives this fragment as its ICompletionView. FindViews looks up the
 * views, fills them from DataManager.UserDataMigration, and wires handlers. Each edit, focus
 * change, spinner pick or checkbox change sends the whole form to the presenter, and the finish
 * button sends it to ClickToRegisterNext. The consent boxes are not ticked directly: each tap
 * starts ConsentsActivity, and OnActivityResult sets the box from that screen's result. The
 * handlers read completionPresenter only when they fire, so it must be set before the user can
 * touch the form.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using Common.functions;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Completion.IView;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Consents;
using BradeLia.Droid.Modules.Utils;
using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Completion
{
    /// <summary>
    /// Completion of an old-portal account: the check-in form without the passwords, filled from
    /// the old portal's data (DataManager.UserDataMigration); the presenter sends the code and
    /// the verification screen migrates the account.
    /// </summary>
    public class CompletionFragment : BaseFragment, ICompletionView
    {
        Button btnCheckInFinish;
        EditText txtCheckInFirstName, txtCheckInFirstSurname, txtCheckInEmail, txtCheckInPhone, txtCheckInPhoneDDD, userIdentificationText;
        TextInputLayout tilCheckInFirstName, tilCheckInFirstSurname, tilCheckInEmail, tilCheckInPhone, tilCheckInPhoneDDD, userIdentificationInput;
        MaterialSpinner userIdentificationSpinner, phoneidentificationspinner;
        CheckBox termsAndConditionCheck, privacyCheck;
        TextView termsAndConditionButton, privacyButton, lblNameActivity;
        LinearLayout llBtnBack;
        CompletionPresenter completionPresenter;

        public override int ProvideLayoutId() => Resource.Layout.completion_fragment;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The presenter is given this fragment as its ICompletionView, so the public
            // NavigateTo methods below are the ways it can move the screen on.
            completionPresenter = new CompletionPresenter(this);
        }

        public override void FindViews(View view)
        {
            btnCheckInFinish = view.FindViewById<Button>(Resource.Id.btnCheckInFinish);
            txtCheckInFirstName = view.FindViewById<EditText>(Resource.Id.txtCheckInFirstName);
            txtCheckInFirstSurname = view.FindViewById<EditText>(Resource.Id.txtCheckInFirstSurname);
            txtCheckInEmail = view.FindViewById<EditText>(Resource.Id.txtCheckInEmail);
            txtCheckInPhone = view.FindViewById<EditText>(Resource.Id.txtCheckInPhone);
            txtCheckInPhoneDDD = view.FindViewById<EditText>(Resource.Id.txtCheckInPhoneDDD);
            userIdentificationText = view.FindViewById<EditText>(Resource.Id.userIdentificationText);
            tilCheckInFirstName = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInFirstName);
            tilCheckInFirstSurname = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInFirstSurname);
            tilCheckInEmail = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInEmail);
            tilCheckInPhone = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInPhone);
            tilCheckInPhoneDDD = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInPhoneDDD);
            userIdentificationInput = view.FindViewById<TextInputLayout>(Resource.Id.userIdentificationInput);
            userIdentificationSpinner = view.FindViewById<MaterialSpinner>(Resource.Id.userIdentificationSpinner);
            phoneidentificationspinner = view.FindViewById<MaterialSpinner>(Resource.Id.phoneidentificationspinner);
            termsAndConditionCheck = view.FindViewById<CheckBox>(Resource.Id.termsAndConditionCheck);
            privacyCheck = view.FindViewById<CheckBox>(Resource.Id.privacyCheck);
            termsAndConditionButton = view.FindViewById<TextView>(Resource.Id.termsAndConditionButton);
            privacyButton = view.FindViewById<TextView>(Resource.Id.privacyButton);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);

            // The title comes from an Android string resource, while the first-name hint comes
            // from the shared ConstantsTextBR_RIO values.
            lblNameActivity.Text = Resources.GetString(Resource.String.completion_app_bar_title);
            tilCheckInFirstName.Hint = global::Common.Values.ConstantsTextBR_RIO.profile_name;
            llBtnBack.Visibility = ViewStates.Visible;
            // Back pops the navigation back stack rather than finishing the activity, so the
            // previous fragment in the graph is shown again.
            llBtnBack.Click += (c, e) => Navigation.FindNavController(llBtnBack).PopBackStack();

            // The document type is fixed on its first entry (CPF); the phone prefixes are
            // "name,(prefix)" items, as the presenter reads them.
            var documentTypes = ArrayAdapter.CreateFromResource(Activity, Resource.Array.documentTypes, Android.Resource.Layout.SimpleSpinnerItem);
            userIdentificationSpinner.Adapter = documentTypes;
            userIdentificationSpinner.SetSelection(0);
            userIdentificationSpinner.Enabled = false;
            var prefixes = ArrayAdapter.CreateFromResource(Activity, Resource.Array.ddd, Android.Resource.Layout.SimpleSpinnerItem);
            phoneidentificationspinner.Adapter = prefixes;
            // The phone prefix starts on the second item of the ddd array, not the first.
            phoneidentificationspinner.SetSelection(1);

            // The old portal's name, e-mail and document; the document can't be changed.
            var legacyUser = DataManager.UserDataMigration;
            // If UserDataMigration is null, every ?. below gives null instead of dereferencing it.
            txtCheckInFirstName.Text = legacyUser?.firstName;
            txtCheckInFirstSurname.Text = legacyUser?.lastName;
            txtCheckInEmail.Text = legacyUser?.email;
            userIdentificationText.Text = legacyUser?.personalId;
            userIdentificationText.Enabled = false;

            // userIdentificationText is not in this list, so the disabled document field gets
            // neither a text handler nor a focus handler.
            foreach (var field in new[] { txtCheckInFirstName, txtCheckInFirstSurname, txtCheckInEmail, txtCheckInPhoneDDD, txtCheckInPhone })
            {
                // Every keystroke in any of these fields sends all thirteen views to the presenter
                // through the single TextChangeEditText wrapper below.
                field.TextChanged += (c, e) => TextChangeEditText();
                // FocusChange fires both when a field gains focus and when it loses it, and each
                // time the presenter validates the whole form together with the TextInputLayouts
                // that show its messages.
                field.FocusChange += (c, e) => completionPresenter.EditTextMessageValidation(Activity, txtCheckInFirstName, tilCheckInFirstName, txtCheckInFirstSurname, tilCheckInFirstSurname,
                    userIdentificationText, userIdentificationInput, txtCheckInEmail, tilCheckInEmail, txtCheckInPhone, tilCheckInPhone, phoneidentificationspinner,
                    userIdentificationSpinner, txtCheckInPhoneDDD, tilCheckInPhoneDDD);
            }
            // Picking another prefix runs the same whole-form check as typing does.
            phoneidentificationspinner.ItemSelected += (c, e) => TextChangeEditText();

            // A tap on a box opens the consent screen; its result ticks the box.
            termsAndConditionCheck.Click += (c, e) => OpenConsent("TERMS");
            termsAndConditionButton.Click += (c, e) => OpenConsent("TERMS");
            privacyCheck.Click += (c, e) => OpenConsent("PRIVACY");
            privacyButton.Click += (c, e) => OpenConsent("PRIVACY");
            // CheckedChange also fires when OnActivityResult sets the box, so an accepted or
            // rejected consent re-runs the form check.
            termsAndConditionCheck.CheckedChange += (c, e) => TextChangeEditText();
            privacyCheck.CheckedChange += (c, e) => TextChangeEditText();

            // The consent boxes are not arguments of ClickToRegisterNext, so their state reaches
            // the presenter only through TextChangeEditText.
            btnCheckInFinish.Click += (c, e) => completionPresenter.ClickToRegisterNext(Activity, txtCheckInEmail, txtCheckInFirstName, txtCheckInFirstSurname, txtCheckInEmail,
                txtCheckInPhone, userIdentificationSpinner, userIdentificationText, phoneidentificationspinner, btnCheckInFinish, txtCheckInPhoneDDD);
        }

        /// <summary>
        /// This is the one call site for the presenter's TextChangeEditText, shared by the text,
        /// spinner and checkbox events, so a new field only needs to be added here.
        /// </summary>
        void TextChangeEditText()
        {
            completionPresenter.TextChangeEditText(Activity, txtCheckInFirstName, txtCheckInFirstSurname, userIdentificationText, txtCheckInEmail, txtCheckInPhone, btnCheckInFinish,
                termsAndConditionCheck, privacyCheck, userIdentificationSpinner, phoneidentificationspinner, tilCheckInPhone, txtCheckInPhoneDDD, tilCheckInPhoneDDD);
        }

        void OpenConsent(string consent)
        {
            Intent intent = new Intent(Activity, typeof(ConsentsActivity));
            intent.PutExtra("CONSENT", consent);
            // Both consents use request code 0, so OnActivityResult tells them apart by the
            // CONSENT extra that comes back, not by requestCode.
            StartActivityForResult(intent, 0);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only an accepted consent leaves its box ticked.
            switch (data?.GetStringExtra("CONSENT"))
            {
                case "TERMS":
                    // For example, a TERMS result with Result.Canceled unticks the terms box, even
                    // if it had been ticked earlier.
                    termsAndConditionCheck.Checked = resultCode == (int)Android.App.Result.Ok;
                    break;
                case "PRIVACY":
                    privacyCheck.Checked = resultCode == (int)Android.App.Result.Ok;
                    break;
            }
        }

        /// <summary>
        /// The code was sent to the new phone; the verification screen resends it as a migration
        /// code and, once it is right, migrates the account.
        /// </summary>
        public void NavigateToVerifyCheckIn()
        {
            var bundle = new Bundle();
            bundle.PutBoolean("isMigration", true);
            // The bundle travels as the destination's arguments, with the TO_LOAD_PAGE animation,
            // and nothing moves until Execute runs.
            Navigate(Resource.Id.verifyCheckInFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).SetExtra(bundle).Execute();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
