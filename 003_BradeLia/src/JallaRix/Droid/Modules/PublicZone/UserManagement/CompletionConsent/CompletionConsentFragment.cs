/*
 * Collects a user's identification document and acceptance of the terms and privacy consents, then
 * hands validation and submission to CompletionConsentPresenter. OnCreate creates the presenter,
 * applies any pending evvanix id and reads the "VALUE" argument into documentNumber, which
 * FindViews then relies on. FindViews shows either a locked, pre-filled identification row (from
 * that argument or from the stored account) or the editable row, and stores the chosen controls in
 * the *Final fields that every later handler uses. Text, focus, spinner and checkbox events call
 * back into the presenter to refresh the error text and the next button. The presenter ends a
 * successful submission by calling NavigateToHome or NavigateToMerge, which need the NavController
 * found in OnViewCreated.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using Common.functions;
using Data.models.Response.User.Retrieve;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PublicZone.UserManagement.CompletionConsent.IView;
using JallaRix.Droid.Modules.PublicZone.UserManagement.Consents;
using JallaRix.Droid.Modules.Utils;
using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;
using View = Android.Views.View;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.CompletionConsent
{
    /// <summary>
    /// View half of a view–presenter pair: this class owns the widgets and the navigation, while
    /// the presenter decides whether the input is valid and makes the service calls.
    /// </summary>
    public class CompletionConsentFragment : BaseFragment, ICompletionConsentView
    {
        public const string TAG = "CompletionConsentFragment";

        private Button btnCompletionConsentNext;
        /// <summary>
        /// The layout has an editable and a locked variant of each identification control;
        /// txtDniFinal, tilDniFinal and spinnerFinal are never looked up from the layout but point
        /// at whichever variant FindViews picked.
        /// </summary>
        private EditText txtDni, txtDniLocked, txtDniFinal;
        private LinearLayout llBtnBack;
        private TextInputLayout tilDni, tilDniLocked, tilDniFinal;
        private TextView lblNameActivity;
        private CheckBox termsAndConditionCheck;
        private CheckBox privacyCheck;
        private TextView termsAndConditionButton;
        private TextView privacyButton;
        private RelativeLayout relativeLayout1;
        private RelativeLayout relativeLayout2;
        private MaterialSpinner spinner;
        private MaterialSpinner spinnerLocked;
        private MaterialSpinner spinnerFinal;

        private CompletionConsentPresenter completionConsentPresenter;
        private NavController navController;
        /// <summary>
        /// Starts as an empty string rather than null, so FindViews falls through to the stored
        /// account or the editable row unless a "VALUE" argument was supplied.
        /// </summary>
        private string documentNumber = "";
        public override int ProvideLayoutId() => Resource.Layout.completion_consent_fragment;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The presenter keeps this fragment as its view and calls back into it for navigation.
            completionConsentPresenter = new CompletionConsentPresenter(this);
            // A pending evvanix id is written to the stored account once and then cleared, so
            // recreating the fragment does not apply it again.
            if (!string.IsNullOrEmpty(DataManager.EvvanixIDCompletionConsent))
            {
                ValidationUtility.UpdateEvvanixId(DataManager.EvvanixIDCompletionConsent);
                DataManager.EvvanixIDCompletionConsent = null;
            }

            // Only a non-null "VALUE" string replaces the empty default.
            if (Arguments != null && Arguments.GetString("VALUE") != null)
            {
                documentNumber = Arguments.GetString("VALUE");
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Stored here because NavigateToHome and NavigateToMerge run later, from the
            // presenter, and have no view of their own to search from.
            navController = Navigation.FindNavController(view);
        }

        public void NavigateToHome()
        {
            // Reached from the presenter when the account check returns at most one user.
            navController.Navigate(Resource.Id.action_completionConsentFragment_to_summaryFragment);
        }

        public void NavigateToMerge()
        {
            // Reached from the presenter when the account check returns more than one user, after
            // the accounts to merge have been stored in DataManager.
            navController.Navigate(Resource.Id.action_completionConsentFragment_to_mergeUserFragment);
        }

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

            tilDni = view.FindViewById<TextInputLayout>(Resource.Id.tilFragmentLoginByDNIUserIdentification);
            tilDniLocked = view.FindViewById<TextInputLayout>(Resource.Id.tilFragmentLoginByDNIUserIdentificationLocked);

            txtDni = view.FindViewById<EditText>(Resource.Id.txtFragmentLoginByDNIUserIdentification);
            txtDniLocked = view.FindViewById<EditText>(Resource.Id.txtFragmentLoginByDNIUserIdentificationLocked);

            // Shows the back button and wires it to pop this fragment off the navigation back
            // stack.
            llBtnBack.Visibility = ViewStates.Visible;
            llBtnBack.Click += delegate
            {
                Navigation.FindNavController(llBtnBack).PopBackStack();
            };

            // The first stored account, or null when none is stored; it is only consulted when no
            // document number was passed in.
            AccountInfo account = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

            // Three cases, in order: a passed-in document number, a personal id on the stored
            // account, or neither, in which case the editable row stays in use.
            if (documentNumber != null && !string.IsNullOrEmpty(documentNumber))
            {
                // An 11-character string is formatted as a CPF and any other length as a CNPJ; the
                // formatted text is what gets validated and shown.
                if (documentNumber.Length == 11)
                {
                    documentNumber = ValidationAndroid.FormatCPF(documentNumber);
                }
                else
                {
                    documentNumber = ValidationAndroid.FormatCNPJ(documentNumber);
                }

                // Spinner position for the document type: 0 for a valid CPF, 1 for a valid CNPJ,
                // and 0 again as the fallback when neither check passes.
                int value;
                if (CrossFunctionsUniqueId.ValidateCPF(documentNumber))
                {
                    value = 0;
                }
                else if (CrossFunctionsUniqueId.ValidateCNPJ(documentNumber))
                {
                    value = 1;
                }
                else
                {
                    value = 0;
                }

                // The locked row shows the number, selects the matching type, and makes the text,
                // spinner and clicks inert before swapping which row is visible.
                txtDniLocked.Text = documentNumber;
                // The adapter has to be set before SetSelection, or there is no position to
                // select.
                LoadUserIdentificationSpinner(spinnerLocked);
                spinnerLocked.SetSelection(value);
                txtDniLocked.Focusable = false;
                spinnerLocked.Enabled = false;
                spinnerLocked.Clickable = false;
                spinnerLocked.Focusable = false;
                relativeLayout2.Visibility = ViewStates.Visible;
                relativeLayout1.Visibility = ViewStates.Gone;
                // From here on the handlers and the presenter work on the locked controls.
                txtDniFinal = txtDniLocked;
                tilDniFinal = tilDniLocked;
                spinnerFinal = spinnerLocked;
            }
            else if (account != null && !string.IsNullOrEmpty(account.personalId))
            {
                int value;
                if (CrossFunctionsUniqueId.ValidateCPF(account.personalId))
                {
                    value = 0;
                }
                else if (CrossFunctionsUniqueId.ValidateCNPJ(account.personalId))
                {
                    value = 1;
                }
                else
                {
                    value = 0;
                }

                txtDniLocked.Text = account.personalId;
                LoadUserIdentificationSpinner(spinnerLocked);
                spinnerLocked.SetSelection(value);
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
                // Neither source gave a number, so the user types into the editable row.
                txtDniFinal = txtDni;
                tilDniFinal = tilDni;
                spinnerFinal = spinner;
            }

            //invokar aciones de editores
            txtDniFinal.TextChanged += delegate { TextChanged(); };
            // Leaving or entering the field re-runs the error check against the selected document
            // type.
            txtDniFinal.FocusChange += delegate { FocusChange(); };
            // The locked spinner already has its adapter and selection; loading it again would
            // replace the adapter and lose the selection made above.
            if (spinnerFinal != spinnerLocked)
            {
                LoadUserIdentificationSpinner(spinnerFinal);
            }
            spinnerFinal.ItemSelected += delegate
            {
                // After the presenter's userIdentificationChanged call, the error text and the
                // next button's state are recomputed for the newly selected type.
                completionConsentPresenter.userIdentificationChanged(Activity, spinnerFinal, txtDniFinal, tilDniFinal);
                FocusChange();
                TextChanged();
            };

            // Tapping either the checkbox or its label opens the consents screen; the checkbox
            // state is then set from the result in OnActivityResult, and each change re-evaluates
            // whether the next button can be enabled.
            termsAndConditionCheck.Click += delegate { clickedTermsAndConditions(); };
            termsAndConditionCheck.CheckedChange += delegate { TextChanged(); };
            termsAndConditionButton.Click += delegate { clickedTermsAndConditions(); };

            privacyCheck.Click += delegate { clickedPrivacy(); };
            privacyCheck.CheckedChange += delegate { TextChanged(); };
            privacyButton.Click += delegate { clickedPrivacy(); };
            
            // The presenter disables the button and shows a loading dialog for the whole
            // submission.
            btnCompletionConsentNext.Click += delegate { completionConsentPresenter.ClickToRegisterNext(Activity, btnCompletionConsentNext, txtDniFinal, spinnerFinal); };
            lblNameActivity.Text = "Iniciar sessão";
        }

        private void LoadUserIdentificationSpinner(MaterialSpinner Spinner)
        {
            // Fills a spinner from the helperType string array, using the platform's simple item
            // layouts, and zeroes the spinner's padding.
            ArrayAdapter adapter = ArrayAdapter.CreateFromResource(Activity, Resource.Array.helperType, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            Spinner.Adapter = adapter;
            Spinner.SetPaddingSafe(0, 0, 0, 0);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // With no returned intent the consent type is an empty string, which matches neither
            // branch below.
            string typeConsent = data != null ? data.GetStringExtra("CONSENT") : "";
            // Upper-casing lets the lowercase "terms" sent by clickedTermsAndConditions match
            // "TERMS".
            typeConsent = typeConsent.ToUpper();

            // An OK result ticks the matching checkbox and a cancel unticks it; any other result
            // code leaves both as they are.
            if (resultCode == (int)Android.App.Result.Ok)
            {
                if (typeConsent == "TERMS")
                {
                    termsAndConditionCheck.Checked = true;
                }
                else if (typeConsent == "PRIVACY")
                {
                    privacyCheck.Checked = true;
                }
            }
            else if (resultCode == (int)Android.App.Result.Canceled)
            {
                if (typeConsent == "TERMS")
                {
                    termsAndConditionCheck.Checked = false;
                }
                else if (typeConsent == "PRIVACY")
                {
                    privacyCheck.Checked = false;
                }
            }
        }

        private void clickedTermsAndConditions()
        {
            Intent consentsView = new Intent(Activity, typeof(ConsentsActivity));
            consentsView.PutExtra("CONSENT", "terms");
            // Both consent launches use request code 23; OnActivityResult never reads the request
            // code and tells them apart only by the "CONSENT" extra.
            StartActivityForResult(consentsView, 23);
        }

        private void clickedPrivacy()
        {
            Intent consentsView = new Intent(Activity, typeof(ConsentsActivity));
            consentsView.PutExtra("CONSENT", "PRIVACY");
            StartActivityForResult(consentsView, 23);
        }

        #region events

        /// <summary>
        /// Validates the current text against the selected type and shows or clears the error on
        /// tilDniFinal.
        /// </summary>
        private void FocusChange()
        {
            completionConsentPresenter.TxtCheckUserIdentificationValidate(Activity, txtDniFinal.Text, tilDniFinal, spinnerFinal);
        }

        /// <summary>
        /// Re-evaluates the next button from the number, the selected type and both checkboxes.
        /// </summary>
        private void TextChanged()
        {
            completionConsentPresenter.TextChangeEditText(Activity, txtDniFinal, spinnerFinal, btnCompletionConsentNext, termsAndConditionCheck, privacyCheck);
        }
        #endregion
    }
}
