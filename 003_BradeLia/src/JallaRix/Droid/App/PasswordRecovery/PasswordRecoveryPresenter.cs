/*
 * Runs the password-reset form: it checks the new password and its confirmation against five
 * rules, shows inline errors and rule indicators, enables or greys out the finish button, and
 * submits the code and new password through the user business facade. Submitting is gated by the
 * OTP timer passed in and by the showDialog flag. Once the click handler has shown a timeout
 * dialog, later clicks only reopen that dialog until ReSendOtp resets the flag. A confirmed reset
 * ends the countdown, sets DataManager.AfterResetFlow and opens a non-cancelable dialog whose
 * button leads to login. Failures show the server error and record a KO analytics screen.
 */
using System.Collections.Generic;
using System.Net.Http;
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using Bussines.Base;
using Common.functions;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Common_Android.CrossSectionalComponents.CrossComponents.AdobeConstans;
using Com.Adobe.Marketing.Mobile;
using Data.services.Result;
using Google.Android.Material.TextField;
using Newtonsoft.Json;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.Utils;
using JallaRix.Droid.Modules.Utils.Dialogs;
using JallaRix.Droid.Modules.PublicZone.UserManagement.PasswordRecovery.IView;
using Data.models.Response.User.Create;
using Java.Util;
using AndroidX.Lifecycle;

namespace JallaRix.Droid.App.PasswordRecovery
{
    public class PasswordRecoveryPresenter : BasePresenter
    {
        long mLastClickTime;
        /// <summary>
        /// Set by the constructor and set to null in OnDestroy. The SSL alert and the login button
        /// reach it with null-conditional calls, so they do nothing after the view is gone.
        /// </summary>
        private IPasswordRecoveryView view;
        /// <summary>
        /// Submit gate: while true, ClickBtnRecoverPasswordFinish may call the service. It turns
        /// false once that method shows the timeout dialog, and only ReSendOtp sets it true again.
        /// </summary>
        private bool showDialog = true;
        /// <summary>
        /// Lets TextChangeEditText open the timeout dialog at most once for the life of this
        /// presenter; nothing in this class sets it back to true.
        /// </summary>
        private bool repit = true;

        public PasswordRecoveryPresenter(IPasswordRecoveryView view) {
            this.view = view;
        }
        /// <summary>
        /// Releases the view so the presenter no longer holds it after the screen is destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// Asks the view to open the SSL alert screen; once the view has been cleared it does
        /// nothing.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }

        public void SetTextActivity(TextView lblRecoverPasswordEmail)
        {

            if (DataManager.DataObjetRecoverPasswordResponse != null && DataManager.DataObjetRecoverPasswordResponse.Body != null &&
                DataManager.DataObjetRecoverPasswordResponse.Body.Email != null && !string.IsNullOrEmpty(DataManager.DataObjetRecoverPasswordResponse.Body.Email))
            {
                lblRecoverPasswordEmail.Text = lblRecoverPasswordEmail.Text;
            }

        }

        /// <summary>
        /// Re-opens the submit gate before asking the view to resend the code, so a click after a
        /// new code can reach the service again instead of reopening the timeout dialog.
        /// </summary>
        public void ReSendOtp()
        {
            showDialog = true;
            view.resendOtp();
        }

        /// <summary>
        /// Sends the reset only while the OTP timer is running and the timeout dialog has not yet
        /// been shown from here. Otherwise it shows the timeout dialog and blocks later sends until
        /// the OTP is resent.
        /// </summary>
        public async void ClickBtnRecoverPasswordFinish(Activity activity, Button btnRecoverPasswordFinish, EditText txtRecoverPasswordCode, EditText txtRecoverPasswordNewPassword, EditText txtRecoverPasswordConfirmNewPassword, TextInputLayout tilRecoverCode, TimerOtpUtil tm)
        {

            if (tm.onTime && showDialog)
            {
                // Disabled while the request runs so a second tap cannot send another reset. The
                // success and error branches below both re-enable it and close the loading dialog.
                btnRecoverPasswordFinish.Enabled = false;
                LoadingDialog.ViewDialogoLoading(activity);
                // The new password is passed first and the code second. The confirmation field is
                // only compared in the validation methods and is not sent.
                ServiceResponse response = await BusinessBase<Bussines.Facade.UserBusinessFacade>.Instance.ResetPassword(txtRecoverPasswordNewPassword.Text, txtRecoverPasswordCode.Text);

                // A true result from the SSL exception manager ends the method here, before
                // AfterResetFlow, analytics or any message is touched.
                if (SSLExceptionManagerCore.RetrieveResponse(response, this, null, null).Result)
                {
                    return;
                }

                // Cleared before the outcome is known, so it ends up true only when the response
                // body confirms the reset.
                DataManager.AfterResetFlow = false;

                if (response.Success)
                {
                    // ResponseBody is serialized and read back as a VerifyOTPResponse to get a
                    // typed success flag. A transport-level success can still carry success false
                    // in this body.
                    var responze = JsonConvert.DeserializeObject<Data.models.Response.User.Create.VerifyOTPResponse>(JsonConvert.SerializeObject(response.ResponseBody));

                    // Tracked on every transport success, including ones whose body then reports
                    // failure and so also get a KO screen.
                    AdobeHelper.TrackEvent(eventName: "password_recovery_complete");


                    if (responze.success)
                    {
                        tm.endCountDown();
                        DataManager.AfterResetFlow = true;
                        // The finished dialog also records the OK analytics screen as it is shown.
                        showFinishedDialog(activity);
                    }
                    else
                    {
                        // A refusal in the body is handled exactly like a transport failure below:
                        // the same error display and the same KO tracking with the response.
                        ValidationAndroid.ShowErrorMessage(response, activity);
                        AdobeTrackerResetPasswordStepKO(response);
                    }
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(response, activity);
                    AdobeTrackerResetPasswordStepKO(response);
                }
                // Runs after success and failure alike; on success the finished dialog is already
                // up.
                LoadingDialog.CloseDialogoLoading();
                btnRecoverPasswordFinish.Enabled = true;
            }
            else
            {
                // Reached when the timer is no longer running or the gate was already closed; the
                // dialog receives this presenter.
                DialogTimeOut.ViewDialog(activity, null, this);
                // From here on, every click lands in this branch and reopens the dialog until
                // ReSendOtp sets the flag back.
                showDialog = false;
            }
        }

        /// <summary>
        /// Builds a non-cancelable dialog from custom_dialog_primary, so it can only be left
        /// through its button. The button dismisses the dialog and asks the view to go to login.
        /// The title and button text come from string resources.
        /// </summary>
        public void showFinishedDialog(Activity activity)
        {
            Dialog customDialog = new Dialog(activity, Resource.Style.CustomDialogTheme);
            customDialog.SetCancelable(false);

            customDialog.SetContentView(Resource.Layout.custom_dialog_primary);
            Button btnGoToLogin = customDialog.FindViewById<Button>(Resource.Id.btnEndRecoverPassword);
            TextView txtTitleDialog = customDialog.FindViewById<TextView>(Resource.Id.txtModalTitle);

            txtTitleDialog.Text = activity.Resources.GetString(Resource.String.passwordchanged);
            btnGoToLogin.Text = activity.Resources.GetString(Resource.String.goToLoginDialog);
            btnGoToLogin.SetTextColor(activity.Resources.GetColor(Resource.Color.colorGreen));


            btnGoToLogin.Click += (c, e) => {
                customDialog.Dismiss();
                // Null-conditional because OnDestroy may clear the view while the dialog is still
                // open.
                view?.NavigateToLogin();

            };
            customDialog.Window.SetStatusBarColor(Color.Transparent);
            customDialog.Show();
            // Recorded as soon as the dialog is displayed, not when the user taps the button.
            AdobeTrackerResetPasswordStepOK();
        }
        /// <summary>
        /// Recomputes the form from the current texts on every call. There are five password
        /// checks, confirmation equality and a non-empty code, and all seven must pass to enable
        /// the finish button. For example, a 7-character password keeps the button disabled
        /// whatever the other fields hold, and so does a valid, confirmed password with an empty
        /// code field.
        /// </summary>
        public void TextChangeEditText(Activity activity, EditText txtRecoverPasswordCode, EditText txtRecoverPasswordNewPassword, EditText txtRecoverPasswordConfirmNewPassword, Button btnRecoverPasswordFinish , TextInputLayout tilRecoverConfirmNewPassword, TextView timerOtp)
        {
            bool isUpperCaseValid = TransverseUtilitiesAndroid.ValidUpperCase(txtRecoverPasswordNewPassword.Text);
            bool isLowerCaseValid = TransverseUtilitiesAndroid.ValidLowerCase(txtRecoverPasswordNewPassword.Text);
            bool isNumberPassValid = TransverseUtilitiesAndroid.ValidNumberPass(txtRecoverPasswordNewPassword.Text);
            bool isValidSpecialChar = TransverseUtilitiesAndroid.ValidSpecialChar(txtRecoverPasswordNewPassword.Text);

            // Measured after Trim, so leading and trailing spaces don't count toward the minimum
            // of 8; this check has no upper limit.
            bool isValidPassLength = txtRecoverPasswordNewPassword.Text.Trim().Length >= 8;

            // Exact, case-sensitive comparison of the raw texts, so two empty fields count as
            // equal and a trailing space on only one side makes them differ.
            bool confirmPassEqualsPass = txtRecoverPasswordConfirmNewPassword.Text.Equals(txtRecoverPasswordNewPassword.Text);

            // Reads the timer label's text, so it fires only while the label shows exactly 00:00;
            // repit keeps later calls from reopening the dialog.
            if (timerOtp.Text.Equals("00:00") && repit) {
                DialogTimeOut.ViewDialog(activity, null, this);
                repit = false;
            
            }

            // The mismatch error appears only once the new password has text. With an empty new
            // password, the confirmation error is cleared whatever the confirmation holds.
            if (!confirmPassEqualsPass && txtRecoverPasswordNewPassword.Text.Length != 0)
            {
                tilRecoverConfirmNewPassword.Error = "\n" + "Você deve inserir a mesma senha.";
                tilRecoverConfirmNewPassword.ErrorEnabled = true;
                tilRecoverConfirmNewPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.red_error));
            }
            else
            {
                tilRecoverConfirmNewPassword.Error = "";
                tilRecoverConfirmNewPassword.ErrorEnabled = false;
                tilRecoverConfirmNewPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.white));
            }

            if (isValidPassLength && isUpperCaseValid && isLowerCaseValid && isNumberPassValid && isValidSpecialChar && confirmPassEqualsPass && !string.IsNullOrEmpty(txtRecoverPasswordCode.Text))
            {
                btnRecoverPasswordFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.rounded_button);
                btnRecoverPasswordFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.njinkLightBrown));
                btnRecoverPasswordFinish.Enabled = true;
            }
            else {
                // Any failed condition both disables the button and switches it to the grey
                // background and text colour.
                btnRecoverPasswordFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.rounded_button_grey);
                btnRecoverPasswordFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.nankingGray));
                btnRecoverPasswordFinish.Enabled = false;
            }
            

        }

        /// <summary>
        /// Refreshes the inline errors of both password fields and the five rule indicators for
        /// length, upper case, lower case, digit and special character, working only from the two
        /// password texts.
        /// </summary>
        public void EditTextMessageValidation(Activity activity, EditText txtRecoverPasswordCode, TextInputLayout tilRecoverCode, EditText txtRecoverPasswordNewPassword, TextInputLayout tilRecoverNewPassword, EditText txtRecoverPasswordConfirmNewPassword, TextInputLayout tilRecoverConfirmNewPassword, TextView txtRecoverPasswordCharacters, TextView txtRecoverPasswordCharacters2, TextView txtRecoverPasswordCharacters3, TextView txtRecoverPasswordCharacters4, TextView txtRecoverPasswordCharacters5, ImageView imgRecoverPasswordCharacters, ImageView imgRecoverPasswordCharacters2, ImageView imgRecoverPasswordCharacters3, ImageView imgRecoverPasswordCharacters4, ImageView imgRecoverPasswordCharacters5)
        {

            // Every indicator is first reset to white text with the failed icon. The per-rule
            // blocks at the end then set each one again, green with a check when its rule passes.
            txtRecoverPasswordCharacters.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
            imgRecoverPasswordCharacters.SetImageResource(Resource.Drawable.ic_process_failed_personal_info);

            txtRecoverPasswordCharacters2.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
            imgRecoverPasswordCharacters2.SetImageResource(Resource.Drawable.ic_process_failed_personal_info);

            txtRecoverPasswordCharacters3.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
            imgRecoverPasswordCharacters3.SetImageResource(Resource.Drawable.ic_process_failed_personal_info);

            txtRecoverPasswordCharacters4.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
            imgRecoverPasswordCharacters4.SetImageResource(Resource.Drawable.ic_process_failed_personal_info);

            txtRecoverPasswordCharacters5.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
            imgRecoverPasswordCharacters5.SetImageResource(Resource.Drawable.ic_process_failed_personal_info);


            bool isValidUpperCase = TransverseUtilitiesAndroid.ValidUpperCase(txtRecoverPasswordNewPassword.Text);
            bool isValidLowerCase = TransverseUtilitiesAndroid.ValidLowerCase( txtRecoverPasswordNewPassword.Text);
            bool isValidNumber = TransverseUtilitiesAndroid.ValidNumberPass( txtRecoverPasswordNewPassword.Text);
            bool isValidSpecialChar = TransverseUtilitiesAndroid.ValidSpecialChar( txtRecoverPasswordNewPassword.Text);


            // Trimmed lengths 1 to 7 go straight to the else branch with the rule error. Length 0,
            // or 8 and above, checks the character rules in order and shows the same error for the
            // first rule that fails. For example, 5 characters always show the error, while 10
            // characters show it only when a character rule fails.
            if ( txtRecoverPasswordNewPassword.Text.Trim().Length >= 8 || txtRecoverPasswordNewPassword.Text.Trim().Length == 0)
            {
                tilRecoverNewPassword.Error = "";
                tilRecoverNewPassword.ErrorEnabled = false;
                tilRecoverNewPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.white));
                if (!isValidUpperCase)
                {
                    tilRecoverNewPassword.Error = "A senha não está de acordo com a regra";
                    tilRecoverNewPassword.ErrorEnabled = true;
                    tilRecoverNewPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.red_error));
                }
                else if (!isValidLowerCase)
                {
                    tilRecoverNewPassword.Error = "A senha não está de acordo com a regra";
                    tilRecoverNewPassword.ErrorEnabled = true;
                    tilRecoverNewPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.red_error));
                }
                else if (!isValidNumber)
                {
                    tilRecoverNewPassword.Error = "A senha não está de acordo com a regra";
                    tilRecoverNewPassword.ErrorEnabled = true;
                    tilRecoverNewPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.red_error));
                }
                else if (!isValidSpecialChar)
                {
                    tilRecoverNewPassword.Error = "A senha não está de acordo com a regra";
                    tilRecoverNewPassword.ErrorEnabled = true;
                    tilRecoverNewPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.red_error));
                }
                else
                {
                    tilRecoverNewPassword.Error = "";
                    tilRecoverNewPassword.ErrorEnabled = false;
                    tilRecoverNewPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.white));
                }

                // An empty field ends with no error, whatever the character checks above set.
                if (txtRecoverPasswordNewPassword.Text.Trim().Length == 0) {
                    tilRecoverNewPassword.Error = "";
                    tilRecoverNewPassword.ErrorEnabled = false;
                    tilRecoverNewPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.white));

                }


            }
            else
            {
                tilRecoverNewPassword.Error = "\n" + "A senha não está de acordo com a regra";
                tilRecoverNewPassword.ErrorEnabled = true;
                tilRecoverNewPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.red_error));

            }


            // A blank confirmation is never flagged here; the error shows only for non-blank
            // confirmation text that differs exactly from the new password. TextChangeEditText
            // instead decides by whether the new password is empty.
            if (txtRecoverPasswordConfirmNewPassword.Text.Equals(txtRecoverPasswordNewPassword.Text) || txtRecoverPasswordConfirmNewPassword.Text.Trim().Length == 0)
            {
                tilRecoverConfirmNewPassword.Error = "";
                tilRecoverConfirmNewPassword.ErrorEnabled = false;
                tilRecoverConfirmNewPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.white));
            }
            else
            {
                tilRecoverConfirmNewPassword.Error = "\n" + "Você deve inserir a mesma senha.";
                tilRecoverConfirmNewPassword.ErrorEnabled = true;
                tilRecoverConfirmNewPassword.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.red_error));
            }

            //------------ Validate PassWord Length ----------------
            if (txtRecoverPasswordNewPassword.Text.Trim().Length >= 8 && txtRecoverPasswordNewPassword.Text.Trim().Length <= 30 ) {
                // The indicator turns green only for 8 to 30 trimmed characters inclusive; for
                // example, 31 characters shows the failed look again.
                txtRecoverPasswordCharacters.SetTextColor(activity.Resources.GetColor(Resource.Color.green_text));
                imgRecoverPasswordCharacters.SetImageResource(Resource.Drawable.ic_check2);
            }
            else
            {
                txtRecoverPasswordCharacters.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
                imgRecoverPasswordCharacters.SetImageResource(Resource.Drawable.ic_process_failed_personal_info);
            }


            //------------ Validate UpperCase ----------------
            if (isValidUpperCase) {
                txtRecoverPasswordCharacters2.SetTextColor(activity.Resources.GetColor(Resource.Color.green_text));
                imgRecoverPasswordCharacters2.SetImageResource(Resource.Drawable.ic_check2);
            } else{
                txtRecoverPasswordCharacters2.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
                imgRecoverPasswordCharacters2.SetImageResource(Resource.Drawable.ic_process_failed_personal_info);
            }

            //------------ Validate LowerCase ----------------
            if (isValidLowerCase)
            {
                txtRecoverPasswordCharacters3.SetTextColor(activity.Resources.GetColor(Resource.Color.green_text));
                imgRecoverPasswordCharacters3.SetImageResource(Resource.Drawable.ic_check2);
            }
            else
            {
                txtRecoverPasswordCharacters3.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
                imgRecoverPasswordCharacters3.SetImageResource(Resource.Drawable.ic_process_failed_personal_info);
            }

            //------------ Validate Number ----------------
            if (isValidNumber)
            {
                txtRecoverPasswordCharacters4.SetTextColor(activity.Resources.GetColor(Resource.Color.green_text));
                imgRecoverPasswordCharacters4.SetImageResource(Resource.Drawable.ic_check2);
            }
            else
            {
                txtRecoverPasswordCharacters4.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
                imgRecoverPasswordCharacters4.SetImageResource(Resource.Drawable.ic_process_failed_personal_info);
            }

            //------------ Validate SpecialChar ----------------
            if (isValidSpecialChar)
            {
                txtRecoverPasswordCharacters5.SetTextColor(activity.Resources.GetColor(Resource.Color.green_text));
                imgRecoverPasswordCharacters5.SetImageResource(Resource.Drawable.ic_check2);
            }
            else
            {
                txtRecoverPasswordCharacters5.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
                imgRecoverPasswordCharacters5.SetImageResource(Resource.Drawable.ic_process_failed_personal_info);
            }

        }

        /// <summary>
        /// Records the success screen through AdobeHelper.TrackScreen with a fixed context
        /// dictionary whose copyPageName equals the screen name passed. Dictionary.Add throws on a
        /// repeated key, so each key may be added only once.
        /// </summary>
        private void AdobeTrackerResetPasswordStepOK() {

            Dictionary<string, string> dataProcess = new Dictionary<string, string>();
            dataProcess.Add("digitalProperty", "app");
            dataProcess.Add("server", "app pre-login");
            dataProcess.Add("language", "pt");
            dataProcess.Add("level1", "password recovery section");
            dataProcess.Add("level2", "");
            dataProcess.Add("level3", "");
            dataProcess.Add("copyPageName", "app:tornero:password recovery section:stepOK");
            dataProcess.Add("userStatus", "not logged");
            dataProcess.Add("processType", "transactional");
            dataProcess.Add("processName", "password recovery");
            dataProcess.Add("userType", "");
            dataProcess.Add("processSubType", "");
            dataProcess.Add("processVersion", "");
            dataProcess.Add("processStepName", "stepOK");
            dataProcess.Add("processStepNumber", "OK");
            dataProcess.Add("processEngagement", "");
            dataProcess.Add("registrationType", "");

            AdobeHelper.TrackScreen("app:tornero:password recovery section:stepOK", dataProcess);
        }

        /// <summary>
        /// Records the failure screen with the same context keys as the OK screen but with step KO,
        /// plus errorCode and errorMessage taken from the failed response.
        /// </summary>
        private void AdobeTrackerResetPasswordStepKO(ServiceResponse response)
        {
            Dictionary<string, string> dataProcess = new Dictionary<string, string>();

            dataProcess.Add("digitalProperty", "app");
            dataProcess.Add("server", "app-prelogin area");
            dataProcess.Add("language", "pt");
            dataProcess.Add("level1", "password recovery section");
            dataProcess.Add("level2", "");
            dataProcess.Add("level3", "");
            dataProcess.Add("copyPageName", "app:tornero:password recovery section:stepKO");
            dataProcess.Add("userStatus", "not logged");
            dataProcess.Add("processType", "transactional");
            dataProcess.Add("processName", "password recovery");
            dataProcess.Add("userType", "");
            dataProcess.Add("processSubType", "");
            dataProcess.Add("processVersion", "");
            dataProcess.Add("processStepName", "stepKO");
            dataProcess.Add("processStepNumber", "KO");
            dataProcess.Add("processEngagement", "");
            dataProcess.Add("registrationType", "");

            // The fallback code 400 is used only when the status code's text is empty.
            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                dataProcess.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {                
                dataProcess.Add("errorCode", ((int)System.Net.HttpStatusCode.BadRequest).ToString());
            }
            // Uses the first non-empty value of the response message and the body's ToString().
            // When both are missing, a fixed placeholder text is sent, so errorMessage is always
            // present.
            if (!string.IsNullOrEmpty(response.Message))
            {
                dataProcess.Add("errorMessage", response.Message);
            }
            else if (response.ResponseBody != null && !string.IsNullOrEmpty(response.ResponseBody.ToString()))
            {
                dataProcess.Add("errorMessage", response.ResponseBody.ToString());
            }
            else
            {
                dataProcess.Add("errorMessage", "Sin Información");
            }

            AdobeHelper.TrackScreen("app:tornero:password recovery section:stepKO", dataProcess);
        }

    }
}
