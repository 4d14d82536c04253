/*
 * Presenter for the screen where the user types the code sent to a new phone or e-mail to confirm
 * a username change or reset. It picks the prompt from DataManager.resetUsername.Key and enables
 * the finish button only for a six-character code. On submit it calls VerifyChangeUsername or
 * VerifyResetUsername, depending on the flow parameter, while the shared timer's onTime flag is
 * set. Two separate flags limit the time-out dialog to once on the submit path and once on the
 * text-change path per presenter instance. OnDestroy clears the view reference.
 */
using Android.App;
using Android.Widget;
using BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery.VerifyNewUsername.IView;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using Android.OS;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery
{
    public class VerifyNewUsernamePresenter : BasePresenter
    {
        IVerifyNewUsernameView view;
        private long mLastClickTime = 0;

        /// <summary>
        /// showDialog guards the submit path and repit guards the text-change path; they are
        /// independent, so the time-out dialog can appear once from each.
        /// </summary>
        bool showDialog = true;
        bool repit = true;
        public VerifyNewUsernamePresenter(IVerifyNewUsernameView view) { this.view = view; }
        public override void OnDestroy()
        {
            view = null;
        }
        public void SetTextActivity(TextView lblVerifyUsername)
        {
            if (global::Common.functions.DataManager.resetUsername.Key == "PHONE")
                lblVerifyUsername.Text = "Digite o código de segurança que enviamos para o novo telefone celular cadastrado.";
            else
                lblVerifyUsername.Text = "Digite o código de segurança que enviamos para o novo e-mail cadastrado.\u200B";

        }
        /// <summary>
        /// Only the exact value "CHANGE" takes the change flow; null, empty or any other value
        /// takes the reset flow. The button is disabled during the call and re-enabled as soon as
        /// the validation method returns, because nothing here is awaited.
        /// </summary>
        public void ClickEnterUsernameNext(Activity activity, string OTPcode, Button btnVerifyUsernameFinish, string param, bool isCbill, TimerOtpUtil tm)
        {

            // Submits only while the timer says the code is valid.
            if (tm.onTime)
            {
                btnVerifyUsernameFinish.Enabled = false;
                if (!string.IsNullOrEmpty(param))
                {
                    if (param.Equals("CHANGE"))
                    {
                        ValidationAndroid.VerifyChangeUsername(activity, view, OTPcode, isCbill);
                            // Only the change flow stops the countdown here.
                            view.closeTimer();
                    }
                    else
                        ValidationAndroid.VerifyResetUsername(activity, view, OTPcode);
                }
                else
                {
                    ValidationAndroid.VerifyResetUsername(activity, view, OTPcode);
                }
                btnVerifyUsernameFinish.Enabled = true;
            }
            else if (showDialog)
            {
                DialogTimeOut.ViewDialog(activity, null, null, null, this);
                showDialog = false;
            }
        }
        public void ReSendOtp()
        {
            view.resendOtp();
        }
        public void TextChangeEditText(Activity activity, EditText txtVerifyUsernameCode, Button btnVerifyUsernameFinish, TextView timerOtp)
        {
            // Expiry is found by comparing the displayed timer text, so it depends on the timer
            // writing exactly "00:00".
            if (timerOtp.Text == "00:00" && repit)
            {
                DialogTimeOut.ViewDialog(activity, null, null, null, this);
                repit = false;
            }

            // The length must be exactly six: "12345" or "1234567" disables the button and
            // "123456" enables it. Nothing here checks for digits.
            if (txtVerifyUsernameCode.Text.Length == 6)
            {
                btnVerifyUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.bg_button_void_enabled_yellow);
                btnVerifyUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
                btnVerifyUsernameFinish.Enabled = true;
            }
            else
            {
                btnVerifyUsernameFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.bg_button_void_disabled_yellow);
                btnVerifyUsernameFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.black23));
                btnVerifyUsernameFinish.Enabled = false;
            }
        }
        public override void ShowSslExceptionAlert()
        {
            // The null-conditional call covers an alert arriving after OnDestroy has cleared the
            // view.
            view?.NavigateToSslAlert();
        }
    }
}
