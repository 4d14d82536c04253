/*
 * Runs the sign-up form of the check-in screen. It checks each field, shows per-field errors,
 * turns the next button on or off, and then runs the account lookups and creation calls. The view
 * passes its widgets into these methods, which write error text, colours and icons straight onto
 * them. Values that later steps need travel through the static DataManager fields. The migration
 * methods run in a fixed chain: migrate, SetProfile, status change, account lookup, then notify,
 * auto-login and account search. A failed migration, lookup, notify, auto-login or search response
 * shows an error and ends that chain.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Autofac;
using Bussines;
using Bussines.Base;
using Common.functions;
using Data.models.Request.User.Create;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Common_Android.CrossSectionalComponents.CrossViewControllers;
using Data;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Register.CheckIn.IView;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using AndroidX.Core.Content;
using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;
using Plugin.Connectivity;
using System;
using System.Threading.Tasks;
using Bussines.Facade;
using Newtonsoft.Json;
using Data.models.Response.User;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Data.models.Session;
using Data.models.Response.User.Create;
using Data.services.Result;
using System.Collections.Generic;
using Data.models.Response.User.Retrieve;
using BradeLia.Droid.Modules.SSLExceptionManager;
using Data.models.Response.CreditCard;
using Data.models.Response.Notification;
using Android.Content.Res;
using BradeLia.Droid.Modules.AdobeAnalytics;
using Autofac.Core;
using Data.models.Response.Client;
using Xamarin.Essentials;
using Android.Preferences;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Register.CheckIn.Presenter
{
    /// <summary>
    /// Presenter for the check-in view, with all state kept either on the view's widgets or in
    /// DataManager.
    /// </summary>
    public class CheckInPresenter : BasePresenter
    {
        /// <summary>
        /// Set by the constructor and cleared by OnDestroy. Every callback reaches the view through
        /// view?., so navigation requested after the screen is destroyed is skipped instead of
        /// throwing.
        /// </summary>
        public ICheckInView view;
        public CheckInPresenter(ICheckInView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Drops the view reference so that async flows still running after the screen closes
        /// cannot navigate or read the view.
        /// </summary>
        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// Runs the field validators one after another over the current widget texts. Each
        /// validator only touches its own TextInputLayout (and, for the password, the checklist
        /// views), so their order does not change the result.
        /// </summary>
        public void EditTextMessageValidation(Activity activity, EditText txtCheckInFirstName, TextInputLayout tilCheckInFirstName, EditText txtCheckInFirstSurname, TextInputLayout tilCheckInFirstSurname, EditText txtUserIdentification, TextInputLayout tilCheckUserIdentification, EditText txtCheckInEmail, TextInputLayout tilCheckInEmail, EditText txtCheckInPhone, TextInputLayout tilCheckInPhone,
            EditText txtCheckInPassword, TextInputLayout tilCheckInPassword, EditText txtCheckInReenterPassword, TextInputLayout tilCheckInReenterPassword, TextView txtCheckInPasswordCharacters, TextView txtCheckInPasswordCharacters2, TextView txtCheckInPasswordCharacters3, TextView txtCheckInPasswordCharacters4, TextView txtCheckInPasswordCharacters5, ImageView imgCheckInPasswordCharacters, ImageView imgCheckInPasswordCharacters2, ImageView imgCheckInPasswordCharacters3, ImageView imgCheckInPasswordCharacters4, ImageView imgCheckInPasswordCharacters5, MaterialSpinner identificationSpinner, MaterialSpinner phoneidentificationspinner, TextView numberPhoneExample, EditText txtCheckInPhoneDDD)
        {

            TxtCheckInNameValidate(activity, txtCheckInFirstName.Text, tilCheckInFirstName);
            TxtCheckInSurNameValidate(activity, txtCheckInFirstSurname.Text, tilCheckInFirstSurname);
            TxtCheckUserIdentificationValidate(activity, txtUserIdentification.Text, tilCheckUserIdentification, identificationSpinner);
            TxtCheckInEmailValidate(activity, txtCheckInEmail.Text, tilCheckInEmail);
            // The phone validator gets area code plus number joined, and runs only when both are
            // filled in. With either one empty, the phone layout keeps whatever error state it had
            // before.
            if (!String.IsNullOrEmpty(txtCheckInPhoneDDD.Text) && !String.IsNullOrEmpty(txtCheckInPhone.Text))
                TxtCheckInPhoneValidate(activity, txtCheckInPhoneDDD.Text + txtCheckInPhone.Text, tilCheckInPhone, numberPhoneExample, phoneidentificationspinner);
            // Also recolours the five password-rule rows, so it must be given the text views and
            // icons in the same rule order: length, upper case, lower case, number, special
            // character.
            TxtCheckInPasswordValidate(activity, txtCheckInPassword.Text, tilCheckInPassword, txtCheckInPasswordCharacters, txtCheckInPasswordCharacters2, txtCheckInPasswordCharacters3, txtCheckInPasswordCharacters4, txtCheckInPasswordCharacters5, imgCheckInPasswordCharacters,
                imgCheckInPasswordCharacters2, imgCheckInPasswordCharacters3, imgCheckInPasswordCharacters4, imgCheckInPasswordCharacters5);
            // Compares the raw texts, so it must receive the password field's text as well as the
            // repeated one.
            TxtCheckInReenterPasswordValidate(activity, txtCheckInPassword.Text, txtCheckInReenterPassword.Text, tilCheckInReenterPassword);
        }
        /// <summary>
        /// Shows the name error only for a trimmed length of exactly 1. An empty name gets no
        /// message here, but TextChangeEditText still keeps the button off until the trimmed length
        /// is at least 2.
        /// </summary>
        void TxtCheckInNameValidate(Activity activity, string txtCheckInFirstName, TextInputLayout tilCheckInFirstName)
        {
            // For example, " A " trims to length 1 and shows the error, while "" and "Al" both
            // take the else branch.
            if (txtCheckInFirstName.Trim().Length < 2 && txtCheckInFirstName.Trim().Length > 0)
            {
                tilCheckInFirstName.Error = null;
                tilCheckInFirstName.Error = "Verifique o seu nome, parece que não está correto.";
                tilCheckInFirstName.ErrorEnabled = true;
                // The error colour is ContrastComment, and clearing switches back to deep_gray.
                // Every field validator in this class uses the same pair.
                tilCheckInFirstName.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
            }
            else
            {
                tilCheckInFirstName.Error = null;
                tilCheckInFirstName.ErrorEnabled = false;
                tilCheckInFirstName.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.deep_gray));
            }
        }

        /// <summary>
        /// Same rule as the first name: an error for a trimmed length of 1 only, and none for empty
        /// or longer text.
        /// </summary>
        void TxtCheckInSurNameValidate(Activity activity, string txtCheckInFirstSurname, TextInputLayout tilCheckInFirstSurname)
        {
            if (txtCheckInFirstSurname.Trim().Length < 2 && txtCheckInFirstSurname.Trim().Length > 0)
            {
                tilCheckInFirstSurname.Error = null;
                tilCheckInFirstSurname.Error = "Revisa tu apellido, parece que no está correcto.";
                tilCheckInFirstSurname.ErrorEnabled = true;
                tilCheckInFirstSurname.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
            }
            else
            {
                tilCheckInFirstSurname.Error = null;
                tilCheckInFirstSurname.ErrorEnabled = false;
                tilCheckInFirstSurname.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.deep_gray));
            }
        }

        /// <summary>
        /// Checks the document number against the type picked in the spinner. An empty number
        /// clears the error. A number that passes ValidateCPF or ValidateCNPJ for its chosen type
        /// clears it too. Anything else shows the matching resource message.
        /// </summary>
        void TxtCheckUserIdentificationValidate(Activity activity, string txtCheckUserIdentification, TextInputLayout tilCheckInUserIdentification, MaterialSpinner userIdentificationType)
        {
            string identification = txtCheckUserIdentification.Trim().ToString();
            // Returns early so that an empty field never shows an error; the next button still
            // stays off through ValidateDocument in TextChangeEditText.
            if (identification.Length == 0)
            {
                hideIdentificationError(activity, tilCheckInUserIdentification);
                return;
            }

            // The spinner item is read through ?.ToString(), so a null item leaves the type null.
            // A null type fails the check below and then matches no case in the switch.
            string selectedUserIdentificationType = userIdentificationType.GetItemAtPosition(userIdentificationType.SelectedItemPosition)?.ToString();

            // The number is checked only against the validator of the chosen type. A valid CNPJ
            // entered while "CPF" is selected still counts as an error.
            if (!string.IsNullOrEmpty(selectedUserIdentificationType) && ((selectedUserIdentificationType.ToString().Equals("CPF") && CrossFunctionsUniqueId.ValidateCPF(identification))
                || (selectedUserIdentificationType.ToString().Equals("CNPJ") && CrossFunctionsUniqueId.ValidateCNPJ(identification))))
            {
                hideIdentificationError(activity, tilCheckInUserIdentification);
                return;
            }

            // If the selected type is neither "CPF" nor "CNPJ", this stays empty. The error state
            // is then still switched on, but with blank text.
            string errorMessage = "";

            switch (selectedUserIdentificationType)
            {
                case "CPF": errorMessage = activity.Resources.GetString(Resource.String.IncorrectCPF); break;
                case "CNPJ": errorMessage = activity.Resources.GetString(Resource.String.IncorrectCNPJ); break;
            }

            showIdentificationError(activity, tilCheckInUserIdentification, errorMessage);
        }

        /// <summary>
        /// The document field follows the chosen type (CPF or CNPJ): its hint names it and an error
        /// of the other type goes.
        /// </summary>
        public void userIdentificationChanged(Activity activity, MaterialSpinner userIdentificationSpinner, EditText userIdentificationText, TextInputLayout userIdentificationInput)
        {
            // The spinner text itself becomes the hint, and the old error is cleared so that a
            // message written for the previous type does not stay on screen.
            userIdentificationInput.Hint = userIdentificationSpinner.GetItemAtPosition(userIdentificationSpinner.SelectedItemPosition)?.ToString();
            hideIdentificationError(activity, userIdentificationInput);
        }

        /// <summary>
        /// Brazilian numbers take an area code (DDD); for another country's prefix the area code
        /// field is hidden.
        /// </summary>
        public void phonePrefixChanged(MaterialSpinner phoneidentificationspinner, EditText txtCheckInPhone, EditText txtCheckInPhoneDDD, TextInputLayout tilCheckInPhoneDDD)
        {
            // Compares after ToLower, so any item whose text contains "brasil" in any casing
            // counts as Brazil.
            bool brazil = phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString().ToLower().Contains("brasil");
            // The chained assignment gives the area-code layout and its EditText the same
            // visibility. TextChangeEditText later reads that visibility to decide whether the
            // area code is required.
            tilCheckInPhoneDDD.Visibility = txtCheckInPhoneDDD.Visibility = brazil ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Clears the error and then sets it again, so a message that is new text always replaces
        /// the old one.
        /// </summary>
        void showIdentificationError(Context context, TextInputLayout tilCheckInUserIdentification, String message)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.Error = message;
            tilCheckInUserIdentification.ErrorEnabled = true;
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext, Resource.Color.ContrastComment));
        }

        /// <summary>
        /// Turning ErrorEnabled off also removes the space the layout reserves for the error line.
        /// </summary>
        void hideIdentificationError(Context context, TextInputLayout tilCheckInUserIdentification)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.ErrorEnabled = false;
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext, Resource.Color.deep_gray));
        }

        /// <summary>
        /// Gets area code plus number already joined and checks them with
        /// ValidatePhoneBRWithoutPrefix against the selected prefix item. The example-number hint
        /// is shown while the input is valid or empty, and it is hidden while an error is shown in
        /// its place.
        /// </summary>
        void TxtCheckInPhoneValidate(Activity activity, string txtCheckInPhone, TextInputLayout tilCheckInPhone, TextView numberPhoneExample, MaterialSpinner phoneidentificationspinner)
        {
            // Resets the layout first, so every branch below starts with no error.
            tilCheckInPhone.Error = null;
            tilCheckInPhone.ErrorEnabled = false;

            if (!string.IsNullOrEmpty(txtCheckInPhone))
            {
                var phonidentification = phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString();
                if (CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix(txtCheckInPhone, phonidentification, null))
                {
                    numberPhoneExample.Visibility = ViewStates.Visible;
                    tilCheckInPhone.Error = null;
                    tilCheckInPhone.ErrorEnabled = false;
                    tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.deep_gray));
                }
                else
                {
                    tilCheckInPhone.Error = null;
                    numberPhoneExample.Visibility = ViewStates.Gone;
                    tilCheckInPhone.Error = "Digite um celular válido";
                    // A Brazil prefix replaces the general invalid-number message with the format
                    // message. Any other prefix keeps the general one.
                    if (phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString().ToLower().Contains("brasil"))
                    {
                        tilCheckInPhone.Error = "Verifique o formato do número";
                    }

                    tilCheckInPhone.ErrorEnabled = true;
                    tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
                }
            }
            else
            {
                // Called from EditTextMessageValidation this branch is not reached, because that
                // caller already checks for empty parts. It only runs for callers that pass an
                // empty string.
                numberPhoneExample.Visibility = ViewStates.Visible;
                tilCheckInPhone.Error = null;
                tilCheckInPhone.ErrorEnabled = false;
                tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.deep_gray));
            }
        }

        /// <summary>
        /// Shows the address error only for text that is non-empty after trimming and fails
        /// ValidateEmail, so an untouched field stays neutral.
        /// </summary>
        void TxtCheckInEmailValidate(Activity activity, string txtCheckInEmail, TextInputLayout tilCheckInEmail)
        {
            tilCheckInEmail.Error = null;
            tilCheckInEmail.ErrorEnabled = false;
            if (!TransverseUtilitiesAndroid.ValidateEmail(txtCheckInEmail) && txtCheckInEmail.Trim().Length > 0)
            {
                tilCheckInEmail.Error = null;
                tilCheckInEmail.Error = "O endereço de e-mail não está correto";
                tilCheckInEmail.ErrorEnabled = true;
                tilCheckInEmail.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
            }
            else
            {
                tilCheckInEmail.Error = null;
                tilCheckInEmail.ErrorEnabled = false;
                tilCheckInEmail.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.deep_gray));
            }
        }

        /// <summary>
        /// Sets the password field's error and colours the five rule rows. Every row is first reset
        /// to gray and the unchecked icon, then each row turns green with the checked icon when its
        /// rule holds. The layout error depends on length first and then on the four character
        /// rules.
        /// </summary>
        public void TxtCheckInPasswordValidate(Activity activity, string txtCheckInPassword, TextInputLayout tilCheckInPassword, TextView txtCheckInPasswordCharacters, TextView txtCheckInPasswordCharacters2, TextView txtCheckInPasswordCharacters3,
            TextView txtCheckInPasswordCharacters4, TextView txtCheckInPasswordCharacters5, ImageView imgCheckInPasswordCharacters, ImageView imgCheckInPasswordCharacters2, ImageView imgCheckInPasswordCharacters3, ImageView imgCheckInPasswordCharacters4, ImageView imgCheckInPasswordCharacters5)
        {
            txtCheckInPasswordCharacters.SetTextColor((activity.Resources.GetColor(Resource.Color.deep_gray)));
            imgCheckInPasswordCharacters.SetImageResource(Resource.Drawable.non_verified_mark_icon);
            txtCheckInPasswordCharacters2.SetTextColor((activity.Resources.GetColor(Resource.Color.deep_gray)));
            imgCheckInPasswordCharacters2.SetImageResource(Resource.Drawable.non_verified_mark_icon);
            txtCheckInPasswordCharacters3.SetTextColor((activity.Resources.GetColor(Resource.Color.deep_gray)));
            imgCheckInPasswordCharacters3.SetImageResource(Resource.Drawable.non_verified_mark_icon);
            txtCheckInPasswordCharacters4.SetTextColor((activity.Resources.GetColor(Resource.Color.deep_gray)));
            imgCheckInPasswordCharacters4.SetImageResource(Resource.Drawable.non_verified_mark_icon);
            txtCheckInPasswordCharacters5.SetTextColor((activity.Resources.GetColor(Resource.Color.deep_gray)));
            imgCheckInPasswordCharacters5.SetImageResource(Resource.Drawable.non_verified_mark_icon);

            // The four rule flags are computed once and used both for the field error and for the
            // checklist rows below.
            bool validUpperCase = TransverseUtilitiesAndroid.ValidUpperCase(txtCheckInPassword);
            bool validLowerCase = TransverseUtilitiesAndroid.ValidLowerCase(txtCheckInPassword);
            bool validNumber = TransverseUtilitiesAndroid.ValidNumberPass(txtCheckInPassword);
            bool validSpecialChar = TransverseUtilitiesAndroid.ValidSpecialChar(txtCheckInPassword);

            // Lengths of 8 or more, and an empty field, enter this branch. Trimmed lengths 1 to 7
            // go to the else, which shows the error whatever the character rules say.
            if (txtCheckInPassword.Trim().Length >= 8 || txtCheckInPassword.Trim().Length == 0)
            {
                tilCheckInPassword.Error = "";
                tilCheckInPassword.ErrorEnabled = false;
                tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.deep_gray));

                // The first failed rule wins, but all four branches set the same text. For
                // example, "abcdefg1" fails upper case and stops there with the rule error.
                if (!validUpperCase)
                {
                    tilCheckInPassword.Error = "A senha não está de acordo com a regra";
                    tilCheckInPassword.ErrorEnabled = true;
                    tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
                }
                else if (!validLowerCase)
                {
                    tilCheckInPassword.Error = "A senha não está de acordo com a regra";
                    tilCheckInPassword.ErrorEnabled = true;
                    tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
                }
                else if (!validNumber)
                {
                    tilCheckInPassword.Error = "A senha não está de acordo com a regra";
                    tilCheckInPassword.ErrorEnabled = true;
                    tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
                }
                else if (!validSpecialChar)
                {
                    tilCheckInPassword.Error = "A senha não está de acordo com a regra";
                    tilCheckInPassword.ErrorEnabled = true;
                    tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
                }
                else
                {
                    tilCheckInPassword.Error = "";
                    tilCheckInPassword.ErrorEnabled = false;
                    tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.deep_gray));
                }
                // An empty password reaches this branch and fails every character rule, so the
                // error set above is cleared again here. That leaves an untouched field with no
                // message.
                if (txtCheckInPassword.Trim().Length == 0)
                {
                    tilCheckInPassword.Error = "";
                    tilCheckInPassword.ErrorEnabled = false;
                    tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.deep_gray));
                }
            }
            else
            {
                // The message starts with a newline, unlike the ones above, so this error shows on
                // a second line.
                tilCheckInPassword.Error = "\nA senha não está de acordo com a regra";
                tilCheckInPassword.ErrorEnabled = true;
                tilCheckInPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
            }

            // The length row turns green only for 8 to 30 trimmed characters. For example,
            // "Abcdef1!" (8) is green, while a 31-character password shows no field error but
            // leaves this row gray.
            if (txtCheckInPassword.Trim().Length >= 8 && txtCheckInPassword.Trim().Length <= 30)
            {
                txtCheckInPasswordCharacters.SetTextColor((activity.Resources.GetColor(Resource.Color.ColorOK)));
                imgCheckInPasswordCharacters.SetImageResource(Resource.Drawable.verified_mark_icon);
            }
            else
            {
                txtCheckInPasswordCharacters.SetTextColor((activity.Resources.GetColor(Resource.Color.deep_gray)));
                imgCheckInPasswordCharacters.SetImageResource(Resource.Drawable.non_verified_mark_icon);
            }
            // The remaining rows follow their flags one to one: row 2 upper case, row 3 lower
            // case, row 4 number, row 5 special character.
            if (!validUpperCase)
            {
                txtCheckInPasswordCharacters2.SetTextColor((activity.Resources.GetColor(Resource.Color.deep_gray)));
                imgCheckInPasswordCharacters2.SetImageResource(Resource.Drawable.non_verified_mark_icon);
            }
            else
            {
                txtCheckInPasswordCharacters2.SetTextColor((activity.Resources.GetColor(Resource.Color.ColorOK)));
                imgCheckInPasswordCharacters2.SetImageResource(Resource.Drawable.verified_mark_icon);
            }

            if (!validLowerCase)
            {
                txtCheckInPasswordCharacters3.SetTextColor((activity.Resources.GetColor(Resource.Color.deep_gray)));
                imgCheckInPasswordCharacters3.SetImageResource(Resource.Drawable.non_verified_mark_icon);
            }
            else
            {
                txtCheckInPasswordCharacters3.SetTextColor((activity.Resources.GetColor(Resource.Color.ColorOK)));
                imgCheckInPasswordCharacters3.SetImageResource(Resource.Drawable.verified_mark_icon);
            }

            if (!validNumber)
            {
                txtCheckInPasswordCharacters4.SetTextColor((activity.Resources.GetColor(Resource.Color.deep_gray)));
                imgCheckInPasswordCharacters4.SetImageResource(Resource.Drawable.non_verified_mark_icon);
            }
            else
            {
                txtCheckInPasswordCharacters4.SetTextColor((activity.Resources.GetColor(Resource.Color.ColorOK)));
                imgCheckInPasswordCharacters4.SetImageResource(Resource.Drawable.verified_mark_icon);
            }

            if (!validSpecialChar)
            {
                txtCheckInPasswordCharacters5.SetTextColor((activity.Resources.GetColor(Resource.Color.deep_gray)));
                imgCheckInPasswordCharacters5.SetImageResource(Resource.Drawable.non_verified_mark_icon);
            }
            else
            {
                txtCheckInPasswordCharacters5.SetTextColor((activity.Resources.GetColor(Resource.Color.ColorOK)));
                imgCheckInPasswordCharacters5.SetImageResource(Resource.Drawable.verified_mark_icon);
            }
        }

        /// <summary>
        /// Uses an exact, case-sensitive Equals on the untrimmed texts, and shows the mismatch only
        /// once the repeated field has non-whitespace text. "Abc" against "abc" is an error, while
        /// an empty repeat is not.
        /// </summary>
        void TxtCheckInReenterPasswordValidate(Activity activity, string txtCheckInPassword, string txtCheckInReenterPassword, TextInputLayout tilCheckInReenterPassword)
        {
            if (!txtCheckInReenterPassword.Equals(txtCheckInPassword) && txtCheckInReenterPassword.Trim().Length > 0)
            {
                tilCheckInReenterPassword.Error = null;
                tilCheckInReenterPassword.Error = "\nVocê deve inserir a mesma senha";
                tilCheckInReenterPassword.ErrorEnabled = true;
                tilCheckInReenterPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
            }
            else
            {
                tilCheckInReenterPassword.Error = null;
                tilCheckInReenterPassword.ErrorEnabled = false;
                tilCheckInReenterPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.deep_gray));
            }
        }
        /// <summary>
        /// Recomputes everything the next button depends on. It shows the repeat-password and phone
        /// errors, clears the area code when its field is hidden, and then enables the button only
        /// when every field rule and both check boxes pass.
        /// </summary>
        public void TextChangeEditText(Activity activity, EditText txtCheckInFirstName, EditText txtCheckInFirstSurname, EditText txtCheckInUserIdentification, EditText txtCheckInEmail, EditText txtCheckInPhone, EditText txtCheckInPassword, EditText txtCheckInReenterPassword,
            Button btnCheckInNext, CheckBox termsAnCondition, CheckBox privacy, MaterialSpinner userIdentificationType, MaterialSpinner phoneidentificationspinner, TextInputLayout tilCheckInReenterPassword, EditText txtCheckInPhoneDDD, TextInputLayout tilCheckInPhone,
            TextInputLayout tilCheckInPhoneDDD)
        {

            bool validUpperCase = TransverseUtilitiesAndroid.ValidUpperCase(txtCheckInPassword.Text);
            bool validLowerCase = TransverseUtilitiesAndroid.ValidLowerCase(txtCheckInPassword.Text);
            bool validNumber = TransverseUtilitiesAndroid.ValidNumberPass(txtCheckInPassword.Text);
            bool validSpecialChar = TransverseUtilitiesAndroid.ValidSpecialChar(txtCheckInPassword.Text);
            // validPassword is true when both password texts are exactly equal, including when
            // both are empty.
            bool validPassword = txtCheckInReenterPassword.Text.Equals(txtCheckInPassword.Text);
            // Unlike TxtCheckInReenterPasswordValidate, this one checks the untrimmed length, so a
            // repeat of only spaces that differs from the password shows the error.
            if ((!validPassword) && txtCheckInReenterPassword.Text.Length > 0)
            {
                tilCheckInReenterPassword.Error = "\nVocê deve inserir a mesma senha.";
                tilCheckInReenterPassword.ErrorEnabled = true;
                tilCheckInReenterPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
            }
            else
            {
                tilCheckInReenterPassword.Error = "";
                tilCheckInReenterPassword.ErrorEnabled = false;
                tilCheckInReenterPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.deep_gray));
            }

            // Both phone layouts start without errors. The checks below can each switch the error
            // on, and a later check overwrites the text of an earlier one.
            tilCheckInPhone.ErrorEnabled = false;
            tilCheckInPhoneDDD.ErrorEnabled = false;

            // The checks run in sequence order, then length, then the leading 9. With "8123" the
            // length message is written first and then replaced by the leading-digit message, so
            // the last failing check is the one shown.
            if (!ValidationsUtiils.CellPhoneValidateSequencial2(txtCheckInPhone.Text))
            {
                tilCheckInPhone.Error = "\n" + Platform.AppContext.GetString(Resource.String.error_phone_sequence_digits);
                tilCheckInPhone.ErrorEnabled = true;
                tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
            }

            // Only lengths under 9 are flagged here, but the form check below needs exactly 9
            // digits. A 10-digit number shows no length error and still leaves the button off.
            if (txtCheckInPhone.Text.Length < 9)
            {
                tilCheckInPhone.Error = "\n" + Platform.AppContext.GetString(Resource.String.validation_error_comments_text);
                tilCheckInPhone.ErrorEnabled = true;
                tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
            }

            if (!txtCheckInPhone.Text.StartsWith('9'))
            {
                tilCheckInPhone.Error = "\n" + Platform.AppContext.GetString(Resource.String.error_phone_cell_initial);
                tilCheckInPhone.ErrorEnabled = true;                
                tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
            }

            // ddd_phone_number records whether the area code is in play. When its field is hidden,
            // the area-code rule is skipped in the form check.
            var ddd_phone_number = true;
            if (txtCheckInPhoneDDD.Visibility == ViewStates.Visible)
            {
                // The resource-text check runs first. The zero check below only runs for an area
                // code that CellPhoneValidateDDD already accepts.
                if (!ValidationsUtiils.CellPhoneValidateDDD(txtCheckInPhoneDDD.Text))
                {
                    tilCheckInPhoneDDD.Error = Platform.AppContext.GetString(Resource.String.error_required_phone_ddd);
                    tilCheckInPhoneDDD.ErrorEnabled = true;
                    tilCheckInPhoneDDD.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
                }
                else if (!string.IsNullOrEmpty(txtCheckInPhoneDDD.Text) && txtCheckInPhoneDDD.Text.Length == 2 && txtCheckInPhoneDDD.Text.Substring(0, 2).Contains('0'))
                {
                    // Reached when either of the two digits is a zero, so "10" and "01" both show
                    // this message.
                    tilCheckInPhoneDDD.Error = Platform.AppContext.GetString(Resource.String.ddd_first_digit_zero);
                    tilCheckInPhoneDDD.ErrorEnabled = true;
                    tilCheckInPhoneDDD.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.ContrastComment));
                }
            }
            else
            {
                // Clearing the hidden area code keeps an old value out of the joined phone checked
                // below and out of DataManager.Phone later.
                ddd_phone_number = false;
                txtCheckInPhoneDDD.Text = "";
            }
            // The selected type text goes to ValidateDocument as it is, so the field check follows
            // whatever the spinner shows.
            var documentType = userIdentificationType.GetItemAtPosition(userIdentificationType.SelectedItemPosition).ToString();
            // All conditions must hold: trimmed names of 2 or more characters, a valid document
            // for the type, a valid email, and the phone passing the sequence rule with exactly 9
            // digits starting with 9. The area code must be valid or hidden, and area code plus
            // number must pass the prefix check. The password needs at least 8 trimmed characters,
            // all four rules and a matching repeat, and both check boxes must be ticked.
            var isFormValid = ((txtCheckInFirstName.Text.Trim().Length >= 2) && (txtCheckInFirstSurname.Text.Trim().Length >= 2) && (CrossFunctionsUniqueId.ValidateDocument(documentType, txtCheckInUserIdentification.Text))
                  && (TransverseUtilitiesAndroid.ValidateEmail(txtCheckInEmail.Text)) && (ValidationsUtiils.CellPhoneValidateSequencial2(txtCheckInPhone.Text)) && (txtCheckInPhone.Text.Length == 9) && (txtCheckInPhone.Text.StartsWith('9')) && (ValidationsUtiils.CellPhoneValidateDDD(txtCheckInPhoneDDD.Text) || !ddd_phone_number) &&
                  (CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix(txtCheckInPhoneDDD.Text + txtCheckInPhone.Text, phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString(), null))
                  && (!(txtCheckInPassword.Text.Trim().Length < 8)) & validUpperCase & validLowerCase & validNumber & validSpecialChar & validPassword && txtCheckInReenterPassword.Text.Equals(txtCheckInPassword.Text)
                   && termsAnCondition.Checked && privacy.Checked);

            // The button is set on every call, so a field that becomes invalid again turns it back
            // off.
            if (isFormValid)
            {
                enableNextButton(activity, btnCheckInNext);
            }

            else
                disableNextButton(activity, btnCheckInNext);

        }

        /// <summary>
        /// Besides the enabled flag, it swaps the background drawable and text colour, so the look
        /// always matches the state.
        /// </summary>
        private void enableNextButton(Context context, Button btnCheckInNext)
        {
            btnCheckInNext.Background = context.Resources.GetDrawable(Resource.Drawable.evvanix_red);
            btnCheckInNext.SetTextColor(context.Resources.GetColor(Resource.Color.white));
            btnCheckInNext.Enabled = true;
        }

        private void disableNextButton(Context context, Button btnCheckInNext)
        {
            btnCheckInNext.Background = context.Resources.GetDrawable(Resource.Drawable.light_gray_button_btn_color);
            btnCheckInNext.SetTextColor(context.Resources.GetColor(Resource.Color.gray_text));
            btnCheckInNext.Enabled = false;
        }



        /// <summary>
        /// Builds a full number from the spinner item and the given digits. The item must contain a
        /// comma, since the part after the first comma is taken as the prefix; an item with no
        /// comma makes prefixParts[1] throw.
        /// </summary>
        string Composemobileprefix(MaterialSpinner phoneidentificationspinner, string phonenumber)
        {
            string PhoneCompose = "";

            string spinnerItem = phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString();

            string[] prefixParts = spinnerItem.Split(",");

            // For an item such as "Name, (+12)" this is " (+12)". After the parentheses are
            // removed it becomes " +12", and Trim on the result drops the leading space.
            string preffixValue = prefixParts[1];

            preffixValue = preffixValue.Replace("(", "");
            preffixValue = preffixValue.Replace(")", "");

            PhoneCompose = preffixValue + phonenumber;

            return PhoneCompose.Trim();
        }

        /// <summary>
        /// Runs the registration step. It shows the loading dialog, locks the finish button, copies
        /// the form into DataManager, and checks whether the email or the phone already has an
        /// account. If neither does, it creates the account and moves on. Being async void, it
        /// cannot be awaited and its exceptions are not returned to the caller.
        /// </summary>
        public async void ClickToRegisterNext(Activity activity, EditText txtCheckInUsername, EditText txtCheckInFirstName, EditText txtCheckInFirstSurname, EditText txtCheckInEmail, EditText txtCheckInPassword, EditText txtCheckInPhone,
        MaterialSpinner documentTypeSpinner, MaterialSpinner phoneidentificationspinner, EditText documentNumber, Button btnCheckInFinish, EditText txtCheckInPhoneDDD, bool skipOTP)
        {
            string itemSelected = documentTypeSpinner.GetItemAtPosition(documentTypeSpinner.SelectedItemPosition).ToString();

            // The finish button stays disabled for the whole call, so repeated taps cannot start a
            // second registration while this one is running.
            LoadingDialog.ViewDialogoLoading(activity);
            btnCheckInFinish.Enabled = false;

            // These DataManager values are what the lookups below read and what later screens use.
            // They are written before the connectivity check, so they are set even when offline.
            DataManager.DocumentNumber = documentNumber.Text;
            DataManager.DocumentType = itemSelected;
            DataManager.Password = txtCheckInPassword.Text;
            DataManager.Email = txtCheckInEmail.Text;
            // The phone combines the value CleanupAllPrefix returns for the spinner item with the
            // area code and the number. The area code is empty when its field is hidden, because
            // TextChangeEditText clears it then.
            DataManager.Phone = CrossFunctionsUniqueId.CleanupAllPrefix(phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString())
                                + txtCheckInPhoneDDD.Text + txtCheckInPhone.Text;

            // The account body is built here and kept in DataManager.CreateAccountBody;
            // RegisterAccountService reads it from there.
            DataManager.CreateAccountBody = BusinessBase<UserBusinessFacade>.Instance.CreateNewAccountBodyUniqueId(txtCheckInFirstName.Text, txtCheckInFirstSurname.Text, txtCheckInEmail.Text, txtCheckInPassword.Text, "BR");

            // When offline nothing is called. The method falls through to re-enable the button and
            // close the loader without a message.
            if (CrossConnectivity.Current.IsConnected)
            {
                // Two separate lookups run one after the other, the first keyed by email and the
                // second by phone, each paired with the document number.
                ServiceResponse checkEmailResponse = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccountsParameters(DataManager.Email, DataManager.DocumentNumber, "BR");
                ServiceResponse checkPhoneResponse = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccountsParameters(DataManager.Phone, DataManager.DocumentNumber, "BR");

                // Both lookups must succeed. If either fails, the error tracked and shown below
                // comes from the email response, even when only the phone lookup failed.
                if (checkEmailResponse.Success && checkPhoneResponse.Success)
                {
                    // The response body is serialised and read back as GetUserAccountsResponse,
                    // which turns the untyped body into the typed class.
                    string emailResp = JsonConvert.SerializeObject(checkEmailResponse.ResponseBody);
                    GetUserAccountsResponse GetUserAccountsemailResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(emailResp);

                    string phoneResp = JsonConvert.SerializeObject(checkPhoneResponse.ResponseBody);
                    GetUserAccountsResponse GetUserAccountsPhoneResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(phoneResp);

                    // Only the email lookup result is stored for later screens.
                    DataManager.UserAccounts = GetUserAccountsemailResponse;
                    // A new account is created only when both lookups return no users. Any match
                    // sends the user to the already-registered option instead.
                    if (GetUserAccountsemailResponse.Users.Length == 0 && GetUserAccountsPhoneResponse.Users.Length == 0)
                    {
                        // The phone stored above is passed through DeletePrefixToPhone before it
                        // goes into the account body.
                        NewAccountBody newAccount = BusinessBase<UserBusinessFacade>.Instance.CreateNewAccountBodySF(
                            txtCheckInFirstName.Text,
                            txtCheckInFirstSurname.Text,
                            txtCheckInEmail.Text,
                            itemSelected,
                            documentNumber.Text,
                            TransverseUtilitiesAndroid.DeletePrefixToPhone(DataManager.Phone)
                            );

                        // The calls run in order: create the account, set its profile, then set
                        // the status by document number. None of the three responses is inspected
                        // before the flow moves on.
                        ServiceResponse createdAccounts = await BusinessBase<UserBusinessFacade>.Instance.CreateNewAccount(newAccount);

                        ServiceResponse setProfileResponse = await BusinessBase<UserBusinessFacade>.Instance.SetProfile(newAccount, documentNumber.Text);

                        ServiceResponse changeStatusResponse = await BusinessBase<UserBusinessFacade>.Instance.ChangeStatus(
                               "R2", /* Register Status Code */
                               documentNumber.Text);

                        // The fingerprint choice is saved only when the view still supplies a
                        // context.
                        Context context = view?.GetContext();
                        if (context != null)
                        {
                            ISharedPreferences sharedPrefs = PreferenceManager.GetDefaultSharedPreferences(context);
                            ISharedPreferencesEditor editor = sharedPrefs.Edit();
                            // Saves true only when SwitchFingerPrint returns true. A null view or
                            // a false switch both store false. Commit writes the preference
                            // synchronously.
                            editor.PutBoolean("fingerPrintRegister", view?.SwitchFingerPrint() == true ? true : false).Commit();
                        }

                        // With skipOTP the flow goes straight to the finish screen. Otherwise a
                        // registration OTP is sent to the mobile first and the view moves to the
                        // verify screen.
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
                        // The flag tells the view whether the email lookup found users. When
                        // false, the match came from the phone lookup only.
                        view?.NavigateToOptionAlreadyRegister(GetUserAccountsemailResponse.Users.Length > 0);
                        AdobeTrackRegisterStepKO(checkEmailResponse);
                    }
                }
                else
                {
                    AdobeTrackRegisterStepKO(checkEmailResponse);
                    ValidationAndroid.ShowErrorMessage(checkEmailResponse, activity);
                }
            }

            // Runs on every path that does not throw, including offline, so the button is usable
            // again and the loader is closed.
            btnCheckInFinish.Enabled = true;
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Sends DataManager.MigrationAccountBody to the migration service. On success it stores
        /// the returned evvanixId, sets the profile, sets status "M4" and then looks up the user's
        /// accounts. Offline, it shows the no-connection dialog instead.
        /// </summary>
        private async Task MigrationAccountService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                MigrationAccountBody migrationAccount = DataManager.MigrationAccountBody;

                ServiceResponse migrationAccountResponse = await BusinessBase<UserBusinessFacade>.Instance.MigrationAccount(migrationAccount);

                if (migrationAccountResponse.Success)
                {
                    string MigrationAccount = JsonConvert.SerializeObject(migrationAccountResponse.ResponseBody);
                    NewAccountResponseDTT newAccountResponse = JsonConvert.DeserializeObject<NewAccountResponseDTT>(MigrationAccount);

                    // Stored before the next calls because NotifyService reads
                    // DataManager.EvvanixId further down the chain.
                    DataManager.EvvanixId = newAccountResponse.evvanixId;

                    //SetProfile
                    await SetProfile(activity, newAccountResponse.evvanixId, view);

                    // This runs after SetProfile whatever that returned, since SetProfile reports
                    // problems only through its own dialog.
                    ServiceResponse changeStatusResponse = await BusinessBase<UserBusinessFacade>.Instance.ChangeStatus(
                        "M4", /* Migrated Status Code */
                        newAccountResponse.evvanixId);

                    // The country argument is passed, but the lookup inside always asks for "BR".
                    await GetUserAccountsAfterMigration(activity, "BR");
                }
                else
                {
                    AdobeTrackRegisterStepKO(migrationAccountResponse);
                    ValidationAndroid.ShowErrorMessage(migrationAccountResponse, activity);
                }
                
            }
            else
            {
                MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_WITHOUTCONNECTION);
            }
        }

        /// <summary>
        /// Builds the migration profile from the claims of the "BR" attributes in
        /// DataManager.MigrationAccountBody. It works out the document type and number and sends
        /// them with the name, phone and email. Failures show an error dialog here; nothing is
        /// returned to the caller. Offline, it does nothing.
        /// </summary>
        public static async Task SetProfile(Activity activity, string evvanixId, ICheckInView view)
        {
            bool isSuccess = true;
            //Se crea el perfil dle usuario
            if (CrossConnectivity.Current.IsConnected)
            {
                // Stays empty when no "BR" attribute holds a personalId or businessId claim.
                string personalId = "";
                //PROCESO DE MIGRACION para crear el SetProfile
                for (int acc = 0; acc < DataManager.MigrationAccountBody.attributes.Length; acc++)
                {
                    // Both claim names write the same variable, so the last matching claim over
                    // all "BR" attributes wins. A businessId after a personalId replaces it.
                    if (DataManager.MigrationAccountBody.attributes[acc].country == "BR")
                    {
                        foreach (Claim claim in DataManager.MigrationAccountBody.attributes[acc].claims)
                        {
                            if (claim.name == "personalId")
                            {
                                personalId = claim.value;
                            } else if (claim.name == "businessId")
                            {
                                personalId = claim.value;
                            }
                        }
                    }

                }
                string documentType;
                string documentNumber;
                // When isNit accepts the value, its dashes and dots are removed and the type is
                // "NIT". For example, "12.345-6" becomes "123456".
                if (TransverseUtilitiesAndroid.isNit(personalId))
                {
                    documentType = "NIT";
                    documentNumber = personalId.Replace("-","").Replace(".","");
                    personalId = documentNumber;
                }
                else
                {
                    // Otherwise the value is expected as "TYPE-NUMBER"; with no dash, the error
                    // dialog is shown and no profile is sent.
                    if (!personalId.Contains("-"))
                    {
                        isSuccess = false;
                        MessageActionDismissDialog.ViewDialogSalesforceError(activity, "Ocorreu um problema ao criar seu Registro Único Evvanix. Entre em contato com algum de nossos canais de atendimento e fale com um atendente.");
                        return;
                    }
                    // Splits on every dash and keeps only the first two parts. "CPF-123" gives
                    // type "CPF" and number "123", while "A-B-C" gives "A" and "B".
                    documentType = personalId.Split("-")[0];
                    documentNumber = personalId.Split("-")[1];
                }               

                // The document number is passed twice, once in each of two argument positions, and
                // the phone goes through DeletePrefixToPhone first.
                ServiceResponse setProfileResponse = await BusinessBase<UserBusinessFacade>.Instance.SetProfileMigration(evvanixId, documentNumber,
                    DataManager.MigrationAccountBody.firstName, DataManager.MigrationAccountBody.lastName,
                    TransverseUtilitiesAndroid.DeletePrefixToPhone(DataManager.MigrationAccountBody.phoneNumber), DataManager.MigrationAccountBody.email, documentType, documentNumber, "SI"
                    );

                // A failed response with status code 15 does not count as a failure here, so no
                // dialog is shown for it.
                if (!setProfileResponse.Success && setProfileResponse.StatusCode != 15)
                {
                   isSuccess = false;

                   var errorMsg = "Ocorreu um problema ao criar seu Registro Único Evvanix. Entre em contato com algum de nossos canais de atendimento e fale com um atendente.";

                   MessageActionDismissDialog.ViewDialogSalesforceError(activity, errorMsg);
                }
             }
        }

        /// <summary>
        /// Fetches the accounts after migration and picks one of two outcomes. A single migrated
        /// account matching the migration email leads to notify and auto-login. Several accounts
        /// lead to the merge screen. Any other result sets DataManager.UserAccounts and does
        /// nothing more.
        /// </summary>
        private async Task GetUserAccountsAfterMigration(Activity activity, string countryCode)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse checkEmailResponse = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", false, null);
                if (checkEmailResponse.Success)
                {
                    string emailResp = JsonConvert.SerializeObject(checkEmailResponse.ResponseBody);
                    GetUserAccountsResponse GetUserAccountsemailResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(emailResp);
                    DataManager.UserAccounts = GetUserAccountsemailResponse;                  

                    // mergeAccount is created but not read below; the merge list is built from new
                    // Account objects in the later loop.
                    bool hasMultipleAccounts = false;
                    bool hasEvvanixId = false;
                    Account mergeAccount = new Account();
                    // Only the first user whose isEvvanixId is true decides the outcome; the loop
                    // breaks on either flag. With one user whose email differs, neither flag is
                    // set.
                    foreach (User user in GetUserAccountsemailResponse.Users)
                    {
                        if (user.isEvvanixId)
                        {
                            // For example, one user flagged isEvvanixId whose email equals the
                            // migration email sets hasEvvanixId. Three users with any one of them
                            // flagged sets hasMultipleAccounts.
                            if (GetUserAccountsemailResponse.Users.Length == 1 && user.usernames.email == DataManager.MigrationAccountBody.email)
                            {
                                hasEvvanixId = true;
                                break;
                            } else
                            if (GetUserAccountsemailResponse.Users.Length > 1)
                            {
                                hasMultipleAccounts = true;
                                break;
                            }
                        }
                    }

                    if (hasEvvanixId)
                    {
                        await NotifyService(activity);
                    }
                    else if (hasMultipleAccounts)
                    {                        
                        // The migration token and the merge list are reset before the list is
                        // rebuilt, so entries from an earlier attempt never mix in.
                        DataManager.MigrationToken = "";
                        DataManager.MergeAccounts.Clear();
                        foreach (User user in GetUserAccountsemailResponse.Users)
                        {
                            // Only accounts not flagged isEvvanixId are offered for merging.
                            if (!user.isEvvanixId)
                            {
                                Account mergeAccounts = new Account();
                                // The username is chosen in order: email, then phone number, then
                                // alphaNumeric. A user with all three empty is added without a
                                // username.
                                if (!string.IsNullOrEmpty(user.usernames.email))
                                {
                                    mergeAccounts.username = user.usernames.email;
                                }
                                else if (!string.IsNullOrEmpty(user.usernames.phoneNumber))
                                {
                                    mergeAccounts.username = user.usernames.phoneNumber;
                                }
                                else if (!string.IsNullOrEmpty(user.usernames.alphaNumeric))
                                {
                                    mergeAccounts.username = user.usernames.alphaNumeric;
                                }
                                mergeAccounts.legacyChannel = user.legacyChannel;
                                DataManager.MergeAccounts.Add(mergeAccounts);
                            }
                        }
                        view?.NavigateToMerge();
                    }
                }
                else
                {
                    AdobeTrackRegisterStepKO(checkEmailResponse);
                    ValidationAndroid.ShowErrorMessage(checkEmailResponse, activity);
                }
            }
        }

        /// <summary>
        /// Tells the service that the migrated user with DataManager.EvvanixId is ready. When the
        /// response body reports success, it continues to auto-login; a false success flag ends the
        /// chain with no message.
        /// </summary>
        private async Task NotifyService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse notifyResponse = await BusinessBase<UserBusinessFacade>.Instance.NotifyMigrationUser("BR", DataManager.EvvanixId);
                // When RetrieveResponse returns true the method stops here and leaves the response
                // to it. The same guard comes before every success check in the chained calls
                // below.
                if (SSLExceptionManagerCore.RetrieveResponse(notifyResponse, this, null).Result)
                    return;

                if (notifyResponse.Success)
                {
                    string notifyVal = JsonConvert.SerializeObject(notifyResponse.ResponseBody);
                    VerifyOTPResponse verify = JsonConvert.DeserializeObject<VerifyOTPResponse>(notifyVal);
                    if (verify.success)
                    {
                        await MigrationAutologinService(activity);
                    }
                }
                else
                {
                    AdobeTrackRegisterStepKO(notifyResponse);
                    ValidationAndroid.ShowErrorMessage(notifyResponse, activity);
                }
            }
        }

        /// <summary>
        /// Requests an auto-login for "BR" and passes the access token from the response on to the
        /// account search. A failure is tracked and shown.
        /// </summary>
        private async Task MigrationAutologinService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse autoLoginResponse = await BusinessBase<UserBusinessFacade>.Instance.MigrationAutologin("BR");
                if (SSLExceptionManagerCore.RetrieveResponse(autoLoginResponse, this, null).Result)
                    return;

                if (autoLoginResponse.Success)
                {
                    string autologinVal = JsonConvert.SerializeObject(autoLoginResponse.ResponseBody);
                    AutologinResponse loginResp = JsonConvert.DeserializeObject<AutologinResponse>(autologinVal);
                    // FromUserManagement is set before the account search, so it stays set even if
                    // that search fails.
                    DataManager.FromUserManagement = true;

                    // An empty profile body is passed on and ends up stored in the saved session
                    // as its userData.
                    GetProfileBody getProfileBody = new GetProfileBody();
                    await SearchAccountInfoAutologin(loginResp.accessToken, getProfileBody, activity);
                }
                else
                {
                    AdobeTrackRegisterStepKO(autoLoginResponse);
                    ValidationAndroid.ShowErrorMessage(autoLoginResponse, activity);
                }
            }
        }

        /// <summary>
        /// Reads the logged-in account, saves it, builds the user session and opens home. The
        /// accessToken argument is stored in the session's Password field, and getProfileBody
        /// becomes its userData.
        /// </summary>
        private async Task SearchAccountInfoAutologin(string accessToken, GetProfileBody getProfileBody, Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse loginSearchResponse = await BusinessBase<UserBusinessFacade>.Instance.SearchAccountInfoMigrationAutologin("BR");
                if (SSLExceptionManagerCore.RetrieveResponse(loginSearchResponse, this, null).Result)
                    return;

                if (loginSearchResponse.Success)
                {
                    string searchVal = JsonConvert.SerializeObject(loginSearchResponse.ResponseBody);
                    SearchAccountResponse searchResp = JsonConvert.DeserializeObject<SearchAccountResponse>(searchVal);//serializar en objeto
                    // Uses the first account in the response, so a successful response must
                    // contain at least one account.
                    ValidationUtility.SaveAccountInfo(searchResp.accounts[0], "BR");
                    DataManager.AccountInfoResponse = searchResp.accounts[0];
                    DataManager.UserSession = new UserSession { Username = searchResp.accounts[0].email, Password = accessToken, userData = getProfileBody };
                    ValidationUtility.SaveUserSession(DataManager.UserSession.Username, DataManager.UserSession.Password, DataManager.UserSession.userData, "");
                    // The two flags are set after the navigation call, so they are both written
                    // before this method returns.
                    view?.NavigateToVerifyHome();
                    DataManager.AfterResetFlow = false;
                    DataManager.ReloadViewResumen = true;
                }
                else
                {
                    AdobeTrackRegisterStepKO(loginSearchResponse);
                    ValidationAndroid.ShowErrorMessage(loginSearchResponse, activity);
                }
            }
        }

        /// <summary>
        /// Creates the account from DataManager.CreateAccountBody, which ClickToRegisterNext fills
        /// in. On success it sets status "R3" using DataManager.DocumentNumber; on failure it
        /// tracks and shows the error.
        /// </summary>
        private async Task RegisterAccountService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                NewAccountBodyUniqueId requestNewAccount = DataManager.CreateAccountBody;

                ServiceResponse createNewAccount = await BusinessBase<UserBusinessFacade>.Instance.CreateNewAccountUID(requestNewAccount);
                if (SSLExceptionManagerCore.RetrieveResponse(createNewAccount, this, null).Result)
                    return;

                if (createNewAccount.Success)
                {

                    string newaccoutnVal = JsonConvert.SerializeObject(createNewAccount.ResponseBody);
                    NewAccountResponseDTT newAccountResponse = JsonConvert.DeserializeObject<NewAccountResponseDTT>(newaccoutnVal);
                    var documentNumber = DataManager.DocumentNumber;

                    // The status call is keyed by the stored document number and not by anything
                    // in the creation response.
                    ServiceResponse changeStatusResponse = await BusinessBase<UserBusinessFacade>.Instance.ChangeStatus(
                           "R3", /* Created Status Code */
                           documentNumber);
                    if (SSLExceptionManagerCore.RetrieveResponse(changeStatusResponse, this, null).Result)
                        return;
                }
                else
                {
                    AdobeTrackRegisterStepKO(createNewAccount);
                    ValidationAndroid.ShowErrorMessage(createNewAccount, activity);
                }
            }
        }

        /// <summary>
        /// Maps the form values onto a NewAccountBody with fixed defaults. Only the eight
        /// parameters vary. The second name, maternal surname and secondary phone are always empty,
        /// and language and origin are fixed.
        /// </summary>
        public NewAccountBody ObjectNewAccountBody(string username, string txtCheckInFirstName, string txtCheckInFirstSurname, string txtCheckInEmail, string txtCheckInPassword, string txtCheckInPhone, string txtDocumentNumber, string txtDocumentType)
        {
            // Of the consent flags only ConsentimientoPerfil is true, and the notification and
            // invoice flags are false. Any consent the user gave on screen is not carried into
            // this body.
            return new NewAccountBody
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
                Consentimiento = false,//terminos //aceptación de terminos y condiciones //R12 //R13
                ConsentimientoMarketing = false,//comunicaciones
                ConsentimientoTerceros = false,//privacidad
                ConsentimientoPerfil = true,
                FlagNotificacionesEmail = false,
                FlagFacturaElectronica = false,
                FlagEmailOlvidado = false,
                Idioma = "BR", //R18 -> Idioma del país de despligue de la aplicación Ej. R14
                Origen = "ELVITEC"
            };
        }

        /// <summary>
        /// Sends a failed-registration-step screen event with a fixed set of page fields, plus the
        /// response's error code and error message.
        /// </summary>
        private void AdobeTrackRegisterStepKO(ServiceResponse response)
        {
            Dictionary<string, string> trackData = new Dictionary<string, string>
            {
                //1. REGISTRO Y LOGIN HOMEPAGE
                {"digitalProperty","app"},
                {"server","app-prelogin area"},
                {"language","pt"},
                {"level1","prelogin-home"},
                {"level2","registration"},
                {"level3","stepKO"},
                {"copyPageName","app:br:prelogin-home:registration:stepKO"},
                {"userStatus","not logged"},
                {"processType","transactional"},
                {"processName","registration"},
                {"userType",""}, //NO HA INICIADO SESION
                {"processSubType",""},
                {"processVersion",""},
                {"processStepName","stepKO"},
                {"processStepNumber","KO"},
                {"processEngagement",""}
            };

            // Adding Error code and message if no exists.
            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                // errorCode is the status code as text, with 400 as the fallback value.
                trackData.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {
                trackData.Add("errorCode", 400.ToString());
            }

            // The message comes from the first source available: the response Message, then the
            // ResponseBody text, then a fixed fallback string.
            if (!string.IsNullOrEmpty(response.Message))
            {
                trackData.Add("errorMessage", response.Message);
            }
            else if (response.ResponseBody != null && !string.IsNullOrEmpty(response.ResponseBody.ToString()))
            {
                trackData.Add("errorMessage", response.ResponseBody.ToString());
            }
            else
            {
                trackData.Add("errorMessage", "Sin Información");
            }

            // The screen name passed here is the same text as the copyPageName field above.
            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:stepKO", trackData);
        }

        /// <summary>
        /// Override from BasePresenter; it only forwards the alert to the view, and nothing happens
        /// if the view is already gone.
        /// </summary>
        public override void ShowSslExceptionAlert() 
        {
            view?.NavigateToSslAlert();
        }
        /// <summary>
        /// Looks up client data by document number and returns the response Body, or null when the
        /// call fails or throws. A failure is also tracked and shown to the user.
        /// </summary>
        public async Task<Data.models.Response.Client.GetClientBody> GetClientDataSalesForce(string documentNumber, Activity activity)
        {          
            try
            {
                LoadingDialog.ViewDialogoLoading(activity);

                // The second argument is passed as an empty string.
                ServiceResponse responseClient = await BusinessBase<ClienteBusinessFacade>.Instance.GetClientInfo(documentNumber, "");

                if (responseClient.Success)
                {
                    string resp = JsonConvert.SerializeObject(responseClient.ResponseBody);
                    Data.models.Response.Client.ClientInfoResponse ClientInfoResponse = JsonConvert.DeserializeObject<Data.models.Response.Client.ClientInfoResponse>(resp);

                    // The body is read back as ClientInfoResponse through the same JSON round trip
                    // used in the other calls.
                    return ClientInfoResponse.Body;
                }
                else
                {
                    AdobeTrackRegisterStepKO(responseClient);
                    ValidationAndroid.ShowErrorMessage(responseClient, activity);
                    return null;
                }
            }
            catch(Exception ex)
            {
                // Any exception, from the call or from reading the JSON, ends here and becomes a
                // null result after the loader is closed.
                LoadingDialog.CloseDialogoLoading();
                return null;
            }
        }
    }
}
