/*
 * Drives a sign-up form: it checks each input against length, document, e-mail, phone and password
 * rules, writes the result into the matching TextInputLayout error state and into five
 * password-rule indicators, and enables the next button only when every rule holds and both
 * consent checkboxes are checked. On submit, ClickToRegisterNext stores the form values in the
 * static DataManager. It then asks the service whether any user exists for the e-mail or the phone
 * together with the document, and only when neither lookup finds one it creates the account, sets
 * its profile and status, and moves to an OTP or finish screen. A second chain runs migration,
 * profile, status, account lookup, notify, autologin and account-info calls in that order, each
 * step reading what earlier steps left in DataManager. Navigation goes through the ICheckInView
 * held in view, which OnDestroy clears.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using System.Threading.Tasks;
using Data.models.Request.PersonalData;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Response.Client;
using Data.models.Session;
using Data.models;
using Data.services.Result;
using Common.functions;
using Android.Graphics.Drawables;
using Bussines.Facade;
using Bussines.Base;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Common_Android.CrossSectionalComponents.CrossViewControllers;
using JallaRix.Droid.Modules.Utils.Dialogs;
using JallaRix.Droid.Modules.Utils;
using JallaRix.Droid.Modules.PublicZone.UserManagement.Register.CheckIn.IView;
using Newtonsoft.Json;
using Data.models.Request.User.Create;
using Fr.Ganfra.MaterialSpinner;
using AndroidX.Core.App;
using JallaRix.Droid.Modules.AdobeAnalytics;
using Plugin.Connectivity;
using Xamarin.Essentials;
using Exception = System.Exception;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.SSLExceptionManager;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.Register.CheckIn.Presenter
{
    /// <summary>
    /// Each validator receives the widgets it reads and writes as arguments, so this class keeps no
    /// widget references and adds only the view field as state.
    /// </summary>
    public class CheckInPresenter : BasePresenter
    {
        /// <summary>
        /// Public and nullable: every navigation call goes through view?., so once OnDestroy has
        /// cleared it, continuations of awaited requests that finish after the screen is gone do
        /// nothing instead of throwing.
        /// </summary>
        public ICheckInView view;

        public CheckInPresenter(ICheckInView view)
        {
            this.view = view;
        }

        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// The override only forwards to the view's SSL alert screen, and it does nothing once
        /// OnDestroy has cleared view.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }

        /// <summary>
        /// Runs every field validator once against the current widget texts. Each validator writes
        /// only to its own layout and indicators, so the order of the calls does not change the
        /// result. The phone validator runs only when both the area code field and the number field
        /// hold text; otherwise the phone layout keeps whatever error state it already had.
        /// </summary>
        public void EditTextMessageValidation(Activity activity, EditText txtCheckInFirstName,
            Google.Android.Material.TextField.TextInputLayout tilCheckInFirstName, EditText txtCheckInFirstSurname,
            Google.Android.Material.TextField.TextInputLayout tilCheckInFirstSurname,
            EditText txtUserIdentification,
            Google.Android.Material.TextField.TextInputLayout tilCheckUserIdentification, EditText txtCheckInEmail,
            Google.Android.Material.TextField.TextInputLayout tilCheckInEmail, EditText txtCheckInPhone,
            Google.Android.Material.TextField.TextInputLayout tilCheckInPhone, EditText txtCheckInPassword,
            Google.Android.Material.TextField.TextInputLayout tilCheckInPassword,
            EditText txtCheckInReenterPassword,
            Google.Android.Material.TextField.TextInputLayout tilCheckInReenterPassword,
            TextView txtCheckInPasswordCharacters, TextView txtCheckInPasswordCharacters2,
            TextView txtCheckInPasswordCharacters3, TextView txtCheckInPasswordCharacters4,
            TextView txtCheckInPasswordCharacters5, ImageView imgCheckInPasswordCharacters,
            ImageView imgCheckInPasswordCharacters2, ImageView imgCheckInPasswordCharacters3,
            ImageView imgCheckInPasswordCharacters4, ImageView imgCheckInPasswordCharacters5,
            MaterialSpinner identificationSpinner, MaterialSpinner phoneidentificationspinner,
            TextView numberPhoneExample, EditText txtCheckInPhoneDDD)
        {
            TxtCheckInNameValidate(activity, txtCheckInFirstName.Text, tilCheckInFirstName);
            TxtCheckInSurNameValidate(activity, txtCheckInFirstSurname.Text, tilCheckInFirstSurname);

            TxtCheckUserIdentificationValidate(activity, txtUserIdentification.Text, tilCheckUserIdentification,
                identificationSpinner);

            TxtCheckInEmailValidate(activity, txtCheckInEmail.Text, tilCheckInEmail);

            if (!String.IsNullOrEmpty(txtCheckInPhoneDDD.Text) && !String.IsNullOrEmpty(txtCheckInPhone.Text))
            {
                // The area code and the number are joined with no separator before they are
                // checked against the selected country entry. For example, "11" and "912345678"
                // give "11912345678".
                TxtCheckInPhoneValidate(activity, $"{txtCheckInPhoneDDD.Text}{txtCheckInPhone.Text}",
                    tilCheckInPhone, numberPhoneExample, phoneidentificationspinner);
            }

            TxtCheckInPasswordValidate(activity, txtCheckInPassword.Text, tilCheckInPassword,
                txtCheckInPasswordCharacters, txtCheckInPasswordCharacters2, txtCheckInPasswordCharacters3,
                txtCheckInPasswordCharacters4, txtCheckInPasswordCharacters5, imgCheckInPasswordCharacters,
                imgCheckInPasswordCharacters2, imgCheckInPasswordCharacters3, imgCheckInPasswordCharacters4,
                imgCheckInPasswordCharacters5);

            // The repeat field is compared with the untrimmed password text, so a trailing space
            // in either field makes the two differ.
            TxtCheckInReenterPasswordValidate(activity, txtCheckInPassword.Text, txtCheckInReenterPassword.Text,
                tilCheckInReenterPassword);
        }

        /// <summary>
        /// A trimmed length of 0, or of 2 or more, clears the error, so an empty field is not
        /// flagged here. Only exactly one visible character, for example " A ", shows the error.
        /// TextChangeEditText applies the stricter at-least-2 rule when it decides the button.
        /// </summary>
        void TxtCheckInNameValidate(Activity activity, string txtCheckInFirstName,
            Google.Android.Material.TextField.TextInputLayout tilCheckInFirstName)
        {
            if (txtCheckInFirstName.Trim().Length >= 2 || txtCheckInFirstName.Trim().Length == 0)
            {
                tilCheckInFirstName.Error = null;
                tilCheckInFirstName.ErrorEnabled = false;
                tilCheckInFirstName.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.correctFields));
            }
            else
            {
                tilCheckInFirstName.Error = null;
                tilCheckInFirstName.Error = "Verifique o seu nome, parece que não está correto.";
                tilCheckInFirstName.ErrorEnabled = true;
                tilCheckInFirstName.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.error));
            }
        }

        /// <summary>
        /// Same rule as the first name: a trimmed length of 0, or of 2 or more, passes, and exactly
        /// 1 fails.
        /// </summary>
        void TxtCheckInSurNameValidate(Activity activity, string txtCheckInFirstSurname,
            Google.Android.Material.TextField.TextInputLayout tilCheckInFirstSurname)
        {
            if (txtCheckInFirstSurname.Trim().Length >= 2 || txtCheckInFirstSurname.Trim().Length == 0)
            {
                tilCheckInFirstSurname.Error = null;
                tilCheckInFirstSurname.ErrorEnabled = false;
                tilCheckInFirstSurname.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.correctFields));
            }
            else
            {
                tilCheckInFirstSurname.Error = null;
                tilCheckInFirstSurname.Error = "Revisa tu apellido, parece que no está correcto.";
                tilCheckInFirstSurname.ErrorEnabled = true;
                tilCheckInFirstSurname.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.error));
            }
        }

        /// <summary>
        /// A document that is empty after trimming clears the error and skips the type lookup.
        /// Otherwise the text of the spinner's selected item decides which checker runs. Only the
        /// exact, case-sensitive strings "CPF" and "CNPJ" are recognised, so any other selected
        /// text fails and reaches the error branch.
        /// </summary>
        void TxtCheckUserIdentificationValidate(Activity activity, string txtCheckUserIdentification,
            Google.Android.Material.TextField.TextInputLayout tilCheckInUserIdentification,
            MaterialSpinner userIdentificationType)
        {
            var document = txtCheckUserIdentification.Trim().ToString();

            if (document.Length == 0)
            {
                hideIdentificationError(activity, tilCheckInUserIdentification);
                return;
            }

            var typeDocument = userIdentificationType.GetItemAtPosition(userIdentificationType.SelectedItemPosition)
                .ToString();
            if ((typeDocument.ToString().Equals("CPF") && CrossFunctionsUniqueId.ValidateCPF(document)) ||
                (typeDocument.ToString().Equals("CNPJ") && CrossFunctionsUniqueId.ValidateCNPJ(document)))
            {
                hideIdentificationError(activity, tilCheckInUserIdentification);
            }
            else
            {
                // The message is the placeholder string of the selected type. For an unrecognised
                // type it stays empty, and the layout still switches to error mode, with no text.
                var documentMsj = "";
                switch (typeDocument)
                {
                    case "CPF":
                        documentMsj = activity.Resources.GetString(Resource.String.CpfPlaceholder);
                        break;
                    case "CNPJ":
                        documentMsj = activity.Resources.GetString(Resource.String.CnpjPlaceholder);
                        break;
                }

                showIdentificationError(activity, tilCheckInUserIdentification, documentMsj);
            }
        }

        /// <summary>
        /// Both helpers null Error first and set the color list that matches the state, so each one
        /// fully replaces whatever the layout showed before.
        /// </summary>
        private void showIdentificationError(Context context,
            Google.Android.Material.TextField.TextInputLayout tilCheckInUserIdentification, string message)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.Error = message;
            tilCheckInUserIdentification.ErrorEnabled = true;
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext,
                Resource.Color.error));
        }

        private void hideIdentificationError(Context context,
            Google.Android.Material.TextField.TextInputLayout tilCheckInUserIdentification)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.ErrorEnabled = false;
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext,
                Resource.Color.correctFields));
        }

        /// <summary>
        /// Receives the area code and number already joined. Valid or empty input shows the example
        /// number and clears the error. Invalid input hides the example and shows a message that
        /// depends on the selected country entry.
        /// </summary>
        void TxtCheckInPhoneValidate(Activity activity, string txtCheckInPhone,
            Google.Android.Material.TextField.TextInputLayout tilCheckInPhone, TextView numberPhoneExample
            , MaterialSpinner phoneidentificationspinner)
        {
            tilCheckInPhone.Error = null;
            tilCheckInPhone.ErrorEnabled = false;

            if (String.IsNullOrEmpty(txtCheckInPhone))
            {
                numberPhoneExample.Visibility = ViewStates.Visible;
                tilCheckInPhone.Error = null;
                tilCheckInPhone.ErrorEnabled = false;
                tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.correctFields));
            }
            else if (CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix(txtCheckInPhone,
                     phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition)
                    .ToString(), null))
            {
                numberPhoneExample.Visibility = ViewStates.Visible;
                tilCheckInPhone.Error = null;
                tilCheckInPhone.ErrorEnabled = false;
                tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.correctFields));
            }
            else
            {
                tilCheckInPhone.Error = null;
                numberPhoneExample.Visibility = ViewStates.Gone;
                tilCheckInPhone.Error = "Digite um celular válido";
                var indicativeb = phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner
                    .SelectedItemPosition).ToString();
                // The spinner text is lower-cased before the substring test, so any entry that
                // contains "Brasil" in any letter case swaps the generic message for the format
                // message. Other countries keep the generic one.
                if (indicativeb.ToLower().Contains("brasil"))
                {
                    tilCheckInPhone.Error = "Verifique o formato do número";
                }

                tilCheckInPhone.ErrorEnabled = true;
                tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.error));
            }
        }

        /// <summary>
        /// The e-mail layout is cleared before the checks. A valid or blank address keeps it clear.
        /// Otherwise the message depends on BlockedAddress: false shows the shared constant
        /// message, and true shows the fixed message further down.
        /// </summary>
        void TxtCheckInEmailValidate(Activity activity, string txtCheckInEmail,
            Google.Android.Material.TextField.TextInputLayout tilCheckInEmail)
        {
            tilCheckInEmail.Error = null;
            tilCheckInEmail.ErrorEnabled = false;
            // ValidateEmail gets the raw text, while the blank test uses the trimmed text, so an
            // entry made only of spaces passes here.
            if (TransverseUtilitiesAndroid.ValidateEmail(txtCheckInEmail) || txtCheckInEmail.Trim().Length == 0)
            {
                tilCheckInEmail.Error = null;
                tilCheckInEmail.ErrorEnabled = false;
                tilCheckInEmail.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.correctFields));
            }
            else
            {
                if (!TransverseUtilitiesAndroid.BlockedAddress(txtCheckInEmail))
                {
                    tilCheckInEmail.Error = null;
                    tilCheckInEmail.Error = CommonsConstantsBR_TORNERO.MESSAGE_CHECKIN_INVALIDEMAIL;
                    tilCheckInEmail.ErrorEnabled = true;
                    tilCheckInEmail.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                        Resource.Color.error));
                }
                else
                {
                    tilCheckInEmail.Error = null;
                    tilCheckInEmail.Error = "O endereço de e-mail não está correto";
                    tilCheckInEmail.ErrorEnabled = true;
                    tilCheckInEmail.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                        Resource.Color.error));
                }
            }
        }

        /// <summary>
        /// Public and self-contained: all five indicators are first reset to the unchecked color
        /// and icon, and then each is set again from the same input. Calling it on every keystroke
        /// therefore leaves no stale check marks. The layout error and the indicators are decided
        /// separately: the layout reports one combined message, while the indicators show each rule
        /// on its own.
        /// </summary>
        public void TxtCheckInPasswordValidate(Activity activity, string txtCheckInPassword,
            Google.Android.Material.TextField.TextInputLayout tilCheckInPassword,
            TextView txtCheckInPasswordCharacters, TextView txtCheckInPasswordCharacters2,
            TextView txtCheckInPasswordCharacters3,
            TextView txtCheckInPasswordCharacters4, TextView txtCheckInPasswordCharacters5,
            ImageView imgCheckInPasswordCharacters, ImageView imgCheckInPasswordCharacters2,
            ImageView imgCheckInPasswordCharacters3, ImageView imgCheckInPasswordCharacters4,
            ImageView imgCheckInPasswordCharacters5)
        {
            txtCheckInPasswordCharacters.SetTextColor(activity.Resources.GetColor(Resource.Color.validar_label));
            imgCheckInPasswordCharacters.SetImageResource(Resource.Drawable.uncheck_icon);
            txtCheckInPasswordCharacters2.SetTextColor(activity.Resources.GetColor(Resource.Color.validar_label));
            imgCheckInPasswordCharacters2.SetImageResource(Resource.Drawable.uncheck_icon);
            txtCheckInPasswordCharacters3.SetTextColor(activity.Resources.GetColor(Resource.Color.validar_label));
            imgCheckInPasswordCharacters3.SetImageResource(Resource.Drawable.uncheck_icon);
            txtCheckInPasswordCharacters4.SetTextColor(activity.Resources.GetColor(Resource.Color.validar_label));
            imgCheckInPasswordCharacters4.SetImageResource(Resource.Drawable.uncheck_icon);
            txtCheckInPasswordCharacters5.SetTextColor(activity.Resources.GetColor(Resource.Color.validar_label));
            imgCheckInPasswordCharacters5.SetImageResource(Resource.Drawable.uncheck_icon);
            // Each rule is computed once and reused both for the layout error and for its
            // indicator, so the two always agree for a given input.
            bool validUpperCase = TransverseUtilitiesAndroid.ValidUpperCase(txtCheckInPassword);
            bool validLowerCase = TransverseUtilitiesAndroid.ValidLowerCase(txtCheckInPassword);
            bool validNumberPass = TransverseUtilitiesAndroid.ValidNumberPass(txtCheckInPassword);
            bool validSpecialChar = TransverseUtilitiesAndroid.ValidSpecialChar(txtCheckInPassword);

            // Only a trimmed length of 1 to 7 goes to the else branch. A length of 8 or more, and
            // an empty field, go through the rule checks; for the empty case the error is cleared
            // again further down.
            if (txtCheckInPassword.Trim().Length >= 8 || txtCheckInPassword.Trim().Length == 0)
            {
                tilCheckInPassword.Error = "";
                tilCheckInPassword.ErrorEnabled = false;
                tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.correctFields));

                // The four rules are tested in the order upper case, lower case, digit, special
                // character, and all of them report the same text. Which rule failed is therefore
                // visible only through the indicators. For example, when ValidUpperCase returns
                // false the layout never looks at the other three rules, but their indicators are
                // still set below.
                if (!validUpperCase)
                {
                    tilCheckInPassword.Error = "A senha não está de acordo com a regra";
                    tilCheckInPassword.ErrorEnabled = true;
                    tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                        Resource.Color.error));
                }
                else if (!validLowerCase)
                {
                    tilCheckInPassword.Error = "A senha não está de acordo com a regra";
                    tilCheckInPassword.ErrorEnabled = true;
                    tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                        Resource.Color.error));
                }
                else if (!validNumberPass)
                {
                    tilCheckInPassword.Error = "A senha não está de acordo com a regra";
                    tilCheckInPassword.ErrorEnabled = true;
                    tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                        Resource.Color.error));
                }
                else if (!validSpecialChar)
                {
                    tilCheckInPassword.Error = "A senha não está de acordo com a regra";
                    tilCheckInPassword.ErrorEnabled = true;
                    tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                        Resource.Color.error));
                }
                else
                {
                    tilCheckInPassword.Error = "";
                    tilCheckInPassword.ErrorEnabled = false;
                    tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                        Resource.Color.correctFields));
                }

                // Whatever the rule checks decided, an empty field ends with the error cleared, so
                // a blank password is not flagged here.
                if (txtCheckInPassword.Trim().Length == 0)
                {
                    tilCheckInPassword.Error = "";
                    tilCheckInPassword.ErrorEnabled = false;
                    tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                        Resource.Color.correctFields));
                }
            }
            else
            {
                // This message starts with a newline, unlike the rule-failure messages above.
                tilCheckInPassword.Error = "\nA senha não está de acordo com a regra";
                tilCheckInPassword.ErrorEnabled = true;
                tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.error));
            }


            // The length indicator uses a different range from the layout. It turns checked only
            // for 8 to 30 trimmed characters, so a 31-character password passes the layout check
            // but leaves this indicator unchecked.
            if (txtCheckInPassword.Trim().Length >= 8 && txtCheckInPassword.Trim().Length <= 30)
            {
                txtCheckInPasswordCharacters.SetTextColor(activity.Resources.GetColor(Resource.Color.validate));
                imgCheckInPasswordCharacters.SetImageResource(Resource.Drawable.selector_list_convivencia);
            }
            else
            {
                txtCheckInPasswordCharacters.SetTextColor(activity.Resources.GetColor(Resource.Color.validar_label));
                imgCheckInPasswordCharacters.SetImageResource(Resource.Drawable.uncheck_icon);
            }

            // Indicators 2 to 5 show upper case, lower case, digit and special character, in that
            // order. Each is set from its own flag, whatever the password length.
            if (!validUpperCase)
            {
                txtCheckInPasswordCharacters2.SetTextColor(activity.Resources.GetColor(Resource.Color.validar_label));
                imgCheckInPasswordCharacters2.SetImageResource(Resource.Drawable.uncheck_icon);
            }
            else
            {
                txtCheckInPasswordCharacters2.SetTextColor(activity.Resources.GetColor(Resource.Color.validate));
                imgCheckInPasswordCharacters2.SetImageResource(Resource.Drawable.selector_list_convivencia);
            }


            if (!validLowerCase)
            {
                txtCheckInPasswordCharacters3.SetTextColor(activity.Resources.GetColor(Resource.Color.validar_label));
                imgCheckInPasswordCharacters3.SetImageResource(Resource.Drawable.uncheck_icon);
            }
            else
            {
                txtCheckInPasswordCharacters3.SetTextColor(activity.Resources.GetColor(Resource.Color.validate));
                imgCheckInPasswordCharacters3.SetImageResource(Resource.Drawable.selector_list_convivencia);
            }


            if (!validNumberPass)
            {
                txtCheckInPasswordCharacters4.SetTextColor(activity.Resources.GetColor(Resource.Color.validar_label));
                imgCheckInPasswordCharacters4.SetImageResource(Resource.Drawable.uncheck_icon);
            }
            else
            {
                txtCheckInPasswordCharacters4.SetTextColor(activity.Resources.GetColor(Resource.Color.validate));
                imgCheckInPasswordCharacters4.SetImageResource(Resource.Drawable.selector_list_convivencia);
            }


            if (!validSpecialChar)
            {
                txtCheckInPasswordCharacters5.SetTextColor(activity.Resources.GetColor(Resource.Color.validar_label));
                imgCheckInPasswordCharacters5.SetImageResource(Resource.Drawable.uncheck_icon);
            }
            else
            {
                txtCheckInPasswordCharacters5.SetTextColor(activity.Resources.GetColor(Resource.Color.validate));
                imgCheckInPasswordCharacters5.SetImageResource(Resource.Drawable.selector_list_convivencia);
            }
        }

        /// <summary>
        /// The comparison is exact and case-sensitive on the raw texts. A repeat field that is
        /// blank after trimming counts as not yet filled and clears the error.
        /// </summary>
        void TxtCheckInReenterPasswordValidate(Activity activity, string txtCheckInPassword,
            string txtCheckInReenterPassword,
            Google.Android.Material.TextField.TextInputLayout tilCheckInReenterPassword)
        {
            if (txtCheckInReenterPassword.Equals(txtCheckInPassword) || txtCheckInReenterPassword.Trim().Length == 0)
            {
                tilCheckInReenterPassword.Error = null;
                tilCheckInReenterPassword.ErrorEnabled = false;
                tilCheckInReenterPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.correctFields));
            }
            else
            {
                tilCheckInReenterPassword.Error = null;
                tilCheckInReenterPassword.Error = "\nVocê deve inserir a mesma senha";
                tilCheckInReenterPassword.ErrorEnabled = true;
                tilCheckInReenterPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.error));
            }
        }

        /// <summary>
        /// Decides on every text change whether the next button may be enabled, and on the way
        /// refreshes the repeat-password, phone and area code errors. Unlike the field validators,
        /// it treats empty fields as failures for the button: each field must pass, the phone must
        /// be exactly 9 characters starting with '9', and both checkboxes must be checked.
        /// </summary>
        public void TextChangeEditText(Activity activity, EditText txtCheckInFirstName, EditText txtCheckInFirstSurname,
            EditText txtCheckInUserIdentification, EditText txtCheckInEmail, EditText txtCheckInPhone,
            EditText txtCheckInPassword,
            EditText txtCheckInReenterPassword, Button btnCheckInNext,
            CheckBox termsAnCondition, CheckBox privacy, MaterialSpinner userIdentificationType,
            MaterialSpinner phoneidentificationspinner, Google.Android.Material.TextField.TextInputLayout
                tilCheckInReenterPassword, EditText txtCheckInPhoneDDD,
            Google.Android.Material.TextField.TextInputLayout tilCheckInPhone,
            Google.Android.Material.TextField.TextInputLayout tilCheckInPhoneDDD)
        {
            bool validUpperCase = TransverseUtilitiesAndroid.ValidUpperCase(txtCheckInPassword.Text);
            bool validLowerCase = TransverseUtilitiesAndroid.ValidLowerCase(txtCheckInPassword.Text);
            bool validNumberPass = TransverseUtilitiesAndroid.ValidNumberPass(txtCheckInPassword.Text);
            bool validSpecialChar = TransverseUtilitiesAndroid.ValidSpecialChar(txtCheckInPassword.Text);
            // Here an empty repeat field is detected by its raw length, not its trimmed length. A
            // repeat field of only spaces that differs from the password therefore shows the
            // error, while TxtCheckInReenterPasswordValidate would clear it.
            bool isSamePassword = txtCheckInReenterPassword.Text.Equals(txtCheckInPassword.Text);

            //reenter password
            if (!isSamePassword && txtCheckInReenterPassword.Text.Length != 0)
            {
                tilCheckInReenterPassword.Error = "\nVocê deve inserir a mesma senha.";
                tilCheckInReenterPassword.ErrorEnabled = true;
                tilCheckInReenterPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.error));
            }
            else
            {
                tilCheckInReenterPassword.Error = "";
                tilCheckInReenterPassword.ErrorEnabled = false;
                tilCheckInReenterPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.correctFields));
            }

            //Phone
            tilCheckInPhone.ErrorEnabled = false;
            // Only ErrorEnabled is reset, not the text. Each failing check below sets a new text;
            // if none fails, both layouts stay without an error.
            tilCheckInPhoneDDD.ErrorEnabled = false;

            // The three phone checks are independent and each one overwrites Error, so the message
            // shown comes from the last check that fails. For example, "812" fails both the length
            // check and the leading-9 check, and ends up showing the start-with-9 message.
            if (!ValidationsUtiils.CellPhoneValidateSequencial(txtCheckInPhone.Text))
            {
                tilCheckInPhone.Error = "\n" + Platform.AppContext.GetString(Resource.String.message_insert_correct_cellphone);
                tilCheckInPhone.ErrorEnabled = true;
                tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.error));
            }

            if (txtCheckInPhone.Text.Length < 9)
            {
                tilCheckInPhone.Error = "\n" + Platform.AppContext.GetString(Resource.String.message_correct_cellphone_at_least);
                tilCheckInPhone.ErrorEnabled = true;
                tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.error));
            }

            if (!txtCheckInPhone.Text.StartsWith('9'))
            {
                tilCheckInPhone.Error = "\n" + Platform.AppContext.GetString(Resource.String.message_start_with_9);
                tilCheckInPhone.ErrorEnabled = true;
                tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                    Resource.Color.error));
            }

            // When the area code field is hidden, its text is emptied and isVisiblePhoneDDD
            // becomes false, which lets the button check skip the area code rule. Because the text
            // is emptied first, the joined number later passed to ValidatePhoneBRWithoutPrefix is
            // just the 9-digit number.
            var isVisiblePhoneDDD = true;
            if (txtCheckInPhoneDDD.Visibility == ViewStates.Visible)
            {
                if (!ValidationsUtiils.CellPhoneValidateDDD(txtCheckInPhoneDDD.Text))
                {
                    tilCheckInPhoneDDD.Error = Platform.AppContext.GetString(Resource.String.message_insert_correct_ddd);
                    tilCheckInPhoneDDD.ErrorEnabled = true;
                    tilCheckInPhoneDDD.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext,
                        Resource.Color.error));
                }
            }
            else
            {
                isVisiblePhoneDDD = false;
                txtCheckInPhoneDDD.Text = "";
            }

            //button next
            var itemSelected = userIdentificationType.GetItemAtPosition(userIdentificationType.SelectedItemPosition)
                .ToString();
            // Every condition must hold. Several repeat the feedback checks above: sequence,
            // exactly 9 characters, leading '9' and area code. The joined area code and number are
            // also checked against the selected country entry. The password needs at least 8
            // trimmed characters, all four character rules and an exact match with the repeat
            // field. For example, a valid form with the privacy box unchecked leaves the button
            // disabled.
            if (txtCheckInFirstName.Text.Trim().Length >= 2 && txtCheckInFirstSurname.Text.Trim().Length >= 2 &&
                CrossFunctionsUniqueId.ValidateDocument(itemSelected, txtCheckInUserIdentification.Text) &&
                TransverseUtilitiesAndroid.ValidateEmail(txtCheckInEmail.Text) &&
                ValidationsUtiils.CellPhoneValidateSequencial(txtCheckInPhone.Text) &&
                txtCheckInPhone.Text.Length == 9 && txtCheckInPhone.Text.StartsWith('9') &&
                (ValidationsUtiils.CellPhoneValidateDDD(txtCheckInPhoneDDD.Text) || !isVisiblePhoneDDD) &&
                CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix(
                    $"{txtCheckInPhoneDDD.Text}{txtCheckInPhone.Text}",
                    phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition)
                        .ToString(), null) &&
                txtCheckInPassword.Text.Trim().Length >= 8 && validUpperCase && validLowerCase &&
                validNumberPass && validSpecialChar && isSamePassword &&
                txtCheckInReenterPassword.Text.Equals(txtCheckInPassword.Text) &&
                termsAnCondition.Checked && privacy.Checked)
            {
                enableNextButton(activity, btnCheckInNext);
            }
            else
            {
                disableNextButton(activity, btnCheckInNext);
            }
        }

        /// <summary>
        /// The enabled flag is set together with the matching background and text color, so the
        /// button's look follows whether it accepts clicks.
        /// </summary>
        void enableNextButton(Context context, Button btnCheckInNext)
        {
            btnCheckInNext.Background = context.Resources.GetDrawable(Resource.Drawable.torrezo_button_blue);
            btnCheckInNext.SetTextColor(context.Resources.GetColor(Resource.Color.btn_white));
            btnCheckInNext.Enabled = true;
        }

        void disableNextButton(Context context, Button btnCheckInNext)
        {
            btnCheckInNext.Background = context.Resources.GetDrawable(Resource.Drawable.button_gray_shape);
            btnCheckInNext.SetTextColor(context.Resources.GetColor(Resource.Color.btn_text_gray));
            btnCheckInNext.Enabled = false;
        }

        /// <summary>
        /// Takes the text of the selected country entry, keeps the part between the first and
        /// second comma, strips the parentheses, prefixes it to the number and trims the result.
        /// For example, the entry "Name,(12)" with the number "345" gives "12345". An entry without
        /// a comma throws IndexOutOfRangeException at the [1] index.
        /// </summary>
        private string Composemobileprefix(MaterialSpinner phoneidentificationspinner, String phonenumber)
        {
            var indicative = phoneidentificationspinner
                .GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString().Split(",")[1]
                .Replace("(", "").Replace(")", "");
            var mobilePrefix = (indicative +
                                phonenumber).Trim();

            return mobilePrefix;
        }

        /// <summary>
        /// Handles the registration submit. It shows a loading dialog and disables btnCheckInFinish
        /// for the whole sequence. A request claimed by SSLExceptionManagerCore.RetrieveResponse
        /// exits early and closes the dialog without enabling the button again. Every other path,
        /// including no connection, enables the button again and closes the dialog.
        /// </summary>
        public async void ClickToRegisterNext(Activity activity, EditText txtCheckInUsername,
            EditText txtCheckInFirstName, EditText txtCheckInFirstSurname,
            EditText txtCheckInEmail, EditText txtCheckInPassword, EditText txtCheckInPhone,
            MaterialSpinner documentTypeSpinner, MaterialSpinner phoneidentificationspinner,
            EditText documentNumber, Button btnCheckInFinish, EditText txtCheckInPhoneDDD, bool skipOTP)
        {
            var itemSelected = documentTypeSpinner.GetItemAtPosition(documentTypeSpinner.SelectedItemPosition)
                .ToString();
            LoadingDialog.ViewDialogoLoading(activity);
            btnCheckInFinish.Enabled = false;

            // These static DataManager values outlive this call. The lookups below read Email,
            // Phone and DocumentNumber from here, and RegisterAccountService reads
            // CreateAccountBody and DocumentNumber.
            DataManager.DocumentNumber = documentNumber.Text;
            DataManager.DocumentType = itemSelected; //typeDocument
            DataManager.Password = txtCheckInPassword.Text;
            DataManager.Email = txtCheckInEmail.Text;
            // Phone is the cleaned country prefix of the selected entry, followed by the area code
            // and the number with no separators. DeletePrefixToPhone is applied to this value
            // later, when the new account body is built.
            DataManager.Phone = CrossFunctionsUniqueId.CleanupPrefix(
                phoneidentificationspinner.GetItemAtPosition(
                    phoneidentificationspinner.SelectedItemPosition).ToString()) + txtCheckInPhoneDDD.Text +
                                txtCheckInPhone.Text;

            DataManager.CreateAccountBody = BusinessBase<UserBusinessFacade>.Instance.CreateNewAccountBodyUniqueId(
                txtCheckInFirstName.Text,
                txtCheckInFirstSurname.Text, txtCheckInEmail.Text,
                txtCheckInPassword.Text, "BR");

            // With no connection nothing is sent and no message is shown; the method goes straight
            // to enabling the button again and closing the dialog.
            if (CrossConnectivity.Current.IsConnected)
            {
                // The two lookups run one after the other, first by e-mail and then by the
                // composed phone, each paired with the document number. Both must finish before
                // the existence check below.
                var responseuid = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccountsParameters(
                    DataManager.Email, DataManager.DocumentNumber, "BR");
                // RetrieveResponse receives this presenter; when its result is true, the flow
                // stops here.
                if (SSLExceptionManagerCore.RetrieveResponse(responseuid, this).Result)
                {
                    LoadingDialog.CloseDialogoLoading();
                    return;
                }
                
                var responseprefix = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccountsParameters(
                    DataManager.Phone, DataManager.DocumentNumber, "BR");
                if (SSLExceptionManagerCore.RetrieveResponse(responseprefix, this).Result)
                {
                    LoadingDialog.CloseDialogoLoading();
                    return;
                }

                // Both lookups must succeed. If either one fails, the error that is tracked and
                // shown comes from the e-mail lookup response.
                if (responseuid.Success && responseprefix.Success)
                {
                    // Serializing ResponseBody and then deserializing it turns whatever object the
                    // service returned into the typed GetUserAccountsResponse.
                    GetUserAccountsResponse getAccountsResponseUid =
                        JsonConvert.DeserializeObject<GetUserAccountsResponse>(
                            JsonConvert.SerializeObject(responseuid.ResponseBody));
                    GetUserAccountsResponse getAccountsResponsePefix =
                        JsonConvert.DeserializeObject<GetUserAccountsResponse>(
                            JsonConvert.SerializeObject(responseprefix.ResponseBody));

                    // Only the e-mail lookup result is kept in DataManager.UserAccounts; the phone
                    // result serves only the check below.
                    DataManager.UserAccounts = getAccountsResponseUid;
                    
                    // An account is created only when neither lookup found a user. A match in
                    // either lookup shows the existing-user dialog instead.
                    if (getAccountsResponseUid.Users.Length == 0 &&
                        getAccountsResponsePefix.Users.Length == 0)
                    {
                        // This body is separate from DataManager.CreateAccountBody built above. It
                        // carries the selected document type and number and the phone with its
                        // prefix removed, and no password.
                        var newAccount = BusinessBase<UserBusinessFacade>.Instance
                            .CreateNewAccountBodySF(txtCheckInFirstName.Text, txtCheckInFirstSurname.Text,
                                txtCheckInEmail.Text, itemSelected, documentNumber.Text, TransverseUtilitiesAndroid.DeletePrefixToPhone(
                                    DataManager.Phone));
                        var responsenew = await BusinessBase<UserBusinessFacade>.Instance.CreateNewAccount(newAccount);
                        if (SSLExceptionManagerCore.RetrieveResponse(responsenew, this).Result)
                        {
                            LoadingDialog.CloseDialogoLoading();
                            return;
                        }

                        // A creation failure is tracked and shown to the user, and the button is
                        // enabled again so the form can be submitted once more.
                        if (!responsenew.Success)
                        {
                            AdobeTrackRegisterStepKO(responsenew);
                            ValidationAndroid.ShowErrorMessage(responsenew, activity);
                            btnCheckInFinish.Enabled = true;
                            LoadingDialog.CloseDialogoLoading();
                            return;
                        }
                        
                        // The profile call, and then the status change with "R2", run only after
                        // creation has succeeded, in that order.
                        var response = await BusinessBase<UserBusinessFacade>.Instance.SetProfile(newAccount,
                            documentNumber.Text);
                        if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                        {
                            LoadingDialog.CloseDialogoLoading();
                            return;
                        }

                        if (!response.Success)
                        {
                            AdobeTrackRegisterStepKO(response);
                            ValidationAndroid.ShowErrorMessage(response, activity);
                            btnCheckInFinish.Enabled = true;
                            LoadingDialog.CloseDialogoLoading();
                            return;
                        }
                        
                        // The flow continues to navigation once RetrieveResponse returns false for
                        // this status change.
                        var response2 =
                            await BusinessBase<UserBusinessFacade>.Instance.ChangeStatus("R2", documentNumber.Text);
                        if (SSLExceptionManagerCore.RetrieveResponse(response2, this).Result)
                        {
                            LoadingDialog.CloseDialogoLoading();
                            return;
                        }

                        // When skipOTP is set, the flow goes straight to the finish screen.
                        // Otherwise a mobile OTP is sent for "REGISTRATION" and awaited before the
                        // verify screen opens. Either way, the method then falls through to enable
                        // the button again and close the dialog.
                        if (skipOTP)
                        {
                            view?.NavigateToFinishCheckIn();
                        }
                        else
                        {
                            await ValidationAndroid.sendMobileOTP(activity, "REGISTRATION", false);
                            view?.NavigateToVerifyCheckIn();
                        }
                    }
                    else
                    {
                        // The analytics step records the e-mail lookup response, even when the
                        // match came from the phone lookup.
                        MessageActionDismissDialog.ViewDialog(activity,
                            CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_USER_EXISTING_FIELDS,
                            MessageActionDismissDialog.TYPE_OK);
                        AdobeTrackRegisterStepKO(responseuid);
                    }
                }
                else
                {
                    AdobeHelper.TrackEvent(false, "registration-ko");
                    AdobeTrackRegisterStepKO(responseuid);
                    ValidationAndroid.ShowErrorMessage(responseuid, activity);
                }
            }

            btnCheckInFinish.Enabled = true;
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Entry point of the migration chain; it reads DataManager.MigrationAccountBody. After a
        /// successful migration it runs SetProfile, a status change to "M4" and the account lookup,
        /// in that order, each awaited before the next. SetProfile reports its own errors and does
        /// not stop the chain. A migration failure is tracked and shown, and no connection shows
        /// the no-connection dialog.
        /// </summary>
        private async Task MigrationAccountService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                MigrationAccountBody body = DataManager.MigrationAccountBody;
                {
                    var response = await BusinessBase<UserBusinessFacade>.Instance.MigrationAccount(body);
                    if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result) return;
                    
                    if (response.Success)
                    {
                        string valores = JsonConvert.SerializeObject(response.ResponseBody);
                        NewAccountResponseDTT newAccountResponse =
                            JsonConvert.DeserializeObject<NewAccountResponseDTT>(valores);
                        // The new EvvanixId is stored before the profile call because
                        // NotifyService reads it from DataManager later in the chain.
                        DataManager.EvvanixId = newAccountResponse.evvanixId;
                        await SetProfile(activity, newAccountResponse.evvanixId, view);

                        // The status change uses the new id from the migration response, not a
                        // document number. A response claimed by RetrieveResponse stops the chain
                        // before the account lookup.
                        var responseStatus =
                            await BusinessBase<UserBusinessFacade>.Instance.ChangeStatus("M4",
                                newAccountResponse.evvanixId);
                        if (SSLExceptionManagerCore.RetrieveResponse(responseStatus, this).Result) return;
                        
                        await GetUserAccountsAfterMigration(activity, "BR");
                    }
                    else
                    {
                        AdobeTrackRegisterStepKO(response);
                        ValidationAndroid.ShowErrorMessage(response, activity);
                    }
                }
            }
            else
            {
                MessageActionDismissDialog.ViewDialog(activity,
                    CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_WITHOUTCONNECTION);
            }
        }

        /// <summary>
        /// Static, so it runs without a presenter instance, and its SSL check therefore uses the
        /// RetrieveResponse overload that takes no presenter. DataManager.MigrationAccountBody must
        /// be set, because the document, names, phone and e-mail all come from it.
        /// </summary>
        public static async Task SetProfile(Activity activity, string evvanixId, ICheckInView view)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var document = "";

                // Scans the claims of every "BR" attribute for personalId or businessId. Each
                // match overwrites document, so the last matching claim across all attributes
                // wins. With no match, document stays empty and goes on to the checks below.
                for (int i = 0; i < DataManager.MigrationAccountBody.attributes.Length; i++)
                {
                    if (DataManager.MigrationAccountBody.attributes[i].country == "BR")
                    {
                        foreach (var claim in DataManager.MigrationAccountBody.attributes[i].claims)
                        {
                            if (claim.name == "personalId")
                            {
                                document = claim.value;
                            }
                            else if (claim.name == "businessId")
                            {
                                document = claim.value;
                            }
                        }
                    }
                }

                string documentType = string.Empty;
                string documentNumber = string.Empty;
                // A NIT loses its dashes and dots. Any other document must have the form
                // "TYPE-NUMBER", for example "CPF-123" gives type "CPF" and number "123"; with no
                // dash, the error dialog is shown and no profile is sent.
                if (TransverseUtilitiesAndroid.isNit(document))
                {
                    documentType = "NIT";
                    documentNumber = document.Replace("-", "").Replace(".", "");
                    document = documentNumber;
                }
                else
                {
                    if (!document.Contains("-"))
                    {
                        MessageActionDismissDialog.ViewDialogSalesforceError(activity, "Ocorreu um problema ao criar seu Registro Único Evvanix. Entre em contato com algum de nossos canais de atendimento e fale com um atendente.");
                        return;
                    }
                    // Only the first two dash-separated parts are used: "CPF-123-45" gives type
                    // "CPF" and number "123".
                    documentType = document.Split("-")[0];
                    documentNumber = document.Split("-")[1];
                }

                // documentNumber is passed in two argument positions, once after evvanixId and
                // once after documentType.
                var response = await BusinessBase<UserBusinessFacade>.Instance.SetProfileMigration(evvanixId,
                    documentNumber, DataManager.MigrationAccountBody.firstName,
                    DataManager.MigrationAccountBody.lastName,
                    TransverseUtilitiesAndroid.DeletePrefixToPhone(DataManager.MigrationAccountBody.phoneNumber),
                    DataManager.MigrationAccountBody.email, documentType, documentNumber,
                    "SI");
                if (SSLExceptionManagerCore.RetrieveResponse(response).Result) return;
                
                // A failure with status code 15 is accepted with no message; any other failure
                // shows the error dialog. In both cases the caller goes on with the chain.
                if (!response.Success && response.StatusCode != 15)
                {
                    MessageActionDismissDialog.ViewDialogSalesforceError(activity,
                        "Ocorreu um problema ao criar seu Registro Único Evvanix. Entre em contato com algum de nossos canais de atendimento e fale com um atendente.");
                }
            }
        }

        private async Task GetUserAccountsAfterMigration(Activity activity, string countryCode)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var response = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts(
                    "BR", false, null);
                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result) return;
                
                if (response.Success)
                {
                    string remoteaccounts = JsonConvert.SerializeObject(response.ResponseBody);
                    GetUserAccountsResponse userAccounts =
                        JsonConvert.DeserializeObject<GetUserAccountsResponse>(remoteaccounts);
                    DataManager.UserAccounts = userAccounts;
                    // The loop stops at the first account flagged isEvvanixId. For example, a list
                    // holding one such account whose e-mail differs from the migrated one sets
                    // neither flag.
                    var isEvvanixId = false;
                    var isEvvanixIdAndAnotherAccount = false;
                    var account = new Account();
                    // A single account holding a EvvanixId and matching the migrated e-mail leads
                    // to notify and autologin. More than one account alongside a EvvanixId leads
                    // to the merge screen. Any other result does nothing.
                    foreach (var item in userAccounts.Users)
                    {
                        if (item.isEvvanixId)
                        {
                            if (userAccounts.Users.Length == 1 && item.usernames.email ==
                                DataManager.MigrationAccountBody.email)
                            {
                                isEvvanixId = true;
                                break;
                            }
                            else
                            {
                                if (userAccounts.Users.Length > 1)
                                {
                                    isEvvanixIdAndAnotherAccount = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (isEvvanixId)
                    {
                        await NotifyService(activity);
                    }
                    else if (isEvvanixIdAndAnotherAccount)
                    {
                        var account1 = new Account();
                        // MigrationToken is emptied and MergeAccounts is cleared before the list
                        // is filled again, so a repeated lookup does not add to an earlier list.
                        DataManager.MigrationToken = string.Empty;

                        DataManager.MergeAccounts.Clear();
                        foreach (var item in userAccounts.Users)
                        {
                            if (!item.isEvvanixId)
                            {
                                account1 = new Account();
                                // Each account without the flag is named by its e-mail, else by
                                // its phone number, else by its alphanumeric username. If all
                                // three are empty, username keeps the value of a new Account.
                                if (!string.IsNullOrEmpty(item.usernames.email))
                                {
                                    account1.username = item.usernames.email;
                                }
                                else if (!string.IsNullOrEmpty(item.usernames.phoneNumber))
                                {
                                    account1.username = item.usernames.phoneNumber;
                                }
                                else if (!string.IsNullOrEmpty(item.usernames.alphaNumeric))
                                {
                                    account1.username = item.usernames.alphaNumeric;
                                }

                                account1.legacyChannel = item.legacyChannel;
                                DataManager.MergeAccounts.Add(account1);
                            }
                        }

                        // Navigation happens only after the merge list is complete.
                        view?.NavigateToMerge();
                    }
                }
                else
                {
                    AdobeTrackRegisterStepKO(response);
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        /// <summary>
        /// Notifies the service about the migrated user by DataManager.EvvanixId, which
        /// MigrationAccountService set earlier in the chain. The body is read as a
        /// VerifyOTPResponse. Only a true success flag continues to autologin; a false flag ends
        /// the chain with no message.
        /// </summary>
        private async Task NotifyService(Android.App.Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var response = await BusinessBase<UserBusinessFacade>.Instance.
                    NotifyMigrationUser("BR",
                    DataManager.EvvanixId);
                
                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result) return;
                
                if (response.Success)
                {
                    string request = JsonConvert.SerializeObject(response.ResponseBody);
                    VerifyOTPResponse model = JsonConvert.DeserializeObject<VerifyOTPResponse>(request);
                    if (model.success)
                    {
                        await MigrationAutologinService(activity);
                    }
                }
                else
                {
                    AdobeTrackRegisterStepKO(response);
                    ValidationAndroid.ShowErrorMessage(response, (activity));
                }
            }
        }

        /// <summary>
        /// On success, marks the session as coming from user management, then passes the access
        /// token and a new, empty GetProfileBody to the account-info step. A failure is tracked and
        /// shown.
        /// </summary>
        private async Task MigrationAutologinService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var response = await BusinessBase<UserBusinessFacade>.Instance
                    .MigrationAutologin("BR");
                if (response.Success)
                {
                    string objson = JsonConvert.SerializeObject(response.ResponseBody);
                    AutologinResponse autologinResponse = JsonConvert.DeserializeObject<AutologinResponse>(objson);
                    DataManager.FromUserManagement = true;

                    GetProfileBody getProfileBody = new GetProfileBody();
                    await SearchAccountInfoAutologin(autologinResponse.accessToken, getProfileBody, activity);
                }
                else
                {
                    AdobeTrackRegisterStepKO(response);
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        /// <summary>
        /// Last step of the chain. It takes the first returned account, which must exist or the
        /// indexing throws, saves it, and builds a UserSession whose Password holds the access
        /// token rather than a typed password. It then saves the session and opens the home screen.
        /// AfterResetFlow and ReloadViewResumen are set right after the navigation call.
        /// </summary>
        private async Task SearchAccountInfoAutologin(string accessToken, GetProfileBody getProfileBody,
            Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var response =
                    await BusinessBase<UserBusinessFacade>.Instance.SearchAccountInfoMigrationAutologin(
                        "BR");
                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result) return;
                if (response.Success)
                {
                    string objt = JsonConvert.SerializeObject(response.ResponseBody);
                    SearchAccountResponse getAccountResponse = JsonConvert.DeserializeObject<SearchAccountResponse>(objt);
                    ValidationUtility.SaveAccountInfo(getAccountResponse.accounts[0],
                        "BR");
                    DataManager.AccountInfoResponse = getAccountResponse.accounts[0];

                    DataManager.UserSession = new UserSession()
                        {Username = getAccountResponse.accounts[0].email, Password = accessToken, userData = getProfileBody};
                    ValidationUtility.SaveUserSession(DataManager.UserSession.Username, DataManager.UserSession.Password,
                        DataManager.UserSession.userData, "");

                    view?.NavigateToVerifyHome();
                    DataManager.AfterResetFlow = false;
                    DataManager.ReloadViewResumen = true;
                }
                else
                {
                    AdobeTrackRegisterStepKO(response);
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        /// <summary>
        /// Reads DataManager.CreateAccountBody and DocumentNumber, both set by ClickToRegisterNext.
        /// On success it changes the status to "R3" for the stored document number; on failure the
        /// error is tracked and shown.
        /// </summary>
        private async Task RegisterAccountService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var body = DataManager.CreateAccountBody;
                {
                    var response = await BusinessBase<UserBusinessFacade>.Instance.CreateNewAccountUID(body);
                    if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result) return;
                    
                    if (response.Success)
                    {
                        string valores = JsonConvert.SerializeObject(response.ResponseBody);
                        NewAccountResponseDTT newAccountResponse =
                            JsonConvert.DeserializeObject<NewAccountResponseDTT>(valores);
                        var DE = DataManager.DocumentNumber;

                        var response2 = await BusinessBase<UserBusinessFacade>.Instance.ChangeStatus("R3", DE);
                        if (SSLExceptionManagerCore.RetrieveResponse(response2, this).Result) return;
                    }
                    else
                    {
                        AdobeTrackRegisterStepKO(response);
                        ValidationAndroid.ShowErrorMessage(response, activity);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a NewAccountBody from plain strings plus fixed values: client type "PERSONA",
        /// language "BR", origin "CELG", and an empty second name, second surname and secondary
        /// phone. Every consent and flag is false except ConsentimientoPerfil.
        /// </summary>
        public NewAccountBody ObjectNewAccountBody(string username, string txtCheckInFirstName,
            string txtCheckInFirstSurname, string txtCheckInEmail,
            string txtCheckInPassword, string txtCheckInPhone, string txtDocumentNumber, string txtDocumentType)
        {
            return new NewAccountBody()
            {
                TipoCliente = "PERSONA",
                Username = username,
                NumeroDocumento = txtDocumentNumber,
                TipoDocumento = txtDocumentType,
                Nombre = txtCheckInFirstName,
                SegundoNombre = "",
                ApellidoPaterno = txtCheckInFirstSurname,
                ApellidoMaterno = "",
                TelefonoPrincipal = txtCheckInPhone,
                TelefonoSecundario = "",
                Email = txtCheckInEmail,
                Password = txtCheckInPassword,
                Consentimiento = false,
                ConsentimientoMarketing = false,
                ConsentimientoTerceros = false,
                ConsentimientoPerfil = true,
                FlagNotificacionesEmail = false,
                FlagFacturaElectronica = false,
                FlagEmailOlvidado = false,
                Idioma = "BR",
                Origen = "CELG"
            };
        }

        /// <summary>
        /// Sends one analytics screen event for a failed registration step. The page and process
        /// fields are fixed; only errorCode and errorMessage come from the response.
        /// </summary>
        private void AdobeTrackRegisterStepKO(ServiceResponse response)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("digitalProperty", "app");
            dictionary.Add("server", "app-prelogin area");
            dictionary.Add("language", "pt");
            dictionary.Add("level1", "prelogin-home");
            dictionary.Add("level2", "registration");
            dictionary.Add("level3", "stepKO");
            dictionary.Add("copyPageName", "app:br:prelogin-home:registration:stepKO");
            dictionary.Add("userStatus", "not logged");

            dictionary.Add("processType", "transactional");
            dictionary.Add("processName", "registration");
            dictionary.Add("userType", "");

            dictionary.Add("processSubType", "");
            dictionary.Add("processVersion", "");
            dictionary.Add("processStepName", "stepKO");
            dictionary.Add("processStepNumber", "KO");
            dictionary.Add("processEngagement", "");

            // errorCode is the response status code as text, with 400 used if that text is empty.
            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                dictionary.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {
                dictionary.Add("errorCode", 400.ToString());
            }

            // errorMessage takes the response Message first, then the text of ResponseBody, then a
            // fixed fallback. The branches exclude each other, so each key is added once and Add
            // does not throw on a duplicate.
            if (!string.IsNullOrEmpty(response.Message))
            {
                dictionary.Add("errorMessage", response.Message);
            }
            else if (response.ResponseBody != null && !string.IsNullOrEmpty(response.ResponseBody.ToString()))
            {
                dictionary.Add("errorMessage", response.ResponseBody.ToString());
            }
            else
            {
                dictionary.Add("errorMessage", "Sin Información");
            }
            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:stepKO", dictionary);
        }

        /// <summary>
        /// Looks up client data by document number, with an empty second argument. Success returns
        /// the Body of the typed ClientInfoResponse. A failed response is tracked and shown, and
        /// returns null; an exception also returns null. Only the exception path closes the loading
        /// dialog opened below.
        /// </summary>
        public async Task<GetClientBody> GetClientDataSalesForce(string documentNumber, Activity activity)
        {
            try
            {
                LoadingDialog.ViewDialogoLoading(activity);
                var response =
                    await BusinessBase<ClienteBusinessFacade>.Instance.GetClientInfo(documentNumber, string.Empty);
                if (response.Success)
                {
                    ClientInfoResponse clientInfo =
                        JsonConvert.DeserializeObject<ClientInfoResponse>(
                            JsonConvert.SerializeObject(response.ResponseBody));
                    return clientInfo.Body;
                }

                AdobeTrackRegisterStepKO(response);
                ValidationAndroid.ShowErrorMessage(response, activity);
                return null;
            }
            catch (Exception)
            {
                LoadingDialog.CloseDialogoLoading();
                return null;
            }
        }
    }
}
