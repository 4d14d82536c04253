/*
 * Collects the user's document number and the terms and privacy consents, then hands them to
 * CompletionConsentPresenter, which registers them and later navigates back through this
 * fragment's view methods. The document comes from, in order of priority, a VALUE argument, the
 * personalId of the first stored AccountInfo, or user input; in the first two cases the field and
 * the type spinner are locked. Whichever input set is active is aliased into txtDniFinal,
 * tilDniFinal and spinnerFinal, and the handlers wired in FindViews read only those. Each input or
 * checkbox change calls the presenter to re-check the document and both checkboxes and to enable
 * or disable the Next button.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using AndroidX.Navigation.Fragment;

using Common.functions;

using Google.Android.Material.TextField;

using Realms;

using System.Linq;

using Fr.Ganfra.MaterialSpinner;

using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.CompletionConsent.IView;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Consents;
using BradeLia.Droid.Modules.Utils;
using Android.Content;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.CompletionConsent
{
    /// <summary>
    /// Implements ICompletionConsentView so the presenter can open home, the merge screen or the
    /// SSL alert once its service calls finish.
    /// </summary>
    public class CompletionConsentFragment : BaseFragment, ICompletionConsentView
    {
        public const string TAG = "CompletionConsentFragment";
        /// <summary>
        /// Created in OnCreate with this fragment as its view; the handlers wired in FindViews call
        /// into it.
        /// </summary>
        private CompletionConsentPresenter completionConsentPresenter;

        private Button btnCompletionConsentNext;

        private EditText txtDni;
        private EditText txtDniLocked;
        /// <summary>
        /// Alias for txtDni or txtDniLocked, chosen in FindViews together with tilDniFinal and
        /// spinnerFinal; it stays null until FindViews runs, and every listener and presenter call
        /// uses these aliases.
        /// </summary>
        private EditText txtDniFinal;

        private LinearLayout llBtnBack;

        private TextInputLayout tilDni;
        private TextInputLayout tilDniLocked;
        private TextInputLayout tilDniFinal;

        private TextView lblNameActivity;

        private CheckBox termsAndConditionCheck;
        private CheckBox privacyCheck;
        private TextView termsAndConditionButton;
        private TextView privacyButton;

        /// <summary>
        /// Only the two locked branches of FindViews touch these: relativeLayout2 becomes visible
        /// and relativeLayout1 is removed from the layout.
        /// </summary>
        private RelativeLayout relativeLayout1;
        private RelativeLayout relativeLayout2;
        private MaterialSpinner spinner;
        private MaterialSpinner spinnerLocked;
        private MaterialSpinner spinnerFinal;

        private NavController navController;

        /// <summary>
        /// Raw document number from the VALUE argument; the empty default means none was passed,
        /// and FindViews replaces it with its formatted form.
        /// </summary>
        private string documentNumber = "";

        public CompletionConsentFragment()
        {
            // Required empty public constructor
        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_completion_consent;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            completionConsentPresenter = new CompletionConsentPresenter(this);

            // A pending evvanixId is applied once and then cleared so later instances don't apply
            // it again.
            if (!string.IsNullOrEmpty(DataManager.EvvanixIDCompletionConsent))
            {
                ValidationUtility.UpdateEvvanixId(DataManager.EvvanixIDCompletionConsent);
                DataManager.EvvanixIDCompletionConsent = null;
            }

            // Only a non-null VALUE replaces the empty default, so FindViews can tell a passed
            // document from no document.
            if (Arguments != null && Arguments.GetString("VALUE") != null)
            {
                documentNumber = Arguments.GetString("VALUE");
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // NavigateToHome and NavigateToMerge use this controller, so it is null until the view
            // exists.
            navController = Navigation.FindNavController(view);
        }

        /// <summary>
        /// Called by the presenter's CheckMergeAccounts when the account has at most one linked
        /// user.
        /// </summary>
        public void NavigateToHome()
        {
            navController.Navigate(Resource.Id.action_to_home, null);
        }

        /// <summary>
        /// Called by the presenter's CheckMergeAccounts after it has filled
        /// DataManager.MergeAccounts with more than one linked user.
        /// </summary>
        public void NavigateToMerge()
        {
            navController.Navigate(Resource.Id.action_to_merge, null);
        }

        /// <summary>
        /// Binds the views, picks which document input is active and wires every handler; the
        /// branch taken depends on documentNumber, set in OnCreate, and on the first AccountInfo in
        /// Realm.
        /// </summary>
        public override void FindViews(View view)
        {
            btnCompletionConsentNext = view.FindViewById<Button>(Resource.Id.btnCompletionConsentNext);

            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);

            termsAndConditionCheck = view.FindViewById<CheckBox>(Resource.Id.termsAndConditionCheck);
            termsAndConditionButton = view.FindViewById<TextView>(Resource.Id.termsAndConditionButton);

            privacyCheck = view.FindViewById<CheckBox>(Resource.Id.privacyCheck);
            privacyButton = view.FindViewById<TextView>(Resource.Id.privacyButton);

            relativeLayout1 = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayout1);
            relativeLayout2 = view.FindViewById<RelativeLayout>(Resource.Id.relativeLayout2);

            spinner = view.FindViewById<MaterialSpinner>(Resource.Id.spinner);
            spinnerLocked = view.FindViewById<MaterialSpinner>(Resource.Id.spinnerLocked);

            tilDni = view.FindViewById<TextInputLayout>(Resource.Id.tilDni);
            tilDniLocked = view.FindViewById<TextInputLayout>(Resource.Id.tilDniLocked);

            txtDni = view.FindViewById<EditText>(Resource.Id.txtDni);
            txtDniLocked = view.FindViewById<EditText>(Resource.Id.txtDniLocked);

            llBtnBack.Visibility = ViewStates.Visible;
            // Goes back one destination on the navigation stack.
            llBtnBack.Click += delegate
            {
                Navigation.FindNavController(llBtnBack).PopBackStack();
            };

            Data.models.Response.User.Retrieve.AccountInfo account = DataManager.RealmInstance.All<Data.models.Response.User.Retrieve.AccountInfo>().FirstOrDefault();
            // A passed document takes priority over the stored personalId; only when neither
            // exists is the editable input used.
            if (documentNumber != null && !string.IsNullOrEmpty(documentNumber))
            {
                // A raw 11-character value is formatted as CPF and any other length as CNPJ; for
                // example, "12345678901" goes through FormatCPF.
                if (documentNumber.Length == 11)
                {
                    documentNumber = ValidationAndroid.FormatCPF(documentNumber);
                } else
                {
                    documentNumber = ValidationAndroid.FormatCNPJ(documentNumber);
                }
                
                // The index follows which validator accepts the formatted number: CPF gives 0,
                // CNPJ gives 1, and a number valid as neither also gives 0.
                int selectedTypeDocument = 0;
                if (CrossFunctionsUniqueId.ValidateCPF(documentNumber))
                {
                    selectedTypeDocument = 0;
                } else if (CrossFunctionsUniqueId.ValidateCNPJ(documentNumber))
                {
                    selectedTypeDocument = 1;
                } else
                {
                    selectedTypeDocument = 0;
                }

                txtDniLocked.Text = documentNumber;
                // The adapter is set before SetSelection so that the selection has items to point
                // at.
                LoadUserIdentificationSpinner(spinnerLocked);
                spinnerLocked.SetSelection(selectedTypeDocument);
                // Field and spinner are made non-interactive so that the pre-filled document and
                // its type cannot be changed.
                txtDniLocked.Focusable = false;
                spinnerLocked.Enabled = false;
                spinnerLocked.Clickable = false;
                spinnerLocked.Focusable = false;

                relativeLayout2.Visibility = ViewStates.Visible;
                relativeLayout1.Visibility = ViewStates.Gone;
                // From here on the locked inputs are the ones that every handler and the presenter
                // read.
                txtDniFinal = txtDniLocked;
                tilDniFinal = tilDniLocked;
                spinnerFinal = spinnerLocked;
            }
            else if (account != null && !string.IsNullOrEmpty(account.personalId))
            {
                // Same locking as the branch above, but the stored personalId is shown as stored,
                // without formatting.
                int selectedTypeDocument = 0;
                if (CrossFunctionsUniqueId.ValidateCPF(account.personalId))
                {
                    selectedTypeDocument = 0;
                } else if (CrossFunctionsUniqueId.ValidateCNPJ(account.personalId))
                {
                    selectedTypeDocument = 1;
                } else
                {
                    selectedTypeDocument = 0;
                }

                txtDniLocked.Text = account.personalId;
                LoadUserIdentificationSpinner(spinnerLocked);
                spinnerLocked.SetSelection(selectedTypeDocument);
                txtDniLocked.Focusable = false;
                spinnerLocked.Enabled = false;
                spinnerLocked.Clickable = false;
                spinnerLocked.Focusable = false;

                relativeLayout2.Visibility = ViewStates.Visible;
                relativeLayout1.Visibility = ViewStates.Gone;
                txtDniFinal = txtDniLocked;
                tilDniFinal = tilDniLocked;
                spinnerFinal = spinnerLocked;
            }
            else
            {
                // With no known document, the editable inputs stay active and the user types the
                // number.
                txtDniFinal = txtDni;
                tilDniFinal = tilDni;
                spinnerFinal = spinner;
            }

            // Each edit recomputes the Next button; the error under the field is re-evaluated only
            // on focus or type changes.
            txtDniFinal.TextChanged += (o, e) => {
                TextChanged();
            };

            txtDniFinal.FocusChange += (o, e) => {
                FocusChange();
            };

            // The locked spinner got its adapter before its selection; loading it again here would
            // reset it to CPF.
            if (spinnerFinal != spinnerLocked)
            {
                LoadUserIdentificationSpinner(spinnerFinal);
            }
            // A type change updates the hint and clears any error, then re-validates the text and
            // recomputes the button, because the same number can be valid for one type and not the
            // other.
            spinnerFinal.ItemSelected += (__, ___) => {
                completionConsentPresenter.userIdentificationChanged(Activity, spinnerFinal, txtDniFinal, tilDniFinal);
                FocusChange();
                TextChanged();
            };

            // A tap toggles the checkbox and also opens the consent screen; OnActivityResult then
            // sets the final state from the user's choice.
            termsAndConditionCheck.Click += delegate
            {
                clickedTermsAndConditions();
            };

            // Any checked change, whether from a tap or from OnActivityResult, recomputes the Next
            // button.
            termsAndConditionCheck.CheckedChange += (o, e) => {
                TextChanged();
            };

            termsAndConditionButton.Click += delegate
            {
                clickedTermsAndConditions();
            };

            privacyCheck.Click += delegate
            {
                clickedPrivacy();
            };

            privacyCheck.CheckedChange += (o, e) => {
                TextChanged();
            };

            privacyButton.Click += delegate
            {
                clickedPrivacy();
            };

            // Passes the Final aliases, so the presenter gets whichever inputs FindViews chose.
            btnCompletionConsentNext.Click += delegate
            {
                completionConsentPresenter.ClickToRegisterNext(Activity, btnCompletionConsentNext, txtDniFinal, spinnerFinal);
            };

            lblNameActivity.Text = "Iniciar sessão";
        }

        /// <summary>
        /// Fills the given spinner from the userIdentificationType array; the locked spinner gets
        /// this before its selection is set.
        /// </summary>
        private void LoadUserIdentificationSpinner(MaterialSpinner Spinner)
        {
            ArrayAdapter adapter = ArrayAdapter.CreateFromResource(
                Activity, Resource.Array.userIdentificationType, Android.Resource.Layout.SimpleSpinnerItem);

            // Specify the layout to use when the list of choices appears
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            // Apply the adapter to the spinner
            Spinner.Adapter = adapter;
            Spinner.SetPaddingSafe(0, 0, 0, 0);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // With no data the consent is empty and neither case below matches, so both checkboxes
            // keep their state.
            string consent = data != null ? data.GetStringExtra("CONSENT") : "";
            // Upper-casing lets the lowercase "terms" extra sent by clickedTermsAndConditions
            // match the TERMS case.
            consent = consent.ToUpper();

            // Accepting checks the box, cancelling unchecks it.
            if (resultCode == (int)Android.App.Result.Ok)
            {
                switch (consent)
                {
                    case "TERMS":
                        termsAndConditionCheck.Checked = true;
                        break;
                    case "PRIVACY":
                        privacyCheck.Checked = true;
                        break;
                }
            }
            else if (resultCode == (int)Android.App.Result.Canceled)
            {
                switch (consent)
                {
                    case "TERMS":
                        termsAndConditionCheck.Checked = false;
                        break;
                    case "PRIVACY":
                        privacyCheck.Checked = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Both consent screens use request code 23; OnActivityResult tells them apart by the
        /// CONSENT extra in the returned data.
        /// </summary>
        private void clickedTermsAndConditions()
        {
            Intent intent = new Intent(Activity, typeof(ConsentsActivity));
            intent.PutExtra("CONSENT", "terms");
            StartActivityForResult(intent, 23);
        }

        private void clickedPrivacy()
        {
            Intent intent = new Intent(Activity, typeof(ConsentsActivity));
            intent.PutExtra("CONSENT", "PRIVACY");
            StartActivityForResult(intent, 23);
        }

        /// <summary>
        /// Shows or clears the document error for the active input and the selected type.
        /// </summary>
        private void FocusChange()
        {
            completionConsentPresenter.TxtCheckUserIdentificationValidate(Activity, txtDniFinal.Text, tilDniFinal, spinnerFinal);
        }

        /// <summary>
        /// Recomputes whether Next is enabled from the active document, the selected type and both
        /// checkboxes.
        /// </summary>
        private void TextChanged()
        {
            completionConsentPresenter.TextChangeEditText(Activity, txtDniFinal, spinnerFinal, btnCompletionConsentNext, termsAndConditionCheck, privacyCheck);
        }

        /// <summary>
        /// Reached through the presenter's ShowSslExceptionAlert.
        /// </summary>
        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
