/*
 * Holds the validation and click logic for the username step of password recovery, working on
 * widgets the fragment passes in rather than on fields of its own. Each edit is checked as either
 * an email, using the regex, or a Brazilian phone number, using two shared validators. The result
 * drives the input's error text and the Next button's colours and enabled state. The Next tap
 * stores the raw text in DataManager, prefixes it as a phone and hands it, with the view, to
 * ValidationAndroid. OnDestroy clears the view reference.
 */
using System;
using System.Text.RegularExpressions;
using Android.App;
using Android.Widget;
using Common.functions;
using Data.services.Result;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.Utils;
using Google.Android.Material.TextField;
using AndroidX.Core.Content;
using JallaRix.Droid.Modules.PublicZone.UserManagement.PasswordRecoveryEnterUsername.IView;
using Xamarin.Essentials;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.PasswordRecovery
{
    public class PasswordRecoveryEnterUsernamePresenter : BasePresenter
    {
        /// <summary>
        /// Set to null in OnDestroy; OnRecoverUsernameButtonClicked is the only method here that
        /// checks it for null.
        /// </summary>
        IPasswordRecoveryEnterUsernameView view;

        Regex EmailRegex = new Regex(@"^([a-zA-Z0-9.\-_!#$%&’*+/=?^`{|}~àèìòùäëïöüáéíóúãõâêîôûç]){2,64}@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
        public PasswordRecoveryEnterUsernamePresenter(IPasswordRecoveryEnterUsernameView view)
        {
            this.view = view;
        }
        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
        }

        public void ClickEnterUsernameNext(Activity activity, EditText txtEnterUsernameUser, Button btnEnterUsernameNext)
        {
            // The button is disabled while the call runs to block repeated taps, and enabled again
            // as soon as the call returns.
            btnEnterUsernameNext.Enabled = false;
            // The untrimmed text is stored, while the prefixed value passed on below is trimmed.
            DataManager.DocumentNumber = txtEnterUsernameUser.Text;
            var phone = CrossFunctionsUniqueId.AddPrefixToPhoneBrazil(txtEnterUsernameUser.Text);
            ValidationAndroid.NavegationRecoverPassword(activity, phone.Trim(), false, view);
            btnEnterUsernameNext.Enabled = true;

        }

        public void ClickToRegister(Activity activity)
        {
            // Reuses the number saved by the last Next tap; unlike ClickEnterUsernameNext, it does
            // not trim the prefixed value.
            var phone = CrossFunctionsUniqueId.AddPrefixToPhoneBrazil(DataManager.DocumentNumber.ToString());
            ValidationAndroid.NavegationRecoverPassword(activity, phone, false, view);
        }

        public void TextChangeEditText(Activity activity, EditText txtEnterUsername, Button btnEnterUsernameNext, TextInputLayout tilEnterUsername)
        {
            if (IsEmailValid(txtEnterUsername.Text.Trim()) || IsPhoneValid(txtEnterUsername.Text.Trim()))
            {
                if (txtEnterUsername.Text.Trim().Length >= 1)
                {
                    tilEnterUsername.Error = "";
                    tilEnterUsername.ErrorEnabled = false;
                    tilEnterUsername.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.color_pumpkin));

                    btnEnterUsernameNext.Background = activity.Resources.GetDrawable(Resource.Drawable.rounded_button_blue);
                    btnEnterUsernameNext.SetTextColor(activity.Resources.GetColor(Resource.Color.color_white));

                    btnEnterUsernameNext.Enabled = true;
                    return;
                }
            }

            // Every failing input ends here: the wrong-username message is shown in the error
            // colour, and the button turns grey and is disabled.
            tilEnterUsername.Error = CommonsConstantsBR_TORNERO.MESSAGE_RECOVER_PASS_WRONG_USERNAME;
            tilEnterUsername.ErrorEnabled = true;
            tilEnterUsername.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.color_bittersweet));

            btnEnterUsernameNext.Background = activity.Resources.GetDrawable(Resource.Drawable.bg_button_gray);
            btnEnterUsernameNext.SetTextColor(activity.Resources.GetColor(Resource.Color.color_dark_grey_two));

            btnEnterUsernameNext.Enabled = false;
        }

        public bool IsEmailValid(string email)
        {
            // Null, empty and whitespace-only input is rejected before the regex runs.
            if (String.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            return EmailRegex.IsMatch(email);
        }

        public bool IsPhoneValid(string phone)
        {
            // A number is accepted if either the prefixed or the unprefixed Brazilian phone
            // validator passes.
            return CrossFunctionsUniqueId.ValidatePhonesBR(phone) || CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix(phone, "brasil", null);
        }

        public void OnRecoverUsernameButtonClicked()
        {
            view?.NavigateToUserRecovery();
        }
    }
}
