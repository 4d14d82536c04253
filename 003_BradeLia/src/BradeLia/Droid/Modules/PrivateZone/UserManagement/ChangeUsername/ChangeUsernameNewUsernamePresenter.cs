/*
 * Validates and submits the new e-mail or phone number typed on the change-username screen.
 * DataManager.resetUsername.Key picks the mode: "EMAIL" means e-mail and any other key means
 * phone. The fragment passes its own widgets into every method, so the presenter keeps no widget
 * state, only the view interface. TextChangeEditText enables or disables the finish button as
 * input changes. ClickEnterUsernameNext builds the final value, rejects a short list of blocked
 * addresses and stores the result in DataManager.NewUsername before navigating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Common.functions;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername.ChangeUsernameNewUsername.IView;
using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;
using Realms;
using BradeLia.Droid.Modules.Utils;
using Data.models.Response.User.Retrieve;

namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername
{
    public partial class ChangeUsernameNewUsernamePresenter : BasePresenter
    {
        /// <summary>
        /// Set by the constructor, cleared in OnDestroy, and passed to ValidationAndroid when the
        /// user submits.
        /// </summary>
        private IChangeUsernameNewUsernameView view;

        public ChangeUsernameNewUsernamePresenter(
            IChangeUsernameNewUsernameView view)
        {
            this.view = view;
        }

        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// Shapes the form for the login being changed: an e-mail takes two e-mail fields, a phone
        /// the country prefix, the area code and two number fields.
        /// </summary>
        public void SetTextActivity(Activity context, TextView lblChangeNewUsername, TextInputLayout tilChangeNewUsername, TextInputLayout tilChangeConfirmNewUsername, EditText txtNewUsername, EditText txtConfirmNewUsername, MaterialSpinner phoneidentificationspinner, TextInputLayout tilCheckInPhoneDDD, EditText txtCheckInPhoneDDD)
        {
            // Any key other than "EMAIL" selects phone mode, so an unexpected key still shows the
            // phone layout.
            bool email = DataManager.resetUsername.Key == "EMAIL";
            phoneidentificationspinner.Visibility = tilCheckInPhoneDDD.Visibility = txtCheckInPhoneDDD.Visibility = email ? ViewStates.Gone : ViewStates.Visible;
            lblChangeNewUsername.Text = context.Resources.GetString(email ? Resource.String.modify_email : Resource.String.modify_mobile);
            tilChangeNewUsername.Hint = context.Resources.GetString(email ? Resource.String.label_new_email : Resource.String.label_new_phone);
            tilChangeConfirmNewUsername.Hint = context.Resources.GetString(email ? Resource.String.label_confirm_new_email : Resource.String.label_confirm_new_mobile_number);
            txtNewUsername.InputType = txtConfirmNewUsername.InputType = email ? Android.Text.InputTypes.TextVariationEmailAddress : Android.Text.InputTypes.ClassPhone;
        }

        /// <summary>
        /// A Brazilian mobile takes an area code (DDD); for another country's prefix the area code
        /// field is hidden.
        /// </summary>
        public void phonePrefixChanged(Activity activity, MaterialSpinner phoneidentificationspinner, EditText txtNewUsername, EditText txtConfirmNewUsername, EditText txtCheckInPhoneDDD, TextInputLayout tilCheckInPhoneDDD)
        {
            // Case-insensitive match on the selected item's text, unlike the case-sensitive
            // "Brasil" check that picks the validation message in TextChangeEditText.
            bool brazil = phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString().ToLower().Contains("brasil");
            tilCheckInPhoneDDD.Visibility = txtCheckInPhoneDDD.Visibility = brazil ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Takes the part of the selected item after the first comma, strips the parentheses and
        /// puts it in front of the number. For the item "Name, (+1)" and the number "2125550100",
        /// the part is " (+1)", which becomes " +1", and " +12125550100" is trimmed to
        /// "+12125550100". Every spinner entry must contain a comma, or prefixparts[1] throws.
        /// </summary>
        private String Composemobileprefix(MaterialSpinner phoneidentificationspinner, string phonenumber)
        {

            string formattedphonenumber = "";
            string prefixwithname = phoneidentificationspinner.GetItemAtPosition(
                                                    phoneidentificationspinner.SelectedItemPosition).ToString();

            string[] prefixparts = prefixwithname.Split(",");

            string prefix = prefixparts[1];

            prefix = prefix.Replace("(", "");
            prefix = prefix.Replace(")", "");

            formattedphonenumber = prefix + phonenumber;


            return formattedphonenumber.Trim();

        }

        public void ClickEnterUsernameNext(Activity activity, EditText txtModifyUsernameNewUsername,
            Button btnChangeUsernameFinish, MaterialSpinner phoneidentificationspinner, EditText txtCheckInPhoneDDD, TextInputLayout tilModifyUsernameNewUsername)
        {
            var newUsername = "";

            // In phone mode the stored number is built from the selected country prefix.
            if (DataManager.resetUsername.Key != "EMAIL")
            {
                // The area code sits between the country prefix and the typed number, and a hidden
                // area-code field still adds whatever text it holds.
                newUsername = Composemobileprefix(phoneidentificationspinner, txtCheckInPhoneDDD.Text+txtModifyUsernameNewUsername.Text);
            }
            // In e-mail mode the address is stored as typed.
            else
            {
                newUsername = txtModifyUsernameNewUsername.Text;
            }


            // The button is disabled during the check; on a blocked address it stays disabled
            // until a later TextChangeEditText call turns it back on.
            btnChangeUsernameFinish.Enabled = false;


            
            // The block list is checked against the raw field text, not the composed newUsername,
            // so in phone mode the prefix and area code play no part.
            if (BlockedAddress(txtModifyUsernameNewUsername.Text))
            {
                var message = CommonsConstantsBR_RIO.MESSAGE_RECOVER_PASS_WRONG_USERNAME;

            
                tilModifyUsernameNewUsername.Error = message;
                tilModifyUsernameNewUsername.ErrorEnabled = true;
                tilModifyUsernameNewUsername.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.errorAppear));
                return;
            }
            else
            {
                // NewUsername already holds the composed value when NavegationConfirmResetUsername
                // runs, and the button is re-enabled only after that call returns.
                DataManager.NewUsername = newUsername;
                ValidationAndroid.NavegationConfirmResetUsername(activity, view);
                btnChangeUsernameFinish.Enabled = true;
            }

         
        }

        /// <summary>
        /// When yes is checked, this unchecks no and styles and enables the button; when neither is
        /// checked, it greys out and disables the button. If yes was unchecked while no is checked,
        /// neither branch runs and the button keeps its state.
        /// </summary>
        public void ClickCbillYes(Activity activity, RadioButton chkYes, RadioButton chkNo, Button btnChangeUsernameFinish)
        {
            if (chkYes.Checked)
            {
                
                chkNo.Checked = false;
                btnChangeUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.bg_rounded_button);
                btnChangeUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.colorPrimary));
                btnChangeUsernameFinish.Enabled = true;
            }

            if(!chkNo.Checked && !chkYes.Checked)
            {
                btnChangeUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.bg_btn_defaut);
                btnChangeUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.lightGray));
                btnChangeUsernameFinish.Enabled = false;
            }
        }

        /// <summary>
        /// Mirror of ClickCbillYes with the roles of the two buttons swapped.
        /// </summary>
        public void ClickCbillNo(Activity activity, RadioButton chkYes, RadioButton chkNo, Button btnChangeUsernameFinish)
        {
            if (chkNo.Checked)
            {
                chkYes.Checked = false;
                btnChangeUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.bg_rounded_button);
                btnChangeUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.colorPrimary));
                btnChangeUsernameFinish.Enabled = true;
            }

            if (!chkNo.Checked && !chkYes.Checked)
            {
                btnChangeUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.bg_btn_defaut);
                btnChangeUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.lightGray));
                btnChangeUsernameFinish.Enabled = false;
            }
        }


        /// <summary>
        /// The button ends enabled only when the first field passes the mode's check and exactly
        /// equals the confirmation. For example, if the first field passes ValidateEmail and the
        /// confirmation holds different non-empty text, the first error is cleared, the
        /// confirmation shows the mismatch message and the button is disabled. An empty first field
        /// fails the check without showing an error.
        /// </summary>
        public void TextChangeEditText(Activity activity, EditText txtModifyUsernameNewUsername, EditText txtModifyUsernameConfirmNewUsername, Button btnChangeUsernameFinish, TextInputLayout tilChangeNewUsername, TextInputLayout tilChangeConfirmNewUsername, MaterialSpinner phoneidentificationspinner, EditText txtCheckInPhoneDDD, RadioButton chkYes, RadioButton chkNo)
        {

            // In phone mode the area code and number are validated together, with the selected
            // spinner text passed alongside.
            bool valid = DataManager.resetUsername.Key == "EMAIL"
                      ? valid = TransverseUtilitiesAndroid.ValidateEmail(txtModifyUsernameNewUsername.Text)
                      : valid = CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix(txtCheckInPhoneDDD.Text + txtModifyUsernameNewUsername.Text, phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString(), null);

            if (!valid && !string.IsNullOrEmpty(txtModifyUsernameNewUsername.Text))
            {

                string message = DataManager.resetUsername.Key == "EMAIL"
                              ? "O endereço de e-mail não está correto"
                              : "Digite um celular válido";

                // This case-sensitive match means only an entry containing "Brasil" gets the
                // number-format message.
                if(DataManager.resetUsername.Key != "EMAIL" && phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString().Contains("Brasil"))
                {
                    message = "Verifique o formato do número";
                }
                
                tilChangeNewUsername.Error = message;
                tilChangeNewUsername.ErrorEnabled = true;
                tilChangeNewUsername.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.errorAppear));

            }
            else
            {
                tilChangeNewUsername.Error = "";
                tilChangeNewUsername.ErrorEnabled = false;
                tilChangeNewUsername.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.messageApear));

                // valid now means "valid and equal to the confirmation"; the comparison is exact
                // and case-sensitive, so a difference in letter case counts as a mismatch.
                if (valid && txtModifyUsernameNewUsername.Text.Equals(txtModifyUsernameConfirmNewUsername.Text))
                {
                    valid = true;
                }
                else
                {
                    valid = false;
                }

                // The mismatch message waits until the confirmation has text, so an empty
                // confirmation shows no error while still failing.
                if (!valid && !string.IsNullOrEmpty(txtModifyUsernameConfirmNewUsername.Text))
                {
                    string message = DataManager.resetUsername.Key == "EMAIL"
                             ? "E-mails não são iguais"
                             : "Celulares não são iguais";

                    tilChangeConfirmNewUsername.Error = message;
                    tilChangeConfirmNewUsername.ErrorEnabled = true;
                    tilChangeConfirmNewUsername.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.errorAppear));

                }
                else
                {
                    tilChangeConfirmNewUsername.Error = "";
                    tilChangeConfirmNewUsername.ErrorEnabled = false;
                    tilChangeNewUsername.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.messageApear));

                }
            }

            // In the error branch above, valid stays false, so an invalid non-empty first field
            // always disables the button.
            if (valid)
            {
                btnChangeUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.bg_rounded_button);
                btnChangeUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.colorPrimary));
                btnChangeUsernameFinish.Enabled = true;
            }
            else
            {
                btnChangeUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.bg_btn_defaut);
                btnChangeUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.lightGray));
                btnChangeUsernameFinish.Enabled = false;
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison against a fixed list of four addresses; any other text,
        /// null included, returns false.
        /// </summary>
        public bool BlockedAddress(String text)
        {
            List<String> wrongAddress = new List<string>();

            wrongAddress.Add("teste@teste.com");
            wrongAddress.Add("123456@teste.com");
            wrongAddress.Add("naosei@teste.com");
            wrongAddress.Add("naosei@evvanix.com");

            bool result = false;

            foreach(var item in wrongAddress)
            {
                if (item.Equals(text))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        public override void ShowSslExceptionAlert()
        {
            // After OnDestroy clears the view, this call does nothing.
            view?.NavigateToSslAlert();
        }
    }
}
