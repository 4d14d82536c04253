/*
 * Runs the screen where a user recovering a username enters a new e-mail or mobile number and a
 * one-time code. The mode comes from DataManager.resetUsername.Key: null or "EMAIL" means e-mail,
 * and any other value means mobile. Every method here branches on that same test. SetTextActivity
 * sets up labels, hints and input types for the mode, and TextChangeEditText checks the fields on
 * each edit and switches the finish button on or off. ClickEnterUsernameNext builds the final
 * username into DataManager.NewUsername and hands off to navigation while the OTP timer is still
 * running.
 */
using System;
using Android.App;
using Android.Widget;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery;
using Java.Lang;
using Plugin.Connectivity;
using static Android.Views.View;
using static Fr.Ganfra.MaterialSpinner.MaterialSpinner;
using static AndroidX.Core.Content.ContextCompat;
using Google.Android.Material.TextField;
using Android.Text;
using Common.functions;
using Fr.Ganfra.MaterialSpinner;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Android.Views;

namespace BradeLia.Droid.App.UsernameRecovery
{
    public class UsernameRecoveryNewUsernamePresenter : BasePresenter
    {
        IUsernameRecoveryNewUsernameView view;
        private long mLastClickTime = 0;
        /// <summary>
        /// showDialog limits the timeout dialog opened from ClickEnterUsernameNext, and repit
        /// limits the one opened from TextChangeEditText. Each flag is cleared after its first
        /// dialog, and nothing in this class sets it back to true. So each path shows its dialog at
        /// most once per presenter instance.
        /// </summary>
        private bool showDialog = true, repit = true;

        public UsernameRecoveryNewUsernamePresenter(IUsernameRecoveryNewUsernameView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Dropping the view reference turns ShowSslExceptionAlert into a no-op after destruction,
        /// because that method reaches the view through a null-conditional call.
        /// </summary>
        public override void OnDestroy()
        {
            view = null;
        }

        public void SetTextActivity(Activity context, TextView lblModifyUsername, TextView lblNewUsername, TextInputLayout tilModifyNewUsername, TextInputLayout tilModifyConfirmNewUsername, EditText txtNewUsername, EditText txtConfirmNewUsername, MaterialSpinner phoneidentificationspinner, TextInputLayout tilCheckInPhoneDDD, EditText txtCheckInPhoneDDD)
        {
            txtNewUsername.InputType = InputTypes.ClassNumber;
            txtConfirmNewUsername.InputType = InputTypes.ClassNumber;

            // A null Key gets the same e-mail fields, hints and input types as "EMAIL". The only
            // difference is the title, which reads new_username instead of modify_email.
            if (DataManager.resetUsername.Key == null)
            {
                phoneidentificationspinner.Visibility = ViewStates.Gone;
                tilCheckInPhoneDDD.Visibility = ViewStates.Gone;
                txtCheckInPhoneDDD.Visibility = ViewStates.Gone;
                lblModifyUsername.Text = context.Resources.GetString(Resource.String.new_username);
                lblNewUsername.Text = context.Resources.GetString(Resource.String.email_info);
                tilModifyNewUsername.Hint = context.Resources.GetString(Resource.String.label_new_email);
                tilModifyConfirmNewUsername.Hint = context.Resources.GetString(Resource.String.label_confirm_new_email);
                txtNewUsername.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
                txtConfirmNewUsername.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
            }
            else if (DataManager.resetUsername.Key.Equals("EMAIL"))
            {
                phoneidentificationspinner.Visibility = ViewStates.Gone;
                tilCheckInPhoneDDD.Visibility = ViewStates.Gone;
                txtCheckInPhoneDDD.Visibility = ViewStates.Gone;
                lblModifyUsername.Text = context.Resources.GetString(Resource.String.modify_email);
                lblNewUsername.Text = context.Resources.GetString(Resource.String.email_info);
                tilModifyNewUsername.Hint = context.Resources.GetString(Resource.String.label_new_email);
                tilModifyConfirmNewUsername.Hint = context.Resources.GetString(Resource.String.label_confirm_new_email);
                txtNewUsername.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
                txtConfirmNewUsername.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
            }
            else
            {
                // Mobile mode shows the country prefix spinner and the area code field.
                // phonePrefixChanged may hide the area code field again once a non-Brazilian
                // prefix is picked.
                phoneidentificationspinner.Visibility = ViewStates.Visible;
                tilCheckInPhoneDDD.Visibility = ViewStates.Visible;
                txtCheckInPhoneDDD.Visibility = ViewStates.Visible;
                lblModifyUsername.Text = context.Resources.GetString(Resource.String.modify_mobile);
                lblNewUsername.Text = context.Resources.GetString(Resource.String.mobile_info);
                tilModifyNewUsername.Hint = context.Resources.GetString(Resource.String.label_new_phone);
                tilModifyConfirmNewUsername.Hint = context.Resources.GetString(Resource.String.label_confirm_new_mobile_number);
                txtNewUsername.InputType = InputTypes.ClassPhone;
                txtConfirmNewUsername.InputType = InputTypes.ClassNumber;
            }

        }

        /// <summary>
        /// A new Brazilian mobile takes an area code (DDD); for another country's prefix the area
        /// code field is hidden.
        /// </summary>
        public void phonePrefixChanged(Activity activity, MaterialSpinner phoneidentificationspinner, EditText txtNewUsername, EditText txtConfirmNewUsername, EditText txtCheckInPhoneDDD, TextInputLayout tilCheckInPhoneDDD)
        {
            // Brazil is detected by a case-insensitive substring search for "brasil" in the
            // selected spinner entry's text. For example, an entry like "Brasil, (55)" matches
            // whatever its letter case.
            bool brazil = phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString().ToLower().Contains("brasil");
            // The chained assignment gives the layout and the inner text box the same visibility
            // in one statement.
            tilCheckInPhoneDDD.Visibility = txtCheckInPhoneDDD.Visibility = brazil ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Builds the prefix from the second comma-separated part of the selected entry, with
        /// parentheses removed, and puts it in front of the number. For example, the entry "Name,
        /// (55)" with "11987654321" yields " 55" + "11987654321", and the final Trim drops the
        /// leading space to give "5511987654321". An entry with no comma makes temp[1] throw
        /// IndexOutOfRangeException.
        /// </summary>
        private string Composemobileprefix(MaterialSpinner phoneidentificationspinner, string phonenumber)
        {
            string phonecustome = "";
            string selectedEntry = phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString();

            string[] temp = selectedEntry.Split(",");
            string number = temp[1];
            number = number.Replace("(", "");
            number = number.Replace(")", "");
            phonecustome = number + phonenumber;

            return phonecustome.Trim();
        }

        public void ClickEnterUsernameNext(Activity activity, EditText txtModifyUsernameNewUsername, Button btnResetPasswordFinish, string OTPcode, MaterialSpinner phoneidentificationspinner, EditText txtCheckInPhoneDDD, TimerOtpUtil tm)
        {
            // Submission only goes ahead while the OTP timer reports it is still running.
            if (tm.onTime)
            {
                string newUsername = txtModifyUsernameNewUsername.Text;
                // A null Key is treated as e-mail here, matching the e-mail layout that
                // SetTextActivity shows for null.
                if (DataManager.resetUsername.Key != null && DataManager.resetUsername.Key != "EMAIL")
                {
                    // A mobile username is the spinner prefix, then the area code text, then the
                    // number. The area code text is appended even when its field is hidden for a
                    // non-Brazilian prefix.
                    newUsername = Composemobileprefix(phoneidentificationspinner, txtCheckInPhoneDDD.Text + txtModifyUsernameNewUsername.Text);
                }

                // The button is disabled around the navigation call so it cannot be tapped again
                // while that call runs. It is re-enabled once the call returns.
                btnResetPasswordFinish.Enabled = false;
                DataManager.NewUsername = newUsername;
                ValidationAndroid.NavegationRecoverUsernameNewUsername(activity, OTPcode, view);
                btnResetPasswordFinish.Enabled = true;
            }
            else if (showDialog)
            {
                // An expired code shows the timeout dialog once; a resent code can be submitted
                // again.
                DialogTimeOut.ViewDialog(activity, null, null, this, null, null);
                showDialog = false;
            }




        }

        /// <summary>
        /// Passes the resend request straight to the view. This throws if OnDestroy has already
        /// cleared it.
        /// </summary>
        public void ReSendOtp()
        {
            view.resendOtp();
        }

        public void TextChangeEditText(Activity activity, EditText txtModifyUsernameNewUsername, EditText txtModifyUsernameConfirmNewUsername, Button btnResetPasswordFinish, EditText txtModifyUsernameCode, TextInputLayout tilModifyUsernameNewUsername, TextInputLayout tilModifyUsernameConfirmNewUsername, MaterialSpinner phoneidentificationspinner, EditText txtCheckInPhoneDDD, TextView timerOtp)
        {
            // In e-mail mode the new username field is validated as an e-mail address. In mobile
            // mode the area code plus number is validated against the text of the selected spinner
            // entry.
            bool enableButton = DataManager.resetUsername.Key == null || DataManager.resetUsername.Key == "EMAIL" ? TransverseUtilitiesAndroid.ValidateEmail(txtModifyUsernameNewUsername.Text) : CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix(txtCheckInPhoneDDD.Text + txtModifyUsernameNewUsername.Text, phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString(), null);
            // Time-out is detected from the countdown label reading "00:00", not from the timer
            // object.
            if (timerOtp.Text == "00:00" && repit)
            {
                DialogTimeOut.ViewDialog(activity, null, null, this, null, null);
                repit = false;
            }
            // An invalid value only gets an error once something has been typed. An empty field
            // shows no error, yet it still leaves enableButton false, so the button stays
            // disabled.
            if (!enableButton && !string.IsNullOrEmpty(txtModifyUsernameNewUsername.Text))
            {
                string textValidation = DataManager.resetUsername.Key == null || DataManager.resetUsername.Key == "EMAIL" ? "O endereço de e-mail não está correto" : "Digite um celular válido";
                // This override uses a case-sensitive "Brasil" match, unlike the lower-cased check
                // in phonePrefixChanged.
                if (DataManager.resetUsername.Key != null && DataManager.resetUsername.Key != "EMAIL" && phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString().Contains("Brasil"))
                {
                    textValidation = "Verifique o formato do número";
                }

                tilModifyUsernameNewUsername.Error = textValidation;
                tilModifyUsernameNewUsername.ErrorEnabled = true;
                tilModifyUsernameNewUsername.SetErrorTextColor(GetColorStateList(activity.ApplicationContext, Resource.Color.colorError));
            }
            else
            {
                tilModifyUsernameNewUsername.Error = "";
                tilModifyUsernameNewUsername.ErrorEnabled = false;
                tilModifyUsernameNewUsername.SetErrorTextColor(GetColorStateList(activity.ApplicationContext, Resource.Color.colorPrimary));

                enableButton = enableButton && txtModifyUsernameNewUsername.Text.Equals(txtModifyUsernameConfirmNewUsername.Text) ? true : false;
                // An empty confirmation field clears its error but still keeps the button disabled
                // through enableButton.
                if (!enableButton && !string.IsNullOrEmpty(txtModifyUsernameConfirmNewUsername.Text))
                {
                    string textValidation = DataManager.resetUsername.Key == null || DataManager.resetUsername.Key == "EMAIL" ? "E-mails não são iguais" : "Celulares não são iguais";

                    tilModifyUsernameConfirmNewUsername.Error = textValidation;
                    tilModifyUsernameConfirmNewUsername.ErrorEnabled = true;
                    tilModifyUsernameConfirmNewUsername.SetErrorTextColor(GetColorStateList(activity.ApplicationContext, Resource.Color.colorError));
                }
                else
                {
                    tilModifyUsernameConfirmNewUsername.Error = "";
                    tilModifyUsernameConfirmNewUsername.ErrorEnabled = false;
                    tilModifyUsernameConfirmNewUsername.SetErrorTextColor(GetColorStateList(activity.ApplicationContext, Resource.Color.colorPrimary));
                }
            }

            // The button also needs the code field to be non-empty. Its content is not checked
            // here.
            if (enableButton && !string.IsNullOrEmpty(txtModifyUsernameCode.Text))
            {
                btnResetPasswordFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.buttonPrimary);
                btnResetPasswordFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
                btnResetPasswordFinish.Enabled = true;
            }
            else
            {
                // When disabled, the button gets the disabled drawable and text color, so how it
                // looks always matches its Enabled state.
                btnResetPasswordFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.button_disabled);
                btnResetPasswordFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.textDisabledColor));
                btnResetPasswordFinish.Enabled = false;
            }
        }

        /// <summary>
        /// Uses a null-conditional call, so an SSL alert arriving after OnDestroy is ignored.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
