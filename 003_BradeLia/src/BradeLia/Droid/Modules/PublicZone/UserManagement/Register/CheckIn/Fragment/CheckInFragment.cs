/*
 * Runs the registration form. It reads a document number, a supply number, an origin and a
 * serialized search item from the fragment arguments, and pre-fills name, email and phone from a
 * client lookup. It also wires every field, spinner and checkbox to a CheckInPresenter, which
 * validates the input and receives the next button. Focus and text events go through two helpers
 * that call the presenter and then flag a fixed set of blocked emails, while the consent
 * checkboxes take their final state from ConsentsActivity results. Tapping next first decides
 * whether the OTP step may be skipped, then hands all fields to the presenter, which calls back
 * into the navigation methods here. Those methods add extras to a bundle that is the arguments
 * object itself and pass it on to the next screen.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Navigation;
using Bussines.Base;
using Bussines.Facade;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Data.models.Response.Client;
using Data.models.Response.User.Create;
using Data.services.Result;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Common.SearchSupply;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Consents;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Register.CheckIn.IView;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Register.CheckIn.Presenter;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using static Android.Views.View;
using static Android.Widget.AdapterView;
using static Android.Widget.CompoundButton;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Register.CheckIn.Fragment
{
    /// <summary>
    /// Implements ICheckInView so the presenter can call back for navigation, the context and the
    /// fingerprint switch state. The editor-action listener is attached only to the re-enter
    /// password field.
    /// </summary>
    public class CheckInFragment : BaseFragment, ICheckInView, TextView.IOnEditorActionListener
    {
        Button btnCheckInNext;
        EditText txtCheckInFirstName, txtCheckInFirstSurname, txtCheckInInstallationNumber, txtCheckInEmail, txtCheckInPhone, txtCheckInPassword, txtCheckInReenterPassword;
        LinearLayout llBtnBack;
        TextInputLayout tilCheckInFirstName, tilCheckInFirstSurname, tilCheckInInstallationNumber, tilCheckInEmail, tilCheckInPhone, tilCheckInPassword, tilCheckInReenterPassword;
        TextView lblNameActivity;
        /// <summary>
        /// Five label and image pairs that are always passed together to the presenter's password
        /// checks, one pair per indicator row.
        /// </summary>
        TextView textView1, txtCheckInPasswordCharacters, txtCheckInPasswordCharacters2, txtCheckInPasswordCharacters3, txtCheckInPasswordCharacters4, txtCheckInPasswordCharacters5;
        ImageView imgCheckInPasswordCharacters, imgCheckInPasswordCharacters2, imgCheckInPasswordCharacters3, imgCheckInPasswordCharacters4, imgCheckInPasswordCharacters5;
        MaterialSpinner userIdentificationSpinner, phoneidentificationspinner;
        TextInputLayout userIdentificationInput;
        EditText userIdentificationText;
        CheckBox termsAndConditionCheck, privacyCheck;
        TextView termsAndConditionButton, privacyButton, numberPhoneExample;
        CheckInPresenter checkInPresenter;
        TextInputLayout tilCheckInPhoneDDD;
        EditText txtCheckInPhoneDDD;
        /// <summary>
        /// First entry of the client lookup list, set by precompleteUserData. It stays null until
        /// that lookup returns at least one client, and ValidateInfosOTP and SetValuePhone read its
        /// phone fields.
        /// </summary>
        ListadoCliente client;
        /// <summary>
        /// skipOTP is reset and recomputed by ValidateInfosOTP on each tap of next. hasEmail and
        /// hasPhone are only ever set from false to true, by validateExistingInfoUser.
        /// </summary>
        bool skipOTP = false, hasEmail, hasPhone;
        /// <summary>
        /// documentNumber comes from the "VALUE" argument and is formatted before display.
        /// instNumber comes from "SUPPLYNUM".
        /// </summary>
        string documentNumber, instNumber;
        Switch registerFingerprint;
        NavController navController;
        /// <summary>
        /// The initial empty Bundle is replaced by Arguments in OnCreate. Because Bundle is a
        /// reference type, later PutString calls write into the fragment's own arguments.
        /// </summary>
        Bundle bundle = new Bundle();

        public CheckInFragment()
        {
        }

        public override int ProvideLayoutId() =>
            Resource.Layout.activity_check_in;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The presenter receives this fragment as its view and is created once per fragment
            // instance, in OnCreate.
            checkInPresenter = new CheckInPresenter(this);
            documentNumber = Arguments.GetString("VALUE");
            instNumber = Arguments.GetString("SUPPLYNUM");
            // From here on, bundle and Arguments are the same object, so extras added for
            // navigation are also visible to this fragment's own Arguments.GetString calls.
            bundle = Arguments;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The controller is captured here for NavigateToVerifyHome and NavigateToMerge, so
            // those two need the view to exist first.
            navController = Navigation.FindNavController(view);

            // An incoming transaction name is reported as an event only when the previous screen
            // put one in the arguments.
            if (!string.IsNullOrEmpty(Arguments.GetString("ADOBE_TRANSACTION")))
            {
                AdobeHelper.TrackEvent(true, Arguments.GetString("ADOBE_TRANSACTION"));
            }
        }

        /// <summary>
        /// Does far more than bind views. It sets the title, starts the pre-fill, loads both
        /// spinners, attaches every handler, locks the document field when a number was passed, and
        /// shows or hides the supply number field.
        /// </summary>
        public override void FindViews(View view)
        {
            btnCheckInNext = view.FindViewById<Button>(Resource.Id.btnCheckInNext);
            txtCheckInFirstName = view.FindViewById<EditText>(Resource.Id.txtCheckInFirstName);
            txtCheckInFirstSurname = view.FindViewById<EditText>(Resource.Id.txtCheckInFirstSurname);
            txtCheckInEmail = view.FindViewById<EditText>(Resource.Id.txtCheckInEmail);
            txtCheckInPhone = view.FindViewById<EditText>(Resource.Id.txtCheckInPhone);
            txtCheckInPassword = view.FindViewById<EditText>(Resource.Id.txtCheckInPassword);
            txtCheckInReenterPassword = view.FindViewById<EditText>(Resource.Id.txtCheckInReenterPassword);
            llBtnBack = view.FindViewById<LinearLayout>(Resource.Id.llBtnBack);
            tilCheckInFirstName = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInFirstName);
            tilCheckInFirstSurname = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInFirstSurname);
            tilCheckInInstallationNumber = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInInstallationNumber);
            txtCheckInInstallationNumber = view.FindViewById<EditText>(Resource.Id.txtCheckInInstallationNumber);
            tilCheckInEmail = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInEmail);
            tilCheckInPhoneDDD = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInPhoneDDD);
            txtCheckInPhoneDDD = view.FindViewById<EditText>(Resource.Id.txtCheckInPhoneDDD);
            tilCheckInPhone = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInPhone);
            tilCheckInPassword = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInPassword);
            tilCheckInReenterPassword = view.FindViewById<TextInputLayout>(Resource.Id.tilCheckInReenterPassword);
            lblNameActivity = view.FindViewById<TextView>(Resource.Id.lblNameActivity);
            txtCheckInPasswordCharacters = view.FindViewById<TextView>(Resource.Id.txtCheckInPasswordCharacters);
            txtCheckInPasswordCharacters2 = view.FindViewById<TextView>(Resource.Id.txtCheckInPasswordCharacters2);
            txtCheckInPasswordCharacters3 = view.FindViewById<TextView>(Resource.Id.txtCheckInPasswordCharacters3);
            txtCheckInPasswordCharacters4 = view.FindViewById<TextView>(Resource.Id.txtCheckInPasswordCharacters4);
            txtCheckInPasswordCharacters5 = view.FindViewById<TextView>(Resource.Id.txtCheckInPasswordCharacters5);
            imgCheckInPasswordCharacters2 = view.FindViewById<ImageView>(Resource.Id.imgCheckInPasswordCharacters2);
            imgCheckInPasswordCharacters3 = view.FindViewById<ImageView>(Resource.Id.imgCheckInPasswordCharacters3);
            imgCheckInPasswordCharacters4 = view.FindViewById<ImageView>(Resource.Id.imgCheckInPasswordCharacters4);
            imgCheckInPasswordCharacters5 = view.FindViewById<ImageView>(Resource.Id.imgCheckInPasswordCharacters5);
            imgCheckInPasswordCharacters = view.FindViewById<ImageView>(Resource.Id.imgCheckInPasswordCharacters);
            phoneidentificationspinner = view.FindViewById<MaterialSpinner>(Resource.Id.phoneidentificationspinner);
            userIdentificationSpinner = view.FindViewById<MaterialSpinner>(Resource.Id.userIdentificationSpinner);
            userIdentificationInput = view.FindViewById<TextInputLayout>(Resource.Id.userIdentificationInput);
            termsAndConditionButton = view.FindViewById<TextView>(Resource.Id.termsAndConditionButton);
            userIdentificationText = view.FindViewById<EditText>(Resource.Id.userIdentificationText);
            termsAndConditionCheck = view.FindViewById<CheckBox>(Resource.Id.termsAndConditionCheck);
            numberPhoneExample = view.FindViewById<TextView>(Resource.Id.numberPhoneExample);
            privacyButton = view.FindViewById<TextView>(Resource.Id.privacyButton);
            privacyCheck = view.FindViewById<CheckBox>(Resource.Id.privacyCheck);
            registerFingerprint = view.FindViewById<Switch>(Resource.Id.switchRegisterFingerPrint);
            textView1 = view.FindViewById<TextView>(Resource.Id.textView1);

            lblNameActivity.Text = Resources.GetString(Resource.String.register_checkin_navbartitle_text);

            llBtnBack.Visibility = ViewStates.Visible;

            // precompleteUserData is async void and is not awaited, so the rest of this setup
            // finishes while the client lookup is still pending. Fields it fills later fire the
            // TextChanged handlers attached below.
            precompleteUserData();

            // Both password fields get a text class with the password variation, so typed
            // characters are masked.
            txtCheckInReenterPassword.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;
            tilCheckInFirstName.Hint = global::Common.Values.ConstantsTextBR_RIO.profile_name;
            txtCheckInPassword.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPassword;

            // Back simply pops the navigation stack, so no form data is carried back to the
            // previous screen.
            llBtnBack.Click += (c, e) =>
            {
                Navigation.FindNavController(llBtnBack).PopBackStack();
            };

            // The document type spinner is loaded locked to its first entry, and the phone prefix
            // spinner stays selectable.
            LoadUserIdentificationSpinner(userIdentificationSpinner);
            LoadPhoneIdentificationSpinner(phoneidentificationspinner);

            // Every focus change re-runs the presenter's field messages for the whole form, not
            // only for the field that changed.
            txtCheckInFirstName.FocusChange += (c, e) =>
            {
                focusChangeEditText();
            };

            txtCheckInFirstSurname.FocusChange += (c, e) =>
            {
                focusChangeEditText();
            };

            userIdentificationText.FocusChange += (c, e) =>
            {
                focusChangeEditText();
            };

            // The email and phone fields also re-run the text check on focus change, which
            // refreshes the state that the presenter derives for the next button.
            txtCheckInEmail.FocusChange += (c, e) =>
            {
                focusChangeEditText();
                textChangeEditText();
            };

            txtCheckInPhoneDDD.FocusChange += (c, e) =>
            {
                focusChangeEditText();
                textChangeEditText();
            };

            txtCheckInPhone.FocusChange += (c, e) =>
            {
                focusChangeEditText();
                textChangeEditText();
            };

            txtCheckInPassword.FocusChange += (c, e) =>
            {
                focusChangeEditText();
            };

            txtCheckInReenterPassword.FocusChange += (c, e) =>
            {
                focusChangeEditText();
            };

            // When the document type changes, the presenter adjusts the identification field and
            // its layout first, and then both form checks run on the new state.
            userIdentificationSpinner.ItemSelected += (c, e) =>
            {
                checkInPresenter.userIdentificationChanged(Activity, userIdentificationSpinner, userIdentificationText, userIdentificationInput);
                focusChangeEditText();
                textChangeEditText();
            };

            // The prefix change lets the presenter reconfigure the phone and area code fields
            // before the text check reads them.
            phoneidentificationspinner.ItemSelected += (c, e) =>
            {
                checkInPresenter.phonePrefixChanged(phoneidentificationspinner, txtCheckInPhone, txtCheckInPhoneDDD, tilCheckInPhoneDDD);
                textChangeEditText();
            };

            txtCheckInFirstName.TextChanged += (c, e) =>
            {
                textChangeEditText();
            };

            txtCheckInFirstSurname.TextChanged += (c, e) =>
            {
                textChangeEditText();
            };

            txtCheckInEmail.TextChanged += (c, e) =>
            {
                textChangeEditText();
            };

            txtCheckInPhone.TextChanged += (c, e) =>
            {
                textChangeEditText();
            };

            // Only the password field also drives the rule indicators. The re-enter field runs
            // just the general text check.
            txtCheckInPassword.TextChanged += (c, e) =>
            {
                textChangeEditText();
                txtCheckInPasswordValidate();
            };

            txtCheckInReenterPassword.TextChanged += (c, e) =>
            {
                textChangeEditText();
            };

            userIdentificationText.TextChanged += (c, e) =>
            {
                textChangeEditText();
            };

            // A tap toggles the box as usual and also opens the consent screen. The final checked
            // state is then set by OnActivityResult.
            termsAndConditionCheck.Click += (c, e) =>
            {
                clickedTermsAndConditions();
            };

            // CheckedChange fires for taps and for programmatic changes from OnActivityResult, so
            // the text check sees the consent state in both cases.
            termsAndConditionCheck.CheckedChange += (c, e) =>
            {
                textChangeEditText();
            };

            termsAndConditionButton.Click += (c, e) =>
            {
                clickedTermsAndConditions();
            };

            privacyCheck.Click += (c, e) =>
            {
                clickedPrivacy();
            };

            privacyCheck.CheckedChange += (c, e) =>
            {
                textChangeEditText();
            };

            privacyButton.Click += (c, e) =>
            {
                clickedPrivacy();
            };

            btnCheckInNext.Click += (c, e) =>
            {
                // Must run before ClickToRegisterNext, because it sets skipOTP, which that call
                // receives. skipOTP is worked out again on every tap.
                ValidateInfosOTP();
                checkInPresenter.ClickToRegisterNext(Activity, txtCheckInEmail, txtCheckInFirstName, txtCheckInFirstSurname, txtCheckInEmail, txtCheckInPassword, txtCheckInPhone,
                  userIdentificationSpinner, phoneidentificationspinner, userIdentificationText, btnCheckInNext, txtCheckInPhoneDDD, skipOTP);
            };

            // Lets the keyboard's Done action on the last field hide the keyboard, as handled in
            // OnEditorAction.
            txtCheckInReenterPassword.SetOnEditorActionListener(this);

            TypographyEvvanix.Intance.SetActivity(Activity);

            global::Common.functions.ValidationUtility.CloseSession();

            // A passed document number is formatted by length and then locked. For example, an
            // 11-character value goes through FormatCPF, and a 14-character value, or any other
            // length, goes through FormatCNPJ.
            if (documentNumber != null)
            {
                if (documentNumber.Length == 11)
                    documentNumber = ValidationAndroid.FormatCPF(documentNumber);
                else
                    documentNumber = ValidationAndroid.FormatCNPJ(documentNumber);

                userIdentificationText.Text = documentNumber;
                // Disabling focus and the key listener keeps the pre-supplied number from being
                // edited.
                userIdentificationText.Focusable = false;
                userIdentificationText.Enabled = false;
                userIdentificationText.SetCursorVisible(false);
                userIdentificationText.SetOnKeyListener(null);
            }

            // The supply number field is shown and filled only when a non-empty "SUPPLYNUM"
            // argument was passed.
            if (instNumber != null && !string.IsNullOrEmpty(instNumber))
            {
                tilCheckInInstallationNumber.Visibility = ViewStates.Visible;
                txtCheckInInstallationNumber.Text = instNumber;
            }

            // An origin of "REGISTER" hides the supply number field even if it was filled above.
            // "ORIGIN" must be present in the arguments for this Equals call to run.
            if (Arguments.GetString("ORIGIN").Equals("REGISTER"))
            {
                tilCheckInInstallationNumber.Visibility = ViewStates.Gone;
            }

            // Sets the heading text from the shared constants.
            textView1.Text = global::Common.Values.ConstantsTextBR_RIO.resgister_title_text_b;
        }

        /// <summary>
        /// Fetches client data with the "VALUE" argument, takes the first client returned, and
        /// fills the form from it. Names take the first and second space-separated words of Nombre,
        /// lowercased and then capitalized; for example, "MARIA SILVA SOUZA" gives "Maria" and
        /// "Silva". The search item's keyValue then picks the email and phone to show. Any
        /// exception anywhere in the body is caught and ignored, so the fields keep whatever had
        /// been set before the failure.
        /// </summary>
        private async void precompleteUserData()
        {
            try
            {
                GetClientBody result = await checkInPresenter.GetClientDataSalesForce(Arguments.GetString("VALUE"), Activity);
                // ITEM is the serialized search selection. Its keyValue names the contact field
                // that found the client and controls the switch below.
                SearchSupplyModel search = JsonConvert.DeserializeObject<SearchSupplyModel>(Arguments?.GetString("ITEM"));

                LoadingDialog.CloseDialogoLoading();

                string ddd = "", numero = "";

                #region fill data
                // Only the first client in the list is used. Name and email are filled only when
                // they are non-empty.
                if (result != null && result.ListadoCliente.Count > 0)
                {
                    client = result.ListadoCliente[0];

                    if (!client.Nombre.IsNullOrEmpty())
                    {
                        txtCheckInFirstName.Text = client.Nombre.Split(" ")[0].ToLower();
                        txtCheckInFirstName.Text = char.ToUpper(txtCheckInFirstName.Text[0]) + txtCheckInFirstName.Text.Substring(1);
                        txtCheckInFirstSurname.Text = client.Nombre.Split(" ")[1].ToLower();
                        txtCheckInFirstSurname.Text = char.ToUpper(txtCheckInFirstSurname.Text[0]) + txtCheckInFirstSurname.Text.Substring(1);
                    }

                    if (!client.Email.IsNullOrEmpty())
                    {
                        txtCheckInEmail.Text = client.Email;
                    }
                }

                // Each case applies the same phone rule. A stored phone is used only if it is
                // longer than 10 characters, and its number part starts with '9'. The first two
                // characters become the area code and the rest becomes the number. For example,
                // "21987654321" gives "21" and "987654321", while the 10-character "2133334444" is
                // ignored. Any other keyValue leaves the phone fields untouched.
                switch (search.keyValue)
                {
                    // Shows the client email, then tries the preferred phone and falls back to the
                    // secondary one only if the preferred phone was not used.
                    case "Email":
                        {
                            string ddd_ = "", numero_ = "";
                            txtCheckInEmail.Text = client.Email;
                            if (!client.TelefonoPreferente.IsNullOrEmpty() && client.TelefonoPreferente.Length > 10)
                            {
                                ddd = client.TelefonoPreferente.Substring(0, 2).ToString();
                                numero = client.TelefonoPreferente.Substring(2);
                            }
                            if (!numero.IsNullOrEmpty())
                            {
                                if (numero.First().Equals('9'))
                                {
                                    txtCheckInPhoneDDD.Text = ddd;
                                    txtCheckInPhone.Text = numero;
                                    // This break leaves the whole switch, so the secondary phone
                                    // is checked only when the preferred one is unusable.
                                    break;
                                }
                            }

                            if (!client.TelefonoSecundario.IsNullOrEmpty() && client.TelefonoSecundario.Length > 10)
                            {
                                ddd_ = client.TelefonoSecundario.Substring(0, 2).ToString();
                                numero_ = client.TelefonoSecundario.Substring(2);
                            }
                            if (numero_.IsNullOrEmpty())
                                break;
                            if (!numero_.First().Equals('9'))
                                break;

                            txtCheckInPhoneDDD.Text = ddd_;
                            txtCheckInPhone.Text = numero_;
                            break;
                        }
                    // Same phone preference as the "Email" case, but the email field is cleared
                    // instead of filled.
                    case "EmailSecundario":
                        {
                            string ddd_ = "", numero_ = "";
                            txtCheckInEmail.Text = "";
                            if (!client.TelefonoPreferente.IsNullOrEmpty() && client.TelefonoPreferente.Length > 10)
                            {
                                ddd = client.TelefonoPreferente.Substring(0, 2).ToString();
                                numero = client.TelefonoPreferente.Substring(2);
                            }
                            if (!numero.IsNullOrEmpty())
                            {
                                if (numero.First().Equals('9'))
                                {
                                    txtCheckInPhoneDDD.Text = ddd;
                                    txtCheckInPhone.Text = numero;
                                    break;
                                }
                            }

                            if (!client.TelefonoSecundario.IsNullOrEmpty() && client.TelefonoSecundario.Length > 10)
                            {
                                ddd_ = client.TelefonoSecundario.Substring(0, 2).ToString();
                                numero_ = client.TelefonoSecundario.Substring(2);
                            }
                            if (numero_.IsNullOrEmpty())
                                break;
                            if (!numero_.First().Equals('9'))
                                break;

                            txtCheckInPhoneDDD.Text = ddd_;
                            txtCheckInPhone.Text = numero_;
                            break;
                        }
                    // Shows the client email and only the preferred phone, with no fallback to the
                    // secondary one.
                    case "TelefonoPrincipal":
                        {
                            ddd = "";
                            numero = "";
                            txtCheckInEmail.Text = client.Email;
                            if (!client.TelefonoPreferente.IsNullOrEmpty() && client.TelefonoPreferente.Length > 10)
                            {
                                ddd = client.TelefonoPreferente.Substring(0, 2).ToString();
                                numero = client.TelefonoPreferente.Substring(2);
                            }
                            if (numero.IsNullOrEmpty())
                                break;
                            if (!numero.First().Equals('9'))
                                break;

                            txtCheckInPhoneDDD.Text = ddd;
                            txtCheckInPhone.Text = numero;
                            break;
                        }
                    // Shows the client email and only the secondary phone, with no fallback to the
                    // preferred one.
                    case "TelefonoSecundario":
                        {
                            string ddd_ = "", numero_ = "";
                            txtCheckInEmail.Text = client.Email;
                            if (!client.TelefonoSecundario.IsNullOrEmpty() && client.TelefonoSecundario.Length > 10)
                            {
                                ddd_ = client.TelefonoSecundario.Substring(0, 2).ToString();
                                numero_ = client.TelefonoSecundario.Substring(2);
                            }
                            if (numero_.IsNullOrEmpty()) break;

                            if (!numero_.First().Equals('9')) break;

                            txtCheckInPhoneDDD.Text = ddd_;
                            txtCheckInPhone.Text = numero_;
                            break;
                        }
                }
            }
            catch (Exception)
            {
            }
            #endregion
        }

        /// <summary>
        /// Both consent screens use request code 0. OnActivityResult tells them apart by the
        /// "CONSENT" extra that comes back, not by the request code.
        /// </summary>
        void clickedTermsAndConditions()
        {
            Intent intent = new Intent(Activity, typeof(ConsentsActivity));
            intent.PutExtra("CONSENT", "TERMS");
            StartActivityForResult(intent, 0);
        }

        void clickedPrivacy()
        {
            Intent intent = new Intent(Activity, typeof(ConsentsActivity));
            intent.PutExtra("CONSENT", "PRIVACY");
            StartActivityForResult(intent, 0);
        }

        /// <summary>
        /// The returned "CONSENT" extra, uppercased, selects which box to update. When no data
        /// comes back, the value is "" and both boxes keep their state.
        /// </summary>
        public override  void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            string result = data != null ? data.GetStringExtra("CONSENT") : "";
            result = result.ToUpper();
            switch (result)
            {
                case "TERMS":
                    // A checkbox ends up ticked only when the consent screen returns OK, and any
                    // other result unticks it.
                    termsAndConditionCheck.Checked = resultCode == (int)Result.Ok;
                    break;
                case "PRIVACY":
                    privacyCheck.Checked = resultCode == (int)Result.Ok;
                    break;
                default:
                    break;
            }
        }

        // Método para validar o campo Edittext e fazer altrações
        void focusChangeEditText()
        {
            // Hands the whole form to the presenter for per-field error messages and password
            // indicators.
            checkInPresenter.EditTextMessageValidation(Activity, txtCheckInFirstName, tilCheckInFirstName, txtCheckInFirstSurname, tilCheckInFirstSurname, userIdentificationText,
            userIdentificationInput, txtCheckInEmail, tilCheckInEmail, txtCheckInPhone, tilCheckInPhone, txtCheckInPassword, tilCheckInPassword, txtCheckInReenterPassword,
            tilCheckInReenterPassword, txtCheckInPasswordCharacters, txtCheckInPasswordCharacters2, txtCheckInPasswordCharacters3, txtCheckInPasswordCharacters4,
            txtCheckInPasswordCharacters5, imgCheckInPasswordCharacters, imgCheckInPasswordCharacters2, imgCheckInPasswordCharacters3, imgCheckInPasswordCharacters4,
            imgCheckInPasswordCharacters5, userIdentificationSpinner, phoneidentificationspinner, numberPhoneExample, txtCheckInPhoneDDD);

            // The blocked-address error is set after the presenter call, so it is the last write
            // to the email error in this method.
            if (BlockedAddress(txtCheckInEmail.Text))
            {
                tilCheckInEmail.Error = global::Common.functions.CommonsConstantsBR_RIO.MESSAGE_RECOVER_PASS_WRONG_USERNAME;
                tilCheckInEmail.ErrorEnabled = true;
                tilCheckInEmail.SetErrorTextColor(ContextCompat.GetColorStateList(Activity, Resource.Color.evvanixRoxoNag));
            }
        }

        /// <summary>
        /// Passes the fields, both consent checkboxes and the next button to the presenter, which
        /// evaluates them together. The blocked-email check then runs as in focusChangeEditText.
        /// </summary>
        void textChangeEditText()
        {
            checkInPresenter.TextChangeEditText(Activity, txtCheckInFirstName, txtCheckInFirstSurname, userIdentificationText, txtCheckInEmail, txtCheckInPhone, txtCheckInPassword,
            txtCheckInReenterPassword, btnCheckInNext, termsAndConditionCheck, privacyCheck, userIdentificationSpinner, phoneidentificationspinner, tilCheckInReenterPassword, 
            txtCheckInPhoneDDD, tilCheckInPhone, tilCheckInPhoneDDD);

            if (BlockedAddress(txtCheckInEmail.Text))
            {
                tilCheckInEmail.Error = global::Common.functions.CommonsConstantsBR_RIO.MESSAGE_RECOVER_PASS_WRONG_USERNAME;
                tilCheckInEmail.ErrorEnabled = true;
                tilCheckInEmail.SetErrorTextColor(ContextCompat.GetColorStateList(Activity, Resource.Color.evvanixRoxoNag));
            }
        }

        // Método para validar a senha no edittext
        void txtCheckInPasswordValidate()
        {
            // Sends only the current password text and the five indicator pairs. The re-enter
            // field is not involved here.
            checkInPresenter.TxtCheckInPasswordValidate(Activity, txtCheckInPassword.Text, tilCheckInPassword, txtCheckInPasswordCharacters, txtCheckInPasswordCharacters2,
                txtCheckInPasswordCharacters3, txtCheckInPasswordCharacters4, txtCheckInPasswordCharacters5, imgCheckInPasswordCharacters, imgCheckInPasswordCharacters2,
                imgCheckInPasswordCharacters3, imgCheckInPasswordCharacters4, imgCheckInPasswordCharacters5);
        }

        /// <summary>
        /// Loads document types from a resource array. The touch handler marks every touch as
        /// handled, and with Clickable off and the selection set to 0, the user cannot change the
        /// type here.
        /// </summary>
        void LoadUserIdentificationSpinner(MaterialSpinner Spinner)
        {
            var adapter = ArrayAdapter.CreateFromResource(Activity, Resource.Array.documentTypes, Android.Resource.Layout.SimpleSpinnerItem);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            Spinner.Adapter = adapter;

            Spinner.Touch += delegate (object s, TouchEventArgs e)
            {
                e.Handled = true;
            };

            Spinner.Clickable = false;
            Spinner.SetPaddingSafe(0, 0, 0, 0);
            Spinner.SetSelection(0);
        }

        /// <summary>
        /// Fills the prefix spinner from the shared prefix_array, selects its first entry, shows
        /// the area code field and the example text, and starts with no phone error.
        /// </summary>
        void LoadPhoneIdentificationSpinner(MaterialSpinner Spinner)
        {
            var adapter = new ArrayAdapter<string>(Activity, Android.Resource.Layout.SimpleSpinnerItem, global::Common.Values.ConstantsTextBR_RIO.prefix_array);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            Spinner.Adapter = adapter;

            Spinner.SetPaddingSafe(0, 0, 0, 0);
            Spinner.SetSelection(0);
            txtCheckInPhoneDDD.Visibility = ViewStates.Visible;
            numberPhoneExample.Visibility = ViewStates.Visible;

            tilCheckInPhone.Error = null;
            tilCheckInPhone.ErrorEnabled = false;
            tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(Activity, Resource.Color.evvanixRoxoNag));
        }

        /// <summary>
        /// Only the Done action is consumed: it hides the keyboard and clears focus. Any other
        /// action returns false, so the system handles it.
        /// </summary>
        public bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
        {
            bool handled = false;
            if (actionId == Android.Views.InputMethods.ImeAction.Done)
            {
                TransverseUtilitiesAndroid.Intance.HideKeyboard(Activity, txtCheckInReenterPassword);
                txtCheckInReenterPassword.ClearFocus();
                handled = true;
            }

            return handled;
        }

        /// <summary>
        /// Marks the next step as "registration-step2" in the shared bundle, reports the step 5
        /// screen when the origin is "REGISTER", and passes the bundle as the next screen's extras.
        /// </summary>
        public void NavigateToVerifyCheckIn()
        {
            bundle.PutString("ADOBE_TRANSACTION", "registration-step2");

            if (Arguments.GetString("ORIGIN").Equals("REGISTER"))
            {
                AdobeTrackRegisterStep5();
            }

            Navigate(Resource.Id.action_check_in_fragment_to_verify_check_in_fragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).SetExtra(bundle).Execute();
        }

        /// <summary>
        /// Uses the same navigation action as NavigateToVerifyCheckIn. Only the transaction value
        /// put in the bundle differs.
        /// </summary>
        public void NavigateToFinishCheckIn()
        {
            bundle.PutString("ADOBE_TRANSACTION", "registration-complete");

            Navigate(Resource.Id.action_check_in_fragment_to_verify_check_in_fragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).SetExtra(bundle).Execute();
        }

        /// <summary>
        /// Uses navController directly, so no animation or bundle extras are applied, unlike the
        /// Navigate builder calls.
        /// </summary>
        public void NavigateToVerifyHome()
        {
            navController.Navigate(Resource.Id.action_verify_check_in_fragment_to_verify_home_fragment_create_simplified);
        }

        public void NavigateToMerge()
        {
            navController.Navigate(Resource.Id.action_verify_check_in_fragment_to_verify_home_fragment_merge);
        }

        public bool BlockedAddress(string text)
        {
            List<String> blacklist = new List<String> { "teste@teste.com", "123456@teste.com", "naosei@teste.com", "naosei@utility.example" };
            bool _isBlacklist = false;
            foreach (String item in blacklist)
            {
                if (item.Equals(text))
                {
                    _isBlacklist = true;
                    break;
                }
            }
            return _isBlacklist;
        }

        /// <summary>
        /// Sends a fixed attribute set for the step 5 registration screen through
        /// AdobeHelper.TrackScreen. The empty entries are sent as empty strings.
        /// </summary>
        private void AdobeTrackRegisterStep5()
        {
            var dictionary = new Dictionary<string, string>
            {
            {"digitalProperty", "app"},
            { "server", "app-prelogin area" },
            { "language", "pt" },
            { "level1", "prelogin-home" },
            { "level2", "registration" },
            { "level3", "step5" },
            { "copyPageName", "app:br:prelogin-home:registration:step5" },
            { "userStatus", "not logged" },
            { "processType", "transactional" },
            { "processName", "registration" },
            { "userType", "" },
            { "processSubType", "" },
            { "processVersion", "" },
            { "processStepName", "step5" },
            { "processStepNumber", "5" },
            { "processEngagement", "" }
            };
            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:step5", dictionary);
        }

        /// <summary>
        /// Entry point for the presenter. It delegates to the base NavigateToSslException with -1.
        /// </summary>
        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }

        private void AdobeTrackRegisterStepOk()
        {
            var dictionary = new Dictionary<string, string>
            {
            {"digitalProperty", "app"},
            { "server", "app-prelogin area" },
            { "language", "pt" },
            { "level1", "prelogin-home" },
            { "level2", "registration" },
            { "level3", "stepOK" },
            { "copyPageName", "app:br:prelogin-home:registration:stepOK" },
            { "userStatus", "not logged" },
            { "processType", "transactional" },
            { "processName", "registration" },
            { "userType", "" },
            { "processSubType", "" },
            { "processVersion", "" },
            { "processStepName", "stepOK" },
            { "processStepNumber", "OK" },
            { "processEngagement", "" }
            };
            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:step2", dictionary);
        }

        /// <summary>
        /// Looks up existing accounts by phone and by email, each combined with the identification
        /// text and "BR". A lookup runs only when its fields and the identification are non-empty.
        /// A flag is set when at least one user comes back, and neither flag is ever cleared here.
        /// </summary>
        private async void validateExistingInfoUser()
        {
            bool canCheckEmail = !txtCheckInEmail.Text.IsNullOrEmpty() && !userIdentificationText.Text.IsNullOrEmpty();
            bool canCheckPhone = !txtCheckInPhone.Text.IsNullOrEmpty() && !txtCheckInPhoneDDD.Text.IsNullOrEmpty() && !userIdentificationText.Text.IsNullOrEmpty();
            if (canCheckPhone)
            {
                // The phone key joins the selected prefix item after CleanupAllPrefix, then the
                // area code, then the number, with no separators.
                ServiceResponse result = await UserBusinessFacade.Instance.GetUserAccountsParameters(global::Common.functions.CrossFunctionsUniqueId.CleanupAllPrefix(phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString()) + txtCheckInPhoneDDD.Text + txtCheckInPhone.Text, userIdentificationText.Text, "BR");
                if (result.Success)
                {
                    // The response body is serialized and read back to turn it into a
                    // GetUserAccountsResponse.
                    string obj = JsonConvert.SerializeObject(result.ResponseBody);
                    GetUserAccountsResponse listUser = JsonConvert.DeserializeObject<GetUserAccountsResponse>(obj);
                    if (listUser.Users.Length > 0)
                        hasPhone = true;
                }
            }
            if (canCheckEmail)
            {
                ServiceResponse resultMail = await UserBusinessFacade.Instance.GetUserAccountsParameters(txtCheckInEmail.Text, userIdentificationText.Text, "BR");
                string objSer = JsonConvert.SerializeObject(resultMail.ResponseBody);
                GetUserAccountsResponse listUserEmail = JsonConvert.DeserializeObject<GetUserAccountsResponse>(objSer);
                if (listUserEmail.Users.Length > 0)
                    hasEmail = true;
            }
        }

        /// <summary>
        /// Applies the same preferred-phone rule as precompleteUserData: longer than 10 characters,
        /// first two characters as the area code, and a number starting with '9'. Otherwise the
        /// phone fields are left alone.
        /// </summary>
        private void SetValuePhone()
        {

            string ddd ="", numero="";

            if (!client.TelefonoPreferente.IsNullOrEmpty() && client.TelefonoPreferente.Length > 10)
            {
                ddd = client.TelefonoPreferente.Substring(0, 2).ToString();
                numero = client.TelefonoPreferente.Substring(2);
            }

            if (!numero.IsNullOrEmpty())
            {
                if (numero.First().Equals('9'))
                {
                    txtCheckInPhoneDDD.Text = ddd;
                    txtCheckInPhone.Text = numero;                    
                }
            }
        }

        /// <summary>
        /// Sets skipOTP when the phone on screen, area code plus number, equals exactly the stored
        /// phone the customer was found by. When ITEM or client is missing, the exception is
        /// swallowed and skipOTP stays false.
        /// </summary>
        private void ValidateInfosOTP()
        {
            // Reset first, so a true value from an earlier tap never carries over when the phone
            // was edited since.
            skipOTP = false;
            try
            {
                SearchSupplyModel search = JsonConvert.DeserializeObject<SearchSupplyModel>(Arguments?.GetString("ITEM"));

                switch (search.keyValue)
                {
                    case "TelefonoPrincipal":
                        {
                            // Exact string comparison with no formatting removed. For example, a
                            // stored "21987654321" matches area code "21" plus number "987654321",
                            // but not "021" plus "987654321".
                            if ((client.TelefonoPreferente.Equals(txtCheckInPhoneDDD.Text + txtCheckInPhone.Text)))
                            {
                                skipOTP = true;
                            }
                            break;
                        }
                    case "TelefonoSecundario":
                        {
                            if (client.TelefonoSecundario.Equals(txtCheckInPhoneDDD.Text + txtCheckInPhone.Text))
                            {
                                skipOTP = true;
                            }
                            break;
                        }
                    // Email-based search keys never allow skipping OTP.
                    default:
                        break;
                }
            }
            catch (Exception)
            { }
        }

    

        /// <summary>
        /// Lets the presenter read the fingerprint switch when it needs to.
        /// </summary>
        public bool SwitchFingerPrint()
        {
            return registerFingerprint.Checked;
        }

        /// <summary>
        /// Overwrites "ORIGIN" with "REGISTER_STEP4" in the shared bundle, which is also this
        /// fragment's arguments, so later origin checks here see the new value. "EMAIL" is stored
        /// as "True" or "False".
        /// </summary>
        public void NavigateToOptionAlreadyRegister(bool isEmail)
        {
            bundle.PutString("ORIGIN", "REGISTER_STEP4");
            bundle.PutString("EMAIL", isEmail.ToString());
            Navigate(Resource.Id.action_check_in_fragment_to_option_account_fragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).SetExtra(bundle).Execute();
        }

        /// <summary>
        /// Returns the fragment's Context for the presenter. It is null when the fragment is not
        /// attached.
        /// </summary>
        public Context GetContext()
        {
            return Context;
        }
    }
}
