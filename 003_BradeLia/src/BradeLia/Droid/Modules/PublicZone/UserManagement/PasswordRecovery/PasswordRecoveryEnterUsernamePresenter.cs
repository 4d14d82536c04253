/*
 * Validates the identifier typed on the password-recovery screen and starts recovery for it,
 * talking to the screen only through IPasswordRecoveryEnterUsernameView. On each text change, an
 * exact match against a small blocked list shows an error. Otherwise the trimmed text must be a
 * valid email or a Brazilian phone number to enable Next. The Next click stores the raw text in
 * DataManager.DocumentNumber, adds the phone prefix and calls the shared navigation helper.
 * OnDestroy drops the view, so later callbacks become no-ops.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Android.App;
using Android.Widget;
using AndroidX.Core.Content;
using Google.Android.Material.TextField;
using Common.functions;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;


using BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecoveryEnterUsername.IView;
using Log = Android.Util.Log;
using Plugin.Connectivity;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecovery
{
    public class PasswordRecoveryEnterUsernamePresenter : BasePresenter
    {
        private IPasswordRecoveryEnterUsernameView? view;
        readonly Regex EmailRegex = new Regex(@"^([a-zA-Z0-9.\-_!#$%&’*+/=?^`{|}~àèìòùäëïöüáéíóúãõâêîôûç]){2,64}@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
        public PasswordRecoveryEnterUsernamePresenter()
        {

        }
        public PasswordRecoveryEnterUsernamePresenter(IPasswordRecoveryEnterUsernameView view)
        {
            this.view = view;
        }
        public override void OnDestroy()
        {
            // Callbacks below use view?. so they do nothing once this has run.
            this.view = null;
        }

        public void ClickEnterUsernameNext(Activity activity, EditText txtEnterUsernameUser, Button btnEnterUsernameNext)
        {
            // The button is disabled while the text is read, prefixed and handed off, and
            // re-enabled as soon as the call returns.
            btnEnterUsernameNext.Enabled = false;
            // The unprefixed text is stored here, and ClickToRegister reads it back later.
            DataManager.DocumentNumber = txtEnterUsernameUser.Text;

            string userWithPrefix = CrossFunctionsUniqueId.AddPrefixToPhoneBrazil(txtEnterUsernameUser.Text!);

            ValidationAndroid.NavegationRecoverPassword(activity, userWithPrefix, false, this.view);

            btnEnterUsernameNext.Enabled = true;
        }

        public void ClickToRegister(Activity activity)
        {
            // This relies on a prior Next click having stored DocumentNumber. ToString on a null
            // value would throw.
            string userWithPrefix = CrossFunctionsUniqueId.AddPrefixToPhoneBrazil(DataManager.DocumentNumber!.ToString());
            ValidationAndroid.NavegationRecoverPassword(activity, userWithPrefix, false,this.view);
        }
        /// <summary>
        /// Metodo para desactivar,activar la flecha siguiente
        /// </summary>
        /// <param name="activity"></param>
        /// <param name="txtEnterUsername"></param>
        /// <param name="btnEnterUsernameNext"></param>
        /// <param name="tilEnterUsername"></param>
        public void TextChangeEditText(Activity activity, EditText txtEnterUsername, Button btnEnterUsernameNext, TextInputLayout tilEnterUsername)
        {
            // The blocked check comes first and only sets the error; the button keeps whatever
            // enabled state it had.
            if (BlockedAddress(txtEnterUsername.Text!))
            {
                tilEnterUsername.Error = CommonsConstantsBR_RIO.MESSAGE_CHECKIN_INVALIDEMAIL;
                tilEnterUsername.ErrorEnabled = true;
                tilEnterUsername.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.validation_ko_login));
            }
            else if ((IsEmailValid((txtEnterUsername.Text!.Trim())) || IsPhoneValid(txtEnterUsername.Text!.Trim())) && (txtEnterUsername.Text!.Trim()).Length >= 1)
            {
                tilEnterUsername.Error = "";
                tilEnterUsername.ErrorEnabled = false;
                tilEnterUsername.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.validation_ok_login));
                btnEnterUsernameNext.Background = activity.Resources!.GetDrawable(Resource.Drawable.ic_enabled_next_button);
                btnEnterUsernameNext.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
                btnEnterUsernameNext.Enabled = true;
            }
            else
            {
                // Anything neither blocked nor valid shows the wrong-username error and disables
                // Next with the disabled styling.
                tilEnterUsername.Error = CommonsConstantsBR_RIO.MESSAGE_RECOVER_PASS_WRONG_USERNAME;
                tilEnterUsername.ErrorEnabled = true;
                tilEnterUsername.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.validation_ko_login));
                btnEnterUsernameNext.Background = activity.Resources!.GetDrawable(Resource.Drawable.ic_disable_next_button);
                btnEnterUsernameNext.SetTextColor(activity.Resources.GetColor(Resource.Color.DarkBlue));
                btnEnterUsernameNext.Enabled = false;
            }
        }

        public bool IsEmailValid(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return false;
            return EmailRegex.IsMatch(email);
        }

        public bool IsPhoneValid(string phone)
        {
            // The number is accepted if either phone validator accepts it, with or without prefix.
            return CrossFunctionsUniqueId.ValidatePhonesBR(phone) || CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix(phone, "brasil", null);
        }

        public void OnRecoverUsernameButtonClicked()
        {
            view?.NavigateToUserRecovery();
        }

        /// <summary>
        /// The comparison is exact and case-sensitive on the untrimmed text, so a blocked address
        /// with a trailing space or different casing is not caught.
        /// </summary>
        public bool BlockedAddress(string text)
        {
            List<string> listBlockedAddress = new List<string>();

            listBlockedAddress.Add("teste@teste.com");
            listBlockedAddress.Add("123456@teste.com");
            listBlockedAddress.Add("naosei@teste.com");
            listBlockedAddress.Add("naosei@empresa.example");


            bool isBlockedAddress = false;

            foreach (string blockedAddress in listBlockedAddress)
            {
                if (blockedAddress.Equals(text))
                {
                    isBlockedAddress = true;
                    break;
                }
            }
            return isBlockedAddress;
        }

        public override void ShowSslExceptionAlert()
        {
            // Forwards to the fragment, which opens the SSL exception screen.
            view?.NavigateToSslAlert();
        }


    }





}
