/*
 * Runs the account-creation form of the registration flow as a fragment that implements the
 * ICheckInView callbacks and handles the Done key on the last field. On creation it reads the
 * document number, installation number and origin from its navigation arguments. It then locks the
 * document field and asks for the customer record so it can prefill the name, e-mail and mobile
 * phone. Every edit, focus change, spinner pick or consent toggle is passed to CheckInPresenter
 * together with the affected views, and the presenter validates them and shows or hides messages.
 * The Next button computes whether the OTP step can be skipped before handing the form to the
 * presenter, which then calls back into one of the Navigate methods here.
 */
namespace JallaRix.Droid.Modules.PublicZone.UserManagement.Register.CheckIn.Fragment
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Text;
    using Android.Views;
    using Android.Views.InputMethods;
    using Android.Widget;
    using AndroidX.Core.Content;
    using AndroidX.Navigation;
    using Common_Android.CrossSectionalComponents.CrossComponents;
    using Fr.Ganfra.MaterialSpinner;
    using global::Common.functions;
    using Google.Android.Material.TextField;
    using Microsoft.IdentityModel.Tokens;
    using Newtonsoft.Json;
    using PublicZone.UserManagement.Consents;
    using JallaRix.Droid.Modules.Common.SearchSupply;
    using Data.models.Response.Client;
    using JallaRix.Droid.Modules.Core;
    using JallaRix.Droid.Modules.PublicZone.UserManagement.Register.CheckIn.IView;
    using JallaRix.Droid.Modules.PublicZone.UserManagement.Register.CheckIn.Presenter;
    using JallaRix.Droid.Modules.Utils;

    using JallaRix.Droid.Modules.Utils.Dialogs;
    using JallaRix.Droid.Modules.Utils.NavigationAnims;

    /// <summary>
    /// Keeps references to every input, error layout, password-rule indicator and spinner so that
    /// they can be passed as a group to CheckInPresenter, which reads and updates them. The
    /// fragment also acts as the editor-action listener for the password confirmation field.
    /// </summary>
    public class CheckInFragment : BaseFragment, ICheckInView, TextView.IOnEditorActionListener
    {
        private Button btnCheckInNext;
        private EditText txtCheckInFirstName;
        private EditText txtCheckInFirstSurname;
        private EditText txtCheckInInstallationNumber;
        private EditText txtCheckInEmail;
        private EditText txtCheckInPhone;
        private EditText txtCheckInPassword;
        private EditText txtCheckInReenterPassword;
        private LinearLayout llBtnBack;
        private TextInputLayout tilCheckInFirstName;
        private TextInputLayout tilCheckInFirstSurname;
        private TextInputLayout tilCheckInInstallationNumber;
        private TextInputLayout tilCheckInEmail;
        private TextInputLayout tilCheckInPhone;
        private TextInputLayout tilCheckInPassword;
        private TextInputLayout tilCheckInReenterPassword;
        private TextView lblNameActivity;
        private TextView txtCheckInPasswordCharacters;
        private TextView txtCheckInPasswordCharacters2;
        private TextView txtCheckInPasswordCharacters3;
        private TextView txtCheckInPasswordCharacters4;
        private TextView txtCheckInPasswordCharacters5;
        private ImageView imgCheckInPasswordCharacters;
        private ImageView imgCheckInPasswordCharacters2;
        private ImageView imgCheckInPasswordCharacters3;
        private ImageView imgCheckInPasswordCharacters4;
        private ImageView imgCheckInPasswordCharacters5;
        /// <summary>
        /// Picks the document type; its items come from the change_document_array resource.
        /// </summary>
        private MaterialSpinner userIdentificationSpinner;
        /// <summary>
        /// Picks the phone prefix; its items come from the change_phone_prefix resource, and the
        /// second item is selected by default.
        /// </summary>
        private MaterialSpinner phoneidentificationspinner;
        private TextInputLayout userIdentificationInput;
        private EditText userIdentificationText;
        private CheckBox termsAndConditionCheck;
        private CheckBox privacyCheck;
        private TextView termsAndConditionButton;
        private TextView privacyButton;
        private TextView numberPhoneExample;
        private CheckInPresenter checkInPresenter;
        private TextInputLayout tilCheckInPhoneDDD;
        private EditText txtCheckInPhoneDDD;
        /// <summary>
        /// First customer entry returned by the client lookup, or null when no lookup has produced
        /// one; ValidateInfosOTP and the prefill switch read its phone and e-mail fields.
        /// </summary>
        private ListadoCliente client;
        /// <summary>
        /// Computed again by ValidateInfosOTP on each Next click and passed to ClickToRegisterNext
        /// right after.
        /// </summary>
        private bool skipOTP;
        /// <summary>
        /// Set to true only by validateExistingInfoUser when an account already matches the e-mail
        /// and document; nothing here ever sets it back to false.
        /// </summary>
        private bool hasEmail;
        /// <summary>
        /// Set to true only by validateExistingInfoUser when an account already matches the full
        /// phone number and document.
        /// </summary>
        private bool hasPhone;
        private NavController navController;
        /// <summary>
        /// Raw document number from the "VALUE" argument; FindViews replaces it with its formatted
        /// form.
        /// </summary>
        private string documentNumber;
        private string instNumber;
        /// <summary>
        /// Replaced in OnCreate by the fragment's own Arguments object, so later PutString calls on
        /// it write into those arguments and are forwarded as extras on navigation.
        /// </summary>
        private Bundle bundle = new Bundle();

        /// <summary>
        /// Passes -1 to the base class SSL exception navigation.
        /// </summary>
        public void NavigateToSslAlert()
        {
            this.NavigateToSslException(-1);
        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.checkin;
        }

        /// <summary>
        /// Runs before FindViews, so the presenter and the argument values already exist when the
        /// views are wired.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.checkInPresenter = new CheckInPresenter(this);
            this.documentNumber = this.Arguments.GetString("VALUE");
            this.instNumber = this.Arguments.GetString("SUPPLYNUM");
            // Keeps a reference to the arguments themselves rather than a new bundle, so the
            // forward navigations pass on every key this fragment received.
            this.bundle = this.Arguments;
        }

        /// <summary>
        /// The nav controller is taken from the created view; NavigateToVerifyHome and
        /// NavigateToMerge depend on it.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            this.navController = Navigation.FindNavController(view);
            this.GetExtras();
        }

        /// <summary>
        /// Looks up all views, attaches the event handlers that feed the presenter, and applies the
        /// argument-driven state to the document and installation fields.
        /// </summary>
        public override void FindViews(View view)
        {
            this.btnCheckInNext = (Button)view.FindViewById(Resource.Id.btnCheckInNext);
            this.txtCheckInFirstName = (EditText)view.FindViewById(Resource.Id.txtCheckInFirstName);
            this.txtCheckInFirstSurname = (EditText)view.FindViewById(Resource.Id.txtCheckInFirstSurname);
            this.txtCheckInEmail = (EditText)view.FindViewById(Resource.Id.txtCheckInEmail);
            this.txtCheckInPhone = (EditText)view.FindViewById(Resource.Id.txtCheckInPhone);
            this.txtCheckInPassword = (EditText)view.FindViewById(Resource.Id.txtCheckInPassword);
            this.txtCheckInReenterPassword = (EditText)view.FindViewById(Resource.Id.txtCheckInReenterPassword);
            this.llBtnBack = (LinearLayout)view.FindViewById(Resource.Id.llBtnBack);
            // Called before the remaining views are looked up. The part of precompleteUserData
            // after its first await writes to fields such as txtCheckInPhoneDDD that are only
            // assigned further down in this method.
            this.precompleteUserData();
            this.tilCheckInFirstName = (TextInputLayout)view.FindViewById(Resource.Id.tilCheckInFirstName);
            this.tilCheckInFirstSurname = (TextInputLayout)view.FindViewById(Resource.Id.tilCheckInFirstSurname);
            this.tilCheckInInstallationNumber = (TextInputLayout)view.FindViewById(Resource.Id.tilCheckInInstallationNumber);
            this.txtCheckInInstallationNumber = (EditText)view.FindViewById(Resource.Id.txtCheckInInstallationNumber);
            this.tilCheckInEmail = (TextInputLayout)view.FindViewById(Resource.Id.tilCheckInEmail);
            this.tilCheckInPhoneDDD = (TextInputLayout)view.FindViewById(Resource.Id.tilCheckInPhoneDDD);
            this.txtCheckInPhoneDDD = (EditText)view.FindViewById(Resource.Id.txtCheckInPhoneDDD);
            this.tilCheckInPhone = (TextInputLayout)view.FindViewById(Resource.Id.tilCheckInPhone);
            this.tilCheckInPassword = (TextInputLayout)view.FindViewById(Resource.Id.tilCheckInPassword);
            this.tilCheckInReenterPassword = (TextInputLayout)view.FindViewById(Resource.Id.tilCheckInReenterPassword);
            this.lblNameActivity = (TextView)view.FindViewById(Resource.Id.lblNameActivity);
            this.txtCheckInPasswordCharacters = (TextView)view.FindViewById(Resource.Id.txtCheckInPasswordCharacters);
            this.txtCheckInPasswordCharacters2 = (TextView)view.FindViewById(Resource.Id.txtCheckInPasswordCharacters2);
            this.txtCheckInPasswordCharacters3 = (TextView)view.FindViewById(Resource.Id.txtCheckInPasswordCharacters3);
            this.txtCheckInPasswordCharacters4 = (TextView)view.FindViewById(Resource.Id.txtCheckInPasswordCharacters4);
            this.txtCheckInPasswordCharacters5 = (TextView)view.FindViewById(Resource.Id.txtCheckInPasswordCharacters5);
            this.imgCheckInPasswordCharacters2 = (ImageView)view.FindViewById(Resource.Id.imgCheckInPasswordCharacters2);
            this.imgCheckInPasswordCharacters3 = (ImageView)view.FindViewById(Resource.Id.imgCheckInPasswordCharacters3);
            this.imgCheckInPasswordCharacters4 = (ImageView)view.FindViewById(Resource.Id.imgCheckInPasswordCharacters4);
            this.imgCheckInPasswordCharacters5 = (ImageView)view.FindViewById(Resource.Id.imgCheckInPasswordCharacters5);
            this.imgCheckInPasswordCharacters = (ImageView)view.FindViewById(Resource.Id.imgCheckInPasswordCharacters);
            this.phoneidentificationspinner = (MaterialSpinner)view.FindViewById(Resource.Id.phoneidentificationspinner);
            this.userIdentificationSpinner = (MaterialSpinner)view.FindViewById(Resource.Id.userIdentificationSpinner);
            this.userIdentificationInput = (TextInputLayout)view.FindViewById(Resource.Id.userIdentificationInput);
            this.termsAndConditionButton = (TextView)view.FindViewById(Resource.Id.termsAndConditionButton);
            this.userIdentificationText = (EditText)view.FindViewById(Resource.Id.userIdentificationText);
            this.termsAndConditionCheck = (CheckBox)view.FindViewById(Resource.Id.termsAndConditionCheck);
            this.numberPhoneExample = (TextView)view.FindViewById(Resource.Id.numberPhoneExample);
            this.privacyButton = (TextView)view.FindViewById(Resource.Id.privacyButton);
            this.privacyCheck = (CheckBox)view.FindViewById(Resource.Id.privacyCheck);
            this.lblNameActivity.Text = this.Resources.GetString(Resource.String.t_checkin_criarconta);
            this.llBtnBack.Visibility = ViewStates.Visible;
            // Sets the password variation together with the text class so that both password
            // fields mask their input.
            this.txtCheckInReenterPassword.InputType = InputTypes.TextVariationPassword | InputTypes.ClassText;
            this.txtCheckInPassword.InputType = InputTypes.TextVariationPassword | InputTypes.ClassText;
            this.llBtnBack.Click += (c, e) =>
            {
                Navigation.FindNavController(this.llBtnBack).PopBackStack();
            };
            // Both spinners are filled and given their starting selection before the ItemSelected
            // handlers below are attached.
            this.LoadUserIdentificationSpinner(this.userIdentificationSpinner);
            this.LoadPhoneIdentificationSpinner(this.phoneidentificationspinner);
            this.txtCheckInFirstName.FocusChange += (c, e) => this.focusChangeEditText();
            this.txtCheckInFirstSurname.FocusChange += (c, e) => this.focusChangeEditText();
            this.userIdentificationText.FocusChange += (c, e) => this.focusChangeEditText();
            // On the e-mail and phone fields, a focus change also reruns the text-change check, so
            // leaving one of these fields updates the presenter's form state as well as its
            // messages.
            this.txtCheckInEmail.FocusChange += (c, e) =>
            {
                this.focusChangeEditText();
                this.textChangeEditText();
            };
            this.txtCheckInPhoneDDD.FocusChange += (c, e) =>
            {
                this.focusChangeEditText();
                this.textChangeEditText();
            };
            this.txtCheckInPhone.FocusChange += (c, e) =>
            {
                this.focusChangeEditText();
                this.textChangeEditText();
            };
            this.txtCheckInPassword.FocusChange += (c, e) =>
            {
                this.focusChangeEditText();
            };
            this.txtCheckInReenterPassword.FocusChange += (c, e) =>
            {
                this.focusChangeEditText();
            };
            // A new document type lets the presenter change the identification input, and then
            // both validations run again against the new type.
            this.userIdentificationSpinner.ItemSelected += (c, e) =>
            {
                this.checkInPresenter.userIdentificationChanged(this.Activity, this.userIdentificationSpinner, this.userIdentificationText, this.userIdentificationInput);
                this.focusChangeEditText();
                this.textChangeEditText();
            };
            this.phoneidentificationspinner.ItemSelected += (c, e) =>
            {
                // The presenter receives the phone fields and the area-code layout so it can
                // adjust them to the chosen prefix.
                this.checkInPresenter.phonePrefixChanged(this.phoneidentificationspinner, this.txtCheckInPhone, this.txtCheckInPhoneDDD, this.tilCheckInPhoneDDD);
                this.textChangeEditText();
            };
            this.txtCheckInFirstName.TextChanged += (c, e) =>
            {
                this.textChangeEditText();
            };
            this.txtCheckInFirstSurname.TextChanged += (c, e) =>
            {
                this.textChangeEditText();
            };
            this.txtCheckInEmail.TextChanged += (c, e) =>
            {
                this.textChangeEditText();
            };
            this.txtCheckInPhone.TextChanged += (c, e) =>
            {
                this.textChangeEditText();
            };
            // Only the password field also refreshes the five password-rule indicators on each
            // keystroke.
            this.txtCheckInPassword.TextChanged += (c, e) =>
            {
                this.textChangeEditText();
                this.txtCheckInPasswordValidate();
            };
            this.txtCheckInReenterPassword.TextChanged += (c, e) =>
            {
                this.textChangeEditText();
            };
            this.userIdentificationText.TextChanged += (c, e) =>
            {
                this.textChangeEditText();
            };
            // A tap on either consent checkbox or on its label opens the consent screen. The
            // CheckedChange handlers then run the form check again whenever OnActivityResult
            // changes the box.
            this.termsAndConditionCheck.Click += (c, e) =>
            {
                this.clickedTermsAndConditions();
            };
            this.termsAndConditionCheck.CheckedChange += (c, e) =>
            {
                this.textChangeEditText();
            };
            this.termsAndConditionButton.Click += (c, e) =>
            {
                this.clickedTermsAndConditions();
            };
            this.privacyCheck.Click += (c, e) =>
            {
                this.clickedPrivacy();
            };
            this.privacyCheck.CheckedChange += (c, e) =>
            {
                this.textChangeEditText();
            };
            this.privacyButton.Click += (c, e) =>
            {
                this.clickedPrivacy();
            };
            // ValidateInfosOTP must run first because it sets skipOTP, and ClickToRegisterNext
            // reads that value. If the e-mail is one of the blocked addresses, any error the
            // presenter put on the e-mail field is cleared again.
            this.btnCheckInNext.Click += (c, e) =>
            {
                this.ValidateInfosOTP();
                this.checkInPresenter.ClickToRegisterNext(this.Activity, this.txtCheckInEmail, this.txtCheckInFirstName, this.txtCheckInFirstSurname, this.txtCheckInEmail, this.txtCheckInPassword, this.txtCheckInPhone, this.userIdentificationSpinner, this.phoneidentificationspinner, this.userIdentificationText, this.btnCheckInNext, this.txtCheckInPhoneDDD, this.skipOTP);
                if (this.BlockedAddress(this.txtCheckInEmail.Text))
                {
                    this.tilCheckInEmail.Error = null;
                    this.tilCheckInEmail.ErrorEnabled = false;
                    this.tilCheckInEmail.SetErrorTextColor(ContextCompat.GetColorStateList(this.Activity, Resource.Color.mobile_default_error_input_color));
                }
            };
            // Only the confirmation field reports editor actions to OnEditorAction.
            this.txtCheckInReenterPassword.SetOnEditorActionListener(this);
            TypographyEvvanix.Intance.SetActivity(this.Activity);
            // ValidationUtility.CloseSession is called each time the views are set up.
            ValidationUtility.CloseSession();
            // If a document number was passed, it is shown formatted and locked. An 11-character
            // value is formatted as a CPF, and any other length as a CNPJ. Focus, editing, cursor
            // and key listener are all turned off, so the value cannot be changed.
            if (this.documentNumber is { })
            {
                this.documentNumber = (this.documentNumber.Length == 11) ? ValidationAndroid.FormatCPF(this.documentNumber) :
                                                                           ValidationAndroid.FormatCNPJ(this.documentNumber);
                this.userIdentificationText.Text = this.documentNumber;
                this.userIdentificationText.Focusable = false;
                this.userIdentificationText.Enabled = false;
                this.userIdentificationText.SetCursorVisible(false);
                this.userIdentificationText.SetOnKeyListener(null);
            }

            // The installation field is shown only when a non-empty installation number was
            // passed.
            if (this.instNumber is { } && (!string.IsNullOrEmpty(this.instNumber)))
            {
                this.tilCheckInInstallationNumber.Visibility = ViewStates.Visible;
                this.txtCheckInInstallationNumber.Text = this.instNumber;
            }

            // This check runs after the installation block, so for the "REGISTER" origin the field
            // stays hidden even when an installation number was given.
            if (this.Arguments.GetString("ORIGIN").Equals("REGISTER"))
            {
                this.tilCheckInInstallationNumber.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Fills the form from the customer record. Because it is async void, FindViews does not
        /// wait for it. Any exception stops the remaining prefill without reporting it.
        /// </summary>
        private async void precompleteUserData()
        {
            try
            {
                // The lookup uses the same "VALUE" argument that holds the document number.
                GetClientBody clientResponse = await this.checkInPresenter.GetClientDataSalesForce(this.Arguments.GetString("VALUE"), this.Activity);
                // The "ITEM" argument is a JSON SearchSupplyModel; its keyValue selects which
                // contact data is copied below.
                SearchSupplyModel searchSupply = JsonConvert.DeserializeObject<SearchSupplyModel>(this.Arguments?.GetString("ITEM"));
                // Not awaited, so the account lookup starts with whatever the e-mail, phone and
                // document fields hold right now, before the client data below is copied in.
                this.validateExistingInfoUser();
                LoadingDialog.CloseDialogoLoading();
                string DDD = "";
                string cellPhone = "";
                // Only the first client in the list is used; a null or empty list leaves client as
                // it was.
                if (clientResponse is { } && clientResponse.ListadoCliente.Count > 0)
                {
                    this.client = clientResponse.ListadoCliente[0];
                    if (!this.client.Nombre.IsNullOrEmpty())
                    {
                        // Takes the first two space-separated words of the name, lowercases them
                        // and capitalises their first letter. For example, "MARIA SILVA SOUZA"
                        // gives "Maria" and "Silva". A name with a single word makes the index [1]
                        // throw, and the catch below ends the prefill.
                        this.txtCheckInFirstName.Text = this.client.Nombre.Split(" ")[0].ToLower();
                        this.txtCheckInFirstName.Text = char.ToUpper(this.txtCheckInFirstName.Text[0]) + this.txtCheckInFirstName.Text.Substring(1);
                        this.txtCheckInFirstSurname.Text = this.client.Nombre.Split(" ")[1].ToLower();
                        this.txtCheckInFirstSurname.Text = char.ToUpper(this.txtCheckInFirstSurname.Text[0]) + this.txtCheckInFirstSurname.Text.Substring(1);
                        if (!this.client.Email.IsNullOrEmpty())
                        {
                            this.txtCheckInEmail.Text = this.client.Email;
                        }
                    }
                }
                // When no client was loaded, client is still null, so reading its fields in any
                // case below throws and the catch ends the method. A keyValue that matches no case
                // leaves the phone and e-mail as set above.
                switch (searchSupply.keyValue)
                {
                    // Copies the stored e-mail and tries the preferred phone first, falling back
                    // to the secondary phone if the preferred one gives no mobile number.
                    case "Email":
                        {
                            string DDD2 = "";
                            string phone2 = "";
                            this.txtCheckInEmail.Text = this.client.Email;
                            // A stored phone must be longer than 10 characters. Its first two
                            // characters become the area code and the rest the number. For
                            // example, "11987654321" gives "11" and "987654321".
                            if (!this.client.TelefonoPreferente.IsNullOrEmpty() && this.client.TelefonoPreferente.Length > 10)
                            {
                                DDD = this.client.TelefonoPreferente.Substring(0, 2).ToString();
                                cellPhone = this.client.TelefonoPreferente.Substring(2);
                            }
                            // The number is used only if it starts with '9'; otherwise the else
                            // branch parses the secondary phone the same way.
                            if (!cellPhone.IsNullOrEmpty() && cellPhone.First().Equals('9'))
                            {
                                this.txtCheckInPhoneDDD.Text = DDD;
                                this.txtCheckInPhone.Text = cellPhone;
                            }
                            else if (!this.client.TelefonoSecundario.IsNullOrEmpty() && this.client.TelefonoSecundario.Length > 10)
                            {
                                DDD2 = this.client.TelefonoSecundario.Substring(0, 2).ToString();
                                phone2 = this.client.TelefonoSecundario.Substring(2);
                            }
                            if (!phone2.IsNullOrEmpty() && phone2.First().Equals('9'))
                            {
                                this.txtCheckInPhoneDDD.Text = DDD2;
                                this.txtCheckInPhone.Text = phone2;
                            }
                            break;
                        }

                    // Same as the "Email" case, except that the e-mail field is cleared instead of
                    // filled.
                    case "EmailSecundario":
                        {
                            string DDD3 = "";
                            string phone3 = "";
                            this.txtCheckInEmail.Text = "";
                            if (!this.client.TelefonoPreferente.IsNullOrEmpty() && this.client.TelefonoPreferente.Length > 10)
                            {
                                DDD = this.client.TelefonoPreferente.Substring(0, 2).ToString();
                                cellPhone = this.client.TelefonoPreferente.Substring(2);
                            }
                            if (!cellPhone.IsNullOrEmpty() && cellPhone.First().Equals('9'))
                            {
                                this.txtCheckInPhoneDDD.Text = DDD;
                                this.txtCheckInPhone.Text = cellPhone;
                            }
                            else if (!this.client.TelefonoSecundario.IsNullOrEmpty() && this.client.TelefonoSecundario.Length > 10)
                            {
                                DDD3 = this.client.TelefonoSecundario.Substring(0, 2).ToString();
                                phone3 = this.client.TelefonoSecundario.Substring(2);
                            }
                            if (!phone3.IsNullOrEmpty() && phone3.First().Equals('9'))
                            {
                                this.txtCheckInPhoneDDD.Text = DDD3;
                                this.txtCheckInPhone.Text = phone3;
                            }
                            break;
                        }

                    // Copies the stored e-mail and only the preferred phone, if that phone gives a
                    // number starting with '9'.
                    case "TelefonoPrincipal":
                        {
                            DDD = "";
                            cellPhone = "";
                            this.txtCheckInEmail.Text = this.client.Email;
                            if (!this.client.TelefonoPreferente.IsNullOrEmpty() && this.client.TelefonoPreferente.Length > 10)
                            {
                                DDD = this.client.TelefonoPreferente.Substring(0, 2).ToString();
                                cellPhone = this.client.TelefonoPreferente.Substring(2);
                            }
                            if (!cellPhone.IsNullOrEmpty() && cellPhone.First().Equals('9'))
                            {
                                this.txtCheckInPhoneDDD.Text = DDD;
                                this.txtCheckInPhone.Text = cellPhone;
                            }
                            break;
                        }

                    // Copies the stored e-mail and only the secondary phone, with the same length
                    // and leading-'9' rule.
                    case "TelefonoSecundario":
                        {
                            string DDD4 = "";
                            string phone2 = "";
                            this.txtCheckInEmail.Text = this.client.Email;
                            if (!this.client.TelefonoSecundario.IsNullOrEmpty() && this.client.TelefonoSecundario.Length > 10)
                            {
                                DDD4 = this.client.TelefonoSecundario.Substring(0, 2).ToString();
                                phone2 = this.client.TelefonoSecundario.Substring(2);
                            }
                            if (!phone2.IsNullOrEmpty() && phone2.First().Equals('9'))
                            {
                                this.txtCheckInPhoneDDD.Text = DDD4;
                                this.txtCheckInPhone.Text = phone2;
                            }
                            break;
                        }
                }
            }
            catch (Exception error)
            {
                // ignore
            }
        }
        
        /// <summary>
        /// Opens the consent screen for the terms and marks the request with "TERMS";
        /// OnActivityResult reads the answer from the returned "CONSENT" extra.
        /// </summary>
        private void clickedTermsAndConditions()
        {
            Intent intent = new Intent(this.Activity, typeof(ConsentsActivity));
            intent.PutExtra("CONSENT", "TERMS");
            StartActivityForResult(intent, 0);
        }

        /// <summary>
        /// Same as clickedTermsAndConditions but for the privacy consent.
        /// </summary>
        private void clickedPrivacy()
        {
            Intent intent = new Intent(this.Activity, typeof(ConsentsActivity));
            intent.PutExtra("CONSENT", "PRIVACY");
            StartActivityForResult(intent, 0);
        }

        /// <summary>
        /// Sets the matching checkbox from the consent screen's answer. Ok checks it, Canceled
        /// unchecks it, and any other result code leaves it as it is.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // With no returned intent the consent is an empty string, which matches neither case,
            // so neither box changes.
            var consent = (data != null) ? data.GetStringExtra("CONSENT") : "";
            consent = consent.ToUpper();
            if (resultCode == (int)Result.Ok)
            {
                switch (consent)
                {
                    case "TERMS":
                        this.termsAndConditionCheck.Checked = true;
                        break;
                    case "PRIVACY":
                        this.privacyCheck.Checked = true;
                        break;
                }
            }
            else if (resultCode == (int)Result.Canceled)
            {
                switch (consent)
                {
                    case "TERMS":
                        this.termsAndConditionCheck.Checked = false;
                        break;
                    case "PRIVACY":
                        this.privacyCheck.Checked = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Has the presenter validate every field and show its message, then clears any e-mail
        /// error if the address is blocked. Because the clearing runs after the presenter, it
        /// overrides what the presenter set.
        /// </summary>
        private void focusChangeEditText()
        {
            this.checkInPresenter.EditTextMessageValidation(this.Activity,
                                                                 this.txtCheckInFirstName,
                                                                 this.tilCheckInFirstName,
                                                                 this.txtCheckInFirstSurname,
                                                                 this.tilCheckInFirstSurname,
                                                                 this.userIdentificationText,
                                                                 this.userIdentificationInput,
                                                                 this.txtCheckInEmail,
                                                                 this.tilCheckInEmail,
                                                                 this.txtCheckInPhone,
                                                                 this.tilCheckInPhone,
                                                                 this.txtCheckInPassword,
                                                                 this.tilCheckInPassword,
                                                                 this.txtCheckInReenterPassword,
                                                                 this.tilCheckInReenterPassword,
                                                                 this.txtCheckInPasswordCharacters,
                                                                 this.txtCheckInPasswordCharacters2,
                                                                 this.txtCheckInPasswordCharacters3,
                                                                 this.txtCheckInPasswordCharacters4,
                                                                 this.txtCheckInPasswordCharacters5,
                                                                 this.imgCheckInPasswordCharacters,
                                                                 this.imgCheckInPasswordCharacters2,
                                                                 this.imgCheckInPasswordCharacters3,
                                                                 this.imgCheckInPasswordCharacters4,
                                                                 this.imgCheckInPasswordCharacters5,
                                                                 this.userIdentificationSpinner,
                                                                 this.phoneidentificationspinner,
                                                                 this.numberPhoneExample,
                                                                 this.txtCheckInPhoneDDD);
            if (this.BlockedAddress(this.txtCheckInEmail.Text))
            {
                this.tilCheckInEmail.Error = null;
                this.tilCheckInEmail.ErrorEnabled = false;
                this.tilCheckInEmail.SetErrorTextColor(ContextCompat.GetColorStateList(this.Activity, Resource.Color.mobile_default_error_input_color));
            }
        }

        /// <summary>
        /// Passes the inputs, the Next button and both consent checkboxes to the presenter's
        /// text-change check. Afterwards it applies the same blocked-address override to the e-mail
        /// field.
        /// </summary>
        private void textChangeEditText()
        {
            this.checkInPresenter.TextChangeEditText(this.Activity,
                                                          this.txtCheckInFirstName,
                                                          this.txtCheckInFirstSurname,
                                                          this.userIdentificationText,
                                                          this.txtCheckInEmail,
                                                          this.txtCheckInPhone,
                                                          this.txtCheckInPassword,
                                                          this.txtCheckInReenterPassword,
                                                          this.btnCheckInNext,
                                                          this.termsAndConditionCheck,
                                                          this.privacyCheck,
                                                          this.userIdentificationSpinner,
                                                          this.phoneidentificationspinner,
                                                          this.tilCheckInReenterPassword,
                                                          this.txtCheckInPhoneDDD,
                                                          this.tilCheckInPhone,
                                                          this.tilCheckInPhoneDDD);
            if (this.BlockedAddress(this.txtCheckInEmail.Text))
            {
                this.tilCheckInEmail.Error = null;
                this.tilCheckInEmail.ErrorEnabled = false;
                this.tilCheckInEmail.SetErrorTextColor(ContextCompat.GetColorStateList(this.Activity, Resource.Color.mobile_default_error_input_color));
            }
        }

        /// <summary>
        /// Passes only the current password text to the presenter, together with the five rule
        /// labels and icons.
        /// </summary>
        private void txtCheckInPasswordValidate()
        {
            this.checkInPresenter.TxtCheckInPasswordValidate(this.Activity,
                                                                  this.txtCheckInPassword.Text,
                                                                  this.tilCheckInPassword,
                                                                  this.txtCheckInPasswordCharacters,
                                                                  this.txtCheckInPasswordCharacters2,
                                                                  this.txtCheckInPasswordCharacters3,
                                                                  this.txtCheckInPasswordCharacters4,
                                                                  this.txtCheckInPasswordCharacters5,
                                                                  this.imgCheckInPasswordCharacters,
                                                                  this.imgCheckInPasswordCharacters2,
                                                                  this.imgCheckInPasswordCharacters3,
                                                                  this.imgCheckInPasswordCharacters4,
                                                                  this.imgCheckInPasswordCharacters5);
        }

        /// <summary>
        /// Fills the document-type spinner from its string-array resource, removes its padding, and
        /// selects the first entry.
        /// </summary>
        private void LoadUserIdentificationSpinner(MaterialSpinner Spinner)
        {
            var adapter = ArrayAdapter.CreateFromResource(this.Activity, Resource.Array.change_document_array, Android.Resource.Layout.SimpleListItem1);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            Spinner.Adapter = adapter;
            Spinner.SetPaddingSafe(0, 0, 0, 0);
            Spinner.SetSelection(0);
        }

        /// <summary>
        /// Fills the prefix spinner, selects the second entry, shows the area-code field and the
        /// number example, and clears any phone error.
        /// </summary>
        private void LoadPhoneIdentificationSpinner(MaterialSpinner Spinner)
        {
            var adapter = ArrayAdapter.CreateFromResource(this.Activity, Resource.Array.change_phone_prefix, Android.Resource.Layout.SimpleListItem1);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            Spinner.Adapter = adapter;
            Spinner.SetPaddingSafe(0, 0, 0, 0);
            Spinner.SetSelection(1);
            this.txtCheckInPhoneDDD.Visibility = ViewStates.Visible;
            this.numberPhoneExample.Visibility = ViewStates.Visible;
            this.tilCheckInPhone.Error = null;
            this.tilCheckInPhone.ErrorEnabled = false;
            this.tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(this.Activity, Resource.Color.mobile_default_error_input_color));
        }

        /// <summary>
        /// Only the Done action is handled: the keyboard is hidden and focus leaves the
        /// confirmation field. Returning false for other actions leaves them to the default
        /// handling.
        /// </summary>
        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            bool handled = false;
            if (actionId == ImeAction.Done)
            {
                TransverseUtilitiesAndroid.Intance.HideKeyboard(this.Activity, this.txtCheckInReenterPassword);
                this.txtCheckInReenterPassword.ClearFocus();
                handled = true;
            }
            return handled;
        }

        /// <summary>
        /// Tracks step 5 only when the origin is "REGISTER", then opens the verification screen
        /// with the argument bundle.
        /// </summary>
        public void NavigateToVerifyCheckIn()
        {
            if (this.Arguments.GetString("ORIGIN").Equals("REGISTER"))
            {
                this.AdobeTrackRegisterStep5();
            }
            // SetExtra hands on this.bundle, which is the fragment's own arguments.
            Navigate(Resource.Id.verifyCheckInFragment).SetAnimation(AnimType.TO_LOAD_PAGE).SetExtra(this.bundle).Execute();
        }

        /// <summary>
        /// Navigates without arguments, so the target screen gets none of this fragment's values.
        /// </summary>
        public void NavigateToVerifyHome()
        {
            this.navController.Navigate(Resource.Id.checkInCopyFragment, null);
        }

        /// <summary>
        /// Opens the same verification screen as NavigateToVerifyCheckIn. It first adds an
        /// ADOBE_TRANSACTION key to the shared arguments bundle, which the next screen can read.
        /// </summary>
        public void NavigateToFinishCheckIn()
        {
            this.bundle.PutString("ADOBE_TRANSACTION", "registration-complete");
            Navigate(Resource.Id.verifyCheckInFragment).SetAnimation(AnimType.TO_LOAD_PAGE).SetExtra(this.bundle).Execute();
        }

        public void NavigateToMerge()
        {
            this.navController.Navigate(Resource.Id.mergeUserFragment, null);
        }

        /// <summary>
        /// Sends a screen-view event for step 5 of registration, with fixed keys and values
        /// describing the page and the process step.
        /// </summary>
        private void AdobeTrackRegisterStep5()
        {
            Dictionary<string, string> data = new Dictionary<string, string>() {
                            { "digitalProperty", "app"},
                            { "server", "app-prelogin area"},
                            { "language", "pt"},
                            { "level1", "prelogin-home"},
                            { "level2", "registration"},
                            { "level3", "step5"},
                            { "copyPageName", "app:br:prelogin-home:registration:step5"},
                            { "userStatus", "not logged"},
                            { "processType", "transactional"},
                            { "processName", "registration"},
                            { "userType", ""},
                            { "processSubType", ""},
                            { "processVersion", ""},
                            { "processStepName", "step5"},
                            { "processStepNumber", "5"},
                            { "processEngagement", ""}
                        };
            AdobeAnalytics.AdobeHelper.TrackScreen("app:br:prelogin-home:registration:step5", data);
        }


        /// <summary>
        /// Returns true only if the text is exactly equal to one of the four listed addresses. The
        /// match is ordinal and case-sensitive, so a different letter case or extra spaces do not
        /// match, and null never matches.
        /// </summary>
        public bool BlockedAddress(string text)
        {
            List<string> mails = new List<string>();
            mails.Add("teste@teste.com");
            mails.Add("123456@teste.com");
            mails.Add("naosei@teste.com");
            mails.Add("naosei@evvanix.com");

            bool returnValue = false;
            foreach (string blockedAddress in mails)
            {
                if (blockedAddress.Equals(text))
                {
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Shows the loading dialog and asks the client facade for the record of the given
        /// document. A successful response is turned back into JSON and read as ClientInfoResponse,
        /// and its Body is returned. A failed response shows the error and returns null. Only the
        /// exception path closes the dialog here; on the other two paths the caller must close it.
        /// </summary>
        public async Task<GetClientBody> GetClientDataSalesForce(string documentNumber, Activity activity)
        {
            try
            {
                LoadingDialog.ViewDialogoLoading(activity);
                Data.services.Result.ServiceResponse response = await Bussines.Facade.ClienteBusinessFacade.Instance.GetClientInfo(documentNumber, "");
                if (response.Success)
                {
                    var result = JsonConvert.DeserializeObject<Data.models.Response.Client.ClientInfoResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    return result.Body;
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(response, activity);
                    return null;
                }
            }
            catch (Exception error)
            {
                LoadingDialog.CloseDialogoLoading();
                return null;
            }
        }

        /// <summary>
        /// Builds the same key set as step 5 with stepOK values and passes it to TrackScreen.
        /// </summary>
        private void AdobeTrackRegisterStepOk()
        {
            Dictionary<string, string> data = new Dictionary<string, string>() {
                            { "digitalProperty", "app"},
                            { "server", "app-prelogin area"},
                            { "language", "pt"},
                            { "level1", "prelogin-home"},
                            { "level2", "registration"},
                            { "level3", "stepOK"},
                            { "copyPageName", "app:br:prelogin-home:registration:stepOK"},
                            { "userStatus", "not logged"},
                            { "processType", "transactional"},
                            { "processName", "registration"},
                            { "userType", ""},
                            { "processSubType", ""},
                            { "processVersion", ""},
                            { "processStepName", "stepOK"},
                            { "processStepNumber", "OK"},
                            { "processEngagement", ""}
                        };
            AdobeAnalytics.AdobeHelper.TrackScreen("app:br:prelogin-home:registration:step2", data);
        }

        /// <summary>
        /// Checks whether an account already exists for the entered phone or e-mail with this
        /// document, and sets the hasPhone and hasEmail fields. It never clears them.
        /// </summary>
        private async void validateExistingInfoUser()
        {
            // This local hasEmail hides the field of the same name; it only decides whether the
            // e-mail lookup runs, and the field is set further down.
            bool hasEmail = !this.txtCheckInEmail.Text.IsNullOrEmpty() && !this.userIdentificationText.Text.IsNullOrEmpty();
            // The phone lookup runs only when the number, area code and document are all filled.
            // Its key is the cleaned spinner prefix, followed by the area code and the number,
            // with no separators.
            if (!(this.txtCheckInPhone.Text.IsNullOrEmpty() || this.txtCheckInPhoneDDD.Text.IsNullOrEmpty() || this.userIdentificationText.Text.IsNullOrEmpty()))
            {
                var responsePhone = await Bussines.Facade.UserBusinessFacade.Instance.GetUserAccountsParameters(
                        $"{CrossFunctionsUniqueId.CleanupPrefix(this.phoneidentificationspinner.GetItemAtPosition(this.phoneidentificationspinner.SelectedItemPosition).ToString())}{this.txtCheckInPhoneDDD.Text}{this.txtCheckInPhone.Text}",
                        this.userIdentificationText.Text,
                        "BR"
                        );
                // The phone flag needs both a successful response and at least one user in it.
                if (responsePhone.Success
                    && JsonConvert.DeserializeObject<Data.models.Response.User.Create.GetUserAccountsResponse>(
                            JsonConvert.SerializeObject(responsePhone.ResponseBody)).Users.Length != 0)
                    this.hasPhone = true;
            }
            if (hasEmail)
            {
                var responseEmail = await Bussines.Facade.UserBusinessFacade.Instance.GetUserAccountsParameters(
                        this.txtCheckInEmail.Text,
                        this.userIdentificationText.Text,
                        "BR"
                        );
                // The e-mail flag checks only that the users list is not empty; unlike the phone
                // check, it does not look at Success first.
                if (JsonConvert.DeserializeObject<Data.models.Response.User.Create.GetUserAccountsResponse>(
                            JsonConvert.SerializeObject(responseEmail.ResponseBody)).Users.Length != 0)
                    this.hasEmail = true;
            }
        }

        /// <summary>
        /// Copies the preferred phone into the area-code and number fields, using the same length
        /// and leading-'9' rule as the prefill.
        /// </summary>
        private void SetValuePhone()
        {
            string DDD = "";

            string cellPhone = "";

            if (!this.client.TelefonoPreferente.IsNullOrEmpty() && this.client.TelefonoPreferente.Length > 10)
            {
                DDD = this.client.TelefonoPreferente.Substring(0, 2).ToString();
                cellPhone = this.client.TelefonoPreferente.Substring(2);
            }
            if (!cellPhone.IsNullOrEmpty() && cellPhone.First().Equals('9'))
            {
                this.txtCheckInPhoneDDD.Text = DDD;
                this.txtCheckInPhone.Text = cellPhone;
            }
        }

        /// <summary>
        /// Sets skipOTP to true only when the contact found by the search was a phone and the
        /// entered area code plus number equal that stored phone exactly. For example, stored
        /// "11987654321" matches "11" and "987654321".
        /// </summary>
        private void ValidateInfosOTP()
        {
            // Reset first, so every early return below and every e-mail keyValue leave the OTP
            // step in place.
            this.skipOTP = false;
            string item = this.Arguments?.GetString("ITEM");
            // Without the search item or a loaded client there is nothing to compare against.
            if (item is null || this.client is null)
            {
                return;
            }

            SearchSupplyModel searchSupply = JsonConvert.DeserializeObject<SearchSupplyModel>(item);
            if (searchSupply is null)
            {
                return;
            }

            switch (searchSupply.keyValue)
            {
                case "TelefonoPrincipal":
                    // The comparison is exact, so the entered parts must join to the stored string
                    // with no spaces or punctuation.
                    if (this.client.TelefonoPreferente.Equals(this.txtCheckInPhoneDDD.Text + this.txtCheckInPhone.Text))
                    {
                        this.skipOTP = true;
                    }
                    break;
                case "TelefonoSecundario":
                    if (this.client.TelefonoSecundario.Equals(this.txtCheckInPhoneDDD.Text + this.txtCheckInPhone.Text))
                    {
                        this.skipOTP = true;
                    }
                    break;
            }
        }
    }
}
