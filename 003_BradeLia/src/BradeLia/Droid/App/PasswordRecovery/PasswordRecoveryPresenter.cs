/*
 * Drives the password-reset screen that follows an OTP code. Two text-watch methods recolor the
 * rule checklist, set field errors and enable the submit button. The submit method sends the code
 * and new password to the user business facade. The result goes through the SSL check, then to
 * either the success dialog, which tracks the OK step and lets the view navigate to login, or an
 * error message plus a KO tracking event. Two flags gate the time-out dialog: showDialog for the
 * submit path, which ReSendOtp resets, and repit for the typing path, which nothing here resets.
 * DataManager.AfterResetFlow is shared state that ends true only after a successful reset.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using CrossComponents = Common_Android.CrossSectionalComponents.CrossComponents;
using Data.models;
using Data.models.Response.User.Create;
using Data.services.Result;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecovery.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using Google.Android.Material.TextField;
using Newtonsoft.Json;

namespace BradeLia.Droid.App.PasswordRecovery
{
    public class PasswordRecoveryPresenter : BasePresenter
    {
        private long mLastClickTime = 0L;

        // main view reference
        private IPasswordRecoveryView view;
        /// <summary>
        /// Turns false once the time-out dialog has been shown from the submit path. From then on
        /// every later submit shows that dialog again and doesn't call the service until the code
        /// is resent.
        /// </summary>
        private bool showDialog = true;

        /// <summary>
        /// Makes the typing path show the time-out dialog at most once per presenter instance. It
        /// is set false the first time the timer label reads 00:00, and ReSendOtp does not restore
        /// it, so a second expiry after a resend shows no dialog from TextChangeEditText.
        /// </summary>
        private bool repit = true;

        public PasswordRecoveryPresenter(IPasswordRecoveryView view)
        {
            this.view = view;
        }

        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// The chained checks short-circuit, so a null stored response, null body or null or empty
        /// email leaves the label untouched and never throws.
        /// </summary>
        public void SetTextActivity(TextView lblRecoverPasswordEmail)
        {
            if (DataManager.DataObjetRecoverPasswordResponse != null &&
                DataManager.DataObjetRecoverPasswordResponse.Body != null &&
                DataManager.DataObjetRecoverPasswordResponse.Body.Email != null &&
                !string.IsNullOrEmpty(DataManager.DataObjetRecoverPasswordResponse.Body.Email))
            {
                lblRecoverPasswordEmail.Text = lblRecoverPasswordEmail.Text;
            }
        }

        /// <summary>
        /// Restoring showDialog before the view resends lets the next submit reach the service
        /// again, provided the timer reports it is on time.
        /// </summary>
        public void ReSendOtp()
        {
            showDialog = true;
            view.resendOtp();
        }

        /// <summary>
        /// Only txtRecoverPasswordCode and txtRecoverPasswordNewPassword are sent; the confirm
        /// field is expected to have been matched already by TextChangeEditText, which keeps the
        /// button disabled until both fields are equal. The service is called only while the OTP
        /// timer is running and the time-out dialog has not been shown since the last resend.
        /// </summary>
        public async void ClickBtnRecoverPasswordFinish(Activity activity, Button btnRecoverPasswordFinish,
            EditText txtRecoverPasswordCode,
            EditText txtRecoverPasswordNewPassword, EditText txtRecoverPasswordConfirmNewPassword,
            TextInputLayout tilRecoverCode, TimerOtpUtil tm)
        {
            if (tm.onTime && showDialog)
            {
                // Disabling the button and showing the loading dialog before the await stops a
                // second tap from sending a second reset request while the first is pending.
                btnRecoverPasswordFinish.Enabled = false;
                LoadingDialog.ViewDialogoLoading(activity);

                var response =
                    await BusinessBase<UserBusinessFacade>.Instance.ResetPassword(txtRecoverPasswordNewPassword.Text,
                        txtRecoverPasswordCode.Text);

                // The presenter itself is passed so that an SSL failure can be routed back through
                // ShowSslExceptionAlert.
                var evaluatedException = SSLExceptionManagerCore.RetrieveResponse(response, this);

                // An SSL exception ends the method here, before the loading dialog is closed and
                // the button is re-enabled at the bottom.
                if (evaluatedException.Result) return;

                // Cleared before the outcome is known, so any path except a confirmed success
                // leaves the shared flag false.
                DataManager.AfterResetFlow = false;

                if (response.Success)
                {
                    // Round-trips the untyped ResponseBody through JSON to read it as
                    // VerifyOTPResponse. A body with no success field deserializes to false and
                    // takes the error branch.
                    var serializedObject = JsonConvert.SerializeObject(response.ResponseBody);
                    var data = JsonConvert.DeserializeObject<VerifyOTPResponse>(serializedObject);

                    // This event fires whenever the transport call succeeded, even if the body
                    // then reports success as false.
                    AdobeHelper.TrackEvent(true, "password_recovery_complete");

                    if (data.success)
                    {
                        // Stopping the countdown first keeps the timer from expiring and raising
                        // the time-out dialog while the success dialog is on screen.
                        tm.endCountDown();
                        DataManager.AfterResetFlow = true;
                        showFinishedDialog(activity);
                    }
                    else
                    {
                        ValidationAndroid.ShowErrorMessage(response, activity);
                        AdobeTrackerResetPasswordStepKO(response);
                    }
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(response, activity);
                    AdobeTrackerResetPasswordStepKO(response);
                }

                // Reached on both the success and the error outcomes, so the button comes back
                // enabled even after a successful reset, behind the non-cancelable success dialog.
                LoadingDialog.CloseDialogoLoading();
                btnRecoverPasswordFinish.Enabled = true;
            }
            else
            {
                // Reached when the code has expired or the time-out dialog has already been shown
                // since the last resend.
                DialogTimeOut.ViewDialog(activity, null, this);
                // Cleared after the dialog is shown, so from then on every submit goes straight to
                // this branch until ReSendOtp sets it back.
                showDialog = false;
            }
        }

        /// <summary>
        /// Builds a non-cancelable dialog, so the only way out is the accept button, which
        /// dismisses it and asks the view to go to login. If OnDestroy has already cleared the
        /// view, the tap only dismisses. The OK step is tracked as soon as the dialog is shown, not
        /// when it is accepted.
        /// </summary>
        public void showFinishedDialog(Activity activity)
        {
            var customDialog = new Dialog(activity, Resource.Style.MaterialDialogSheet);
            customDialog.SetCancelable(false); //<-- bothers about back-button click
            customDialog.SetContentView(Resource.Layout.alert_button);
            var acceptButton = customDialog.FindViewById<Button>(Resource.Id.btnAcceptAlert);
            var title = customDialog.FindViewById<TextView>(Resource.Id.lblBodyAlert);

            title.Text = activity.Resources.GetString(Resource.String.password_changed_successfully);
            acceptButton.Text = (activity.Resources.GetString(Resource.String.accept));
            acceptButton.SetTextColor(activity.Resources.GetColor(Resource.Color.sparklingBlueThree));
            acceptButton.Click += (object c, System.EventArgs e) =>
            {
                customDialog.Dismiss();
                view?.NavigateToLogin();
            };


            customDialog.Window.SetStatusBarColor(Color.Transparent);

            customDialog.Show();

            AdobeTrackerResetPasswordStepOK();
        }

        /// <summary>
        /// Runs on each edit and decides whether the submit button is usable. The length rule trims
        /// spaces, but the match test compares the raw texts exactly. For example, "Abcdef1!" in
        /// both fields with a code entered passes all seven conditions and enables the button,
        /// while "Abc1!   " trims to 5 characters and keeps it gray. The 30-character ceiling used
        /// by the checklist in EditTextMessageValidation is not part of this test.
        /// </summary>
        public void TextChangeEditText(Activity activity, EditText txtRecoverPasswordCode,
            EditText txtRecoverPasswordNewPassword, EditText txtRecoverPasswordConfirmNewPassword,
            Button btnRecoverPasswordFinish,
            TextInputLayout tilRecoverConfirmNewPassword, TextView timerOtp)
        {
            var passwordContainsUpperCaseLetter =
                CrossComponents.TransverseUtilitiesAndroid.ValidUpperCase(txtRecoverPasswordNewPassword.Text);
            var passwordContainsLowerCaseLetter =
                CrossComponents.TransverseUtilitiesAndroid.ValidLowerCase(txtRecoverPasswordNewPassword.Text);
            var passwordContainsNumber =
                CrossComponents.TransverseUtilitiesAndroid.ValidNumberPass(txtRecoverPasswordNewPassword.Text);
            var passwordContainsSpecialChar =
                CrossComponents.TransverseUtilitiesAndroid.ValidSpecialChar(txtRecoverPasswordNewPassword.Text);
            var passwordContainMoreThanEightChars = txtRecoverPasswordNewPassword.Text.Trim().Length >= 8;
            var itEquals = txtRecoverPasswordConfirmNewPassword.Text.Equals(txtRecoverPasswordNewPassword.Text);


            // Compares the timer label's text rather than the timer object, so the dialog appears
            // only when the label has been rendered as exactly 00:00.
            if (timerOtp.Text == "00:00" && repit)
            {
                DialogTimeOut.ViewDialog(activity, null, this);
                repit = false;
            }

            // A mismatch is flagged only once the new password has text. With an empty new
            // password, any confirm text clears the error, yet the button stays disabled because
            // the rules fail.
            if (!itEquals && txtRecoverPasswordNewPassword.Text.Length != 0)
            {
                tilRecoverConfirmNewPassword.Error = "\nVocê deve inserir a mesma senha.";
                tilRecoverConfirmNewPassword.ErrorEnabled = true;
                tilRecoverConfirmNewPassword.SetErrorTextColor(
                    ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.cherryRed));
            }
            else
            {
                tilRecoverConfirmNewPassword.Error = "";
                tilRecoverConfirmNewPassword.ErrorEnabled = false;
                tilRecoverConfirmNewPassword.SetErrorTextColor(
                    ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.texVeryLightBlue));
            }

            // All five password rules, an exact match and a non-empty code are required. Any
            // single failure grays out and disables the button.
            if (passwordContainMoreThanEightChars && passwordContainsUpperCaseLetter &&
                passwordContainsLowerCaseLetter && passwordContainsNumber && passwordContainsSpecialChar
                && itEquals && !string.IsNullOrEmpty(txtRecoverPasswordCode.Text))
            {
                btnRecoverPasswordFinish.Background =
                    activity.Resources.GetDrawable(Resource.Drawable.bg_action_button);
                btnRecoverPasswordFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
                btnRecoverPasswordFinish.Enabled = true;
            }
            else
            {
                btnRecoverPasswordFinish.Background =
                    activity.Resources.GetDrawable(Resource.Drawable.bg_button_gray);
                btnRecoverPasswordFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.colorButtonText));
                btnRecoverPasswordFinish.Enabled = false;
            }
        }

        /// <summary>
        /// Refreshes the field errors and the five-row rule checklist. The new-password error
        /// covers three cases. An empty trimmed field shows no error. A field of 1 to 7 trimmed
        /// characters shows the error text with a leading newline. A field of 8 or more trimmed
        /// characters shows the error when the first failing rule, checked as upper case, then
        /// lower case, then number, then special character, is found. Each checklist row turns
        /// green independently, so the rows can show partial progress while the error is still
        /// shown.
        /// </summary>
        public void EditTextMessageValidation(Activity activity, EditText txtRecoverPasswordCode,
            TextInputLayout tilRecoverCode,
            EditText txtRecoverPasswordNewPassword, TextInputLayout tilRecoverNewPassword,
            EditText txtRecoverPasswordConfirmNewPassword,
            TextInputLayout tilRecoverConfirmNewPassword,
            TextView txtRecoverPasswordCharacters, TextView txtRecoverPasswordCharacters2,
            TextView txtRecoverPasswordCharacters3, TextView txtRecoverPasswordCharacters4,
            TextView txtRecoverPasswordCharacters5,
            ImageView imgRecoverPasswordCharacters, ImageView imgRecoverPasswordCharacters2,
            ImageView imgRecoverPasswordCharacters3, ImageView imgRecoverPasswordCharacters4,
            ImageView imgRecoverPasswordCharacters5)
        {
            txtRecoverPasswordCharacters.SetTextColor(
                activity.Resources.GetColor(Resource.Color.texVeryLightBlue));
            imgRecoverPasswordCharacters.SetImageResource(Resource.Drawable.icon_gray_close);
            txtRecoverPasswordCharacters2.SetTextColor(
                activity.Resources.GetColor(Resource.Color.texVeryLightBlue));
            imgRecoverPasswordCharacters2.SetImageResource(Resource.Drawable.icon_gray_close);
            txtRecoverPasswordCharacters3.SetTextColor(
                activity.Resources.GetColor(Resource.Color.texVeryLightBlue));
            imgRecoverPasswordCharacters3.SetImageResource(Resource.Drawable.icon_gray_close);
            txtRecoverPasswordCharacters4.SetTextColor(
                activity.Resources.GetColor(Resource.Color.texVeryLightBlue));
            imgRecoverPasswordCharacters4.SetImageResource(Resource.Drawable.icon_gray_close);
            txtRecoverPasswordCharacters5.SetTextColor(
                activity.Resources.GetColor(Resource.Color.texVeryLightBlue));
            imgRecoverPasswordCharacters5.SetImageResource(Resource.Drawable.icon_gray_close);

            var passwordContainsUpperCaseLetter =
                CrossComponents.TransverseUtilitiesAndroid.ValidUpperCase(txtRecoverPasswordNewPassword.Text);
            var passwordContainsLowerCaseLetter =
                CrossComponents.TransverseUtilitiesAndroid.ValidLowerCase(txtRecoverPasswordNewPassword.Text);
            var passwordContainsNumber =
                CrossComponents.TransverseUtilitiesAndroid.ValidNumberPass(txtRecoverPasswordNewPassword.Text);
            var passwordContainsSpecialChar =
                CrossComponents.TransverseUtilitiesAndroid.ValidSpecialChar(txtRecoverPasswordNewPassword.Text);

            // The zero-length case is let in here so that it lands in the clearing step below
            // rather than in the too-short error branch.
            if (txtRecoverPasswordNewPassword.Text.Trim().Length >= 8 ||
                txtRecoverPasswordNewPassword.Text.Trim().Length == 0)
            {
                tilRecoverNewPassword.Error = "";
                tilRecoverNewPassword.ErrorEnabled = false;
                tilRecoverNewPassword.SetErrorTextColor(
                    ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.texVeryLightBlue));


                if (!passwordContainsUpperCaseLetter)
                {
                    tilRecoverNewPassword.Error = "A senha não está de acordo com a regra";
                    tilRecoverNewPassword.ErrorEnabled = true;
                    tilRecoverNewPassword.SetErrorTextColor(
                        ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.cherryRed));
                }
                else if (!passwordContainsLowerCaseLetter)
                {
                    tilRecoverNewPassword.Error = "A senha não está de acordo com a regra";
                    tilRecoverNewPassword.ErrorEnabled = true;
                    tilRecoverNewPassword.SetErrorTextColor(
                        ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.cherryRed));
                }
                else if (!passwordContainsNumber)
                {
                    tilRecoverNewPassword.Error = "A senha não está de acordo com a regra";
                    tilRecoverNewPassword.ErrorEnabled = true;
                    tilRecoverNewPassword.SetErrorTextColor(
                        ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.cherryRed));
                }
                else if (!passwordContainsSpecialChar)
                {
                    tilRecoverNewPassword.Error = "A senha não está de acordo com a regra";
                    tilRecoverNewPassword.ErrorEnabled = true;
                    tilRecoverNewPassword.SetErrorTextColor(
                        ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.cherryRed));
                }
                else
                {
                    tilRecoverNewPassword.Error = "";
                    tilRecoverNewPassword.ErrorEnabled = false;
                    tilRecoverNewPassword.SetErrorTextColor(
                        ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.texVeryLightBlue));
                }

                // An empty field may fail the rule checks just above. This undoes whatever they
                // set, so a blank field never shows an error.
                if (txtRecoverPasswordNewPassword.Text.Trim().Length == 0)
                {
                    tilRecoverNewPassword.Error = "";
                    tilRecoverNewPassword.ErrorEnabled = false;
                    tilRecoverNewPassword.SetErrorTextColor(
                        ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.texVeryLightBlue));
                }
            }
            else
            {
                tilRecoverNewPassword.Error = "\nA senha não está de acordo com a regra";
                tilRecoverNewPassword.ErrorEnabled = true;
                tilRecoverNewPassword.SetErrorTextColor(
                    ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.cherryRed));
            }

            // A blank confirm field (after trimming) counts as no error, so the message appears
            // only once the user has typed something that differs.
            if (txtRecoverPasswordConfirmNewPassword.Text.Equals(txtRecoverPasswordNewPassword.Text) ||
                txtRecoverPasswordConfirmNewPassword.Text.Trim().Length == 0)
            {
                tilRecoverConfirmNewPassword.Error = "";
                tilRecoverConfirmNewPassword.ErrorEnabled = false;
                tilRecoverConfirmNewPassword.SetErrorTextColor(
                    ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.texVeryLightBlue));
            }
            else
            {
                tilRecoverConfirmNewPassword.Error = "\nVocê deve inserir a mesma senha.";
                tilRecoverConfirmNewPassword.ErrorEnabled = true;
                tilRecoverConfirmNewPassword.SetErrorTextColor(
                    ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.cherryRed));
            }

            // The length row is green only for 8 to 30 trimmed characters, so a 31-character
            // password grays it out even though TextChangeEditText can still enable the button.
            if (txtRecoverPasswordNewPassword.Text.Trim().Length >= 8 &&
                txtRecoverPasswordNewPassword.Text.Trim().Length <= 30)
            {
                txtRecoverPasswordCharacters.SetTextColor(
                    activity.Resources.GetColor(Resource.Color.greenForestTwo));
                imgRecoverPasswordCharacters.SetImageResource(Resource.Drawable.icon_check_green);
            }
            else
            {
                txtRecoverPasswordCharacters.SetTextColor(
                    activity.Resources.GetColor(Resource.Color.texVeryLightBlue));
                imgRecoverPasswordCharacters.SetImageResource(Resource.Drawable.icon_gray_close);
            }

            if (passwordContainsUpperCaseLetter)
            {
                txtRecoverPasswordCharacters2.SetTextColor(
                    activity.Resources.GetColor(Resource.Color.greenForestTwo));
                imgRecoverPasswordCharacters2.SetImageResource(Resource.Drawable.icon_check_green);
            }
            else
            {
                txtRecoverPasswordCharacters2.SetTextColor(
                    activity.Resources.GetColor(Resource.Color.texVeryLightBlue));
                imgRecoverPasswordCharacters2.SetImageResource(Resource.Drawable.icon_gray_close);
            }

            if (passwordContainsLowerCaseLetter)
            {
                txtRecoverPasswordCharacters3.SetTextColor(
                    activity.Resources.GetColor(Resource.Color.greenForestTwo));
                imgRecoverPasswordCharacters3.SetImageResource(Resource.Drawable.icon_check_green);
            }
            else
            {
                txtRecoverPasswordCharacters3.SetTextColor(
                    activity.Resources.GetColor(Resource.Color.texVeryLightBlue));
                imgRecoverPasswordCharacters3.SetImageResource(Resource.Drawable.icon_gray_close);
            }

            if (passwordContainsNumber)
            {
                txtRecoverPasswordCharacters4.SetTextColor(
                    activity.Resources.GetColor(Resource.Color.greenForestTwo));
                imgRecoverPasswordCharacters4.SetImageResource(Resource.Drawable.icon_check_green);
            }
            else
            {
                txtRecoverPasswordCharacters4.SetTextColor(
                    activity.Resources.GetColor(Resource.Color.texVeryLightBlue));
                imgRecoverPasswordCharacters4.SetImageResource(Resource.Drawable.icon_gray_close);
            }

            if (passwordContainsSpecialChar)
            {
                txtRecoverPasswordCharacters5.SetTextColor(
                    activity.Resources.GetColor(Resource.Color.greenForestTwo));
                imgRecoverPasswordCharacters5.SetImageResource(Resource.Drawable.icon_check_green);
            }
            else
            {
                txtRecoverPasswordCharacters5.SetTextColor(
                    activity.Resources.GetColor(Resource.Color.texVeryLightBlue));
                imgRecoverPasswordCharacters5.SetImageResource(Resource.Drawable.icon_gray_close);
            }
        }


        /// <summary>
        /// Sends a fixed success screen event whose name matches its copyPageName. No value here
        /// depends on the response.
        /// </summary>
        private void AdobeTrackerResetPasswordStepOK()
        {
            var extInfo = new System.Collections.Generic.Dictionary<string, string>
            {
                { "digitalProperty", "app" },
                { "server", "app pre-login" },
                { "language", "pt" },
                { "level1", "password recovery section" },
                { "level2", "" },
                { "level3", "" },
                { "copyPageName", "app:rio:password recovery section:stepOK" },
                { "userStatus", "not logged" },
                { "processType", "transactional" },
                { "processName", "password recovery" },
                { "userType", "" },
                { "processSubType", "" },
                { "processVersion", "" },
                { "processStepName", "stepOK" },
                { "processStepNumber", "OK" },
                { "processEngagement", "" },
                { "registrationType", "" }
            };


            AdobeHelper.TrackScreen("app:rio:password recovery section:stepOK", extInfo);
        }

        /// <summary>
        /// Uses the same keys as the success event plus errorCode and errorMessage, so both events
        /// can be compared in the analytics reports.
        /// </summary>
        private void AdobeTrackerResetPasswordStepKO(ServiceResponse response)
        {
            var extInfo = new System.Collections.Generic.Dictionary<string, string>
            {
                { "digitalProperty", "app" },
                { "server", "app-prelogin area" },
                { "language", "pt" },
                { "level1", "password recovery section" },
                { "level2", "" },
                { "level3", "" },
                { "copyPageName", "app:rio:password recovery section:stepKO" },
                { "userStatus", "not logged" },
                { "processType", "transactional" },
                { "processName", "password recovery" },
                { "userType", "" },
                { "processSubType", "" },
                { "processVersion", "" },
                { "processStepName", "stepKO" },
                { "processStepNumber", "KO" },
                { "processEngagement", "" },
                { "registrationType", "" }
            };


            // Falls back to "400" only when the status code renders as an empty string.
            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
                extInfo.Add("errorCode", response.StatusCode.ToString());
            else
                extInfo.Add("errorCode", 400.ToString());

            // Chooses the first source with text: the response message, then the text of the
            // response body, then a fixed placeholder.
            if (!string.IsNullOrEmpty(response.Message))
                extInfo.Add("errorMessage", response.Message);
            else if (response.ResponseBody != null && !string.IsNullOrEmpty(response.ResponseBody.ToString()))
                extInfo.Add("errorMessage", response.ResponseBody.ToString());
            else
                extInfo.Add("errorMessage", "Sin Información");

            AdobeHelper.TrackScreen("app:rio:password recovery section:stepKO", extInfo);
        }

        /// <summary>
        /// The null-conditional call makes an SSL alert that arrives after OnDestroy a no-op
        /// instead of a null dereference.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
