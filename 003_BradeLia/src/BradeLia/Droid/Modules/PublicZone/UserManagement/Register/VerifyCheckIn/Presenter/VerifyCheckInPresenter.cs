/*
 * Drives the one-time code step of both sign-up and account migration. It enables the confirm
 * button only for a six-character code, verifies that code while the timer runs, and then branches
 * on DataManager.IsMigratrionProcess. Registration creates the account, sets status R3 and opens
 * the finish screen. Migration creates the account, sends the profile, sets status M4 and reads
 * the user's accounts to choose between autologin (notify, confirmation dialog, session save,
 * home) and the merge screen. DataManager supplies the request bodies and stores the results,
 * while the view callbacks carry navigation. Every service step checks connectivity first and
 * stops when SSLExceptionManagerCore.RetrieveResponse returns true.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;
using Common;
using Common.functions;
using Data.models;
using Data.models.Request.User.Create;
using Data.models.Request.User.Retrieve;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Register.VerifyCheckIn.Fragment;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Register.VerifyCheckIn.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using Bussines.Base;
using Bussines.Facade;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Common_Android.CrossSectionalComponents.CrossViewControllers;
using Newtonsoft.Json;
using Plugin.Connectivity;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Register.VerifyCheckIn.Presenter
{
    public class VerifyCheckInPresenter : BasePresenter
    {
        long mLastClickTime;
        /// <summary>
        /// Limits the timeout dialog raised from text changes. Nothing in this class sets it back
        /// to true, so one presenter shows that dialog at most once.
        /// </summary>
        private bool repit = true;
        /// <summary>
        /// Cleared once the timeout dialog has been raised from a click; after that, further clicks
        /// show the dialog again and don't verify until the code is resent.
        /// </summary>
        private bool showDialog = true;

        /// <summary>
        /// Set to null in OnDestroy; most callbacks made after an await use view?. for that reason.
        /// </summary>
        public IVerifyCheckInView view;

        public VerifyCheckInPresenter(IVerifyCheckInView view)
        {
            this.view = view;
        }

        public override void OnDestroy()
        {
            view = null;

        }


        /// <summary>
        /// Runs on each edit of the code field. It may raise the timeout dialog, then restyles the
        /// confirm button for the current code length.
        /// </summary>
        public void TextChangeEditText(Activity activity, EditText txtVerifyCheckInCode, Button btnVerifyCheckInFinish, TextView timerOtp)
        {
            // Compares the visible timer text, so the check depends on the timer being formatted
            // exactly as "00:00".
            if (timerOtp.Text == "00:00" && repit)
            {
                DialogTimeOut.ViewDialog(activity, this, null, null, null, null);
                repit = false;
            }

            // Only exactly six characters enable the button. For example, "12345" gives the
            // disabled drawable, greylvl4 text and Enabled false, and "123456" gives the active
            // style.
            if (txtVerifyCheckInCode.Text.Length == 6)
            {
                btnVerifyCheckInFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.ButtonEvvanix);
                btnVerifyCheckInFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.greylvl6));
                btnVerifyCheckInFinish.Enabled = true;
            }
            else
            {
                btnVerifyCheckInFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.ButtonEvvanixDisable);
                btnVerifyCheckInFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.greylvl4));
                btnVerifyCheckInFinish.Enabled = false;
            }
        }

        /// <summary>
        /// Requests a new code and reopens verification by setting showDialog back to true. The
        /// static flag on the fragment selects the "MIGRATION" or "REGISTRATION" purpose.
        /// </summary>
        public void ReSendOtp()
        {
            // Stores the resend time in mLastClickTime.
            mLastClickTime = SystemClock.ElapsedRealtime();
            showDialog = true;
            if (VerifyCheckInFragment.isMigrationResend)
            {
                view.resendOtp("MIGRATION");
            }
            else
            {
                view.resendOtp("REGISTRATION");
            }
        }

        /// <summary>
        /// Verifies only while the timer is running and no timeout dialog has been raised since the
        /// last resend. The button stays disabled for the duration of the call so the same code
        /// cannot be submitted twice.
        /// </summary>
        public async void ClickEnterCheckInNext(Activity activity, string OTPcode, Button btnVerifyCheckInFinish, TimerOtpUtil tm)
        {
            // Both conditions must hold. If the timer has run out, or a timeout dialog was already
            // raised since the last resend, the click goes to the else branch and no request is
            // made.
            if (tm.onTime && showDialog)
            {
                btnVerifyCheckInFinish.Enabled = false;
                LoadingDialog.ViewDialogoLoading(activity);
                // When offline, nothing is sent and no message is shown; the loading dialog closes
                // and the button is re-enabled below.
                if (CrossConnectivity.Current.IsConnected)
                {
                    var response = await UserBusinessFacade.Instance.VerifyOTP(OTPcode);
                    // A true result ends this handler at once, before the loading dialog is closed
                    // and the button re-enabled further down.
                    if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                    {
                        return;
                    }

                    if (response.Success)
                    {
                        // The body is serialized back to JSON and deserialized into
                        // VerifyOTPResponse so its success flag can be read. The transport-level
                        // Success and this flag are checked separately.
                        var responsejsonstring = JsonConvert.SerializeObject(response.ResponseBody);
                        var verifyOTPResponse = JsonConvert.DeserializeObject<VerifyOTPResponse>(responsejsonstring);

                        // Migration is chosen only when the code is accepted and the process flag
                        // is set. An accepted code outside migration goes to registration.
                        if (verifyOTPResponse.success && DataManager.IsMigratrionProcess)
                        {
                            await MigrationAccountService(activity);
                        }
                        else if (verifyOTPResponse.success)
                        {
                            await RegisterAccountService(activity);
                            // Stops the timer only after the registration path has finished; the
                            // migration path leaves it running here.
                            view?.closeTimer();
                        }
                        else
                        {
                            // The call succeeded but the code was rejected, so it is tracked and
                            // shown as an error.
                            AdobeTrackRegisterStepKO(response);
                            ValidationAndroid.ShowErrorMessage(response, activity);
                        }
                    }
                    else
                    {
                        AdobeTrackRegisterStepKO(response);
                        ValidationAndroid.ShowErrorMessage(response, activity);
                    }
                }
                LoadingDialog.CloseDialogoLoading();
                btnVerifyCheckInFinish.Enabled = true;
            }
            else
            {
                DialogTimeOut.ViewDialog(activity, this, null, null, null, null);
                showDialog = false;
            }
        }

        /// <summary>
        /// Creates the migrated account from DataManager.MigrationAccountBody, then runs three
        /// steps in order: the profile, status M4 and the account lookup. It returns early on an
        /// SSL result at either check.
        /// </summary>
        private async Task MigrationAccountService(Activity activity)
        {

            if (CrossConnectivity.Current.IsConnected)
            {
                var body = DataManager.MigrationAccountBody;
                var response = await UserBusinessFacade.Instance.MigrationAccount(body);
                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                {
                    return;
                }
                if (response.Success)
                {
                    var responsejsonstring = JsonConvert.SerializeObject(response.ResponseBody);
                    var newAccountResponse = JsonConvert.DeserializeObject<NewAccountResponseDTT>(responsejsonstring);

                    // Stored globally because NotifyService reads DataManager.EvvanixId rather
                    // than receiving it.
                    DataManager.EvvanixId = newAccountResponse.evvanixId;
                    // SetProfile reports failures only through a dialog and returns normally, so
                    // the status change below still runs after a profile error.
                    await SetProfile(activity, newAccountResponse.evvanixId, view);
                    // The new Evvanix id is passed here, whereas registration passes the document
                    // number with status R3.
                    var responseChangeStatus = await UserBusinessFacade.Instance.ChangeStatus("M4", newAccountResponse.evvanixId);
                    if (SSLExceptionManagerCore.RetrieveResponse(responseChangeStatus, this).Result)
                    {
                        return;
                    }
                    await GetUserAccountsAfterMigration(activity, "BR");
                }
                else
                {
                    AdobeTrackRegisterStepKO(response);
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
            else
            {
                // Only this migration entry point shows a no-connection dialog; the other service
                // methods just skip their work when offline.
                MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_WITHOUTCONNECTION);
            }
        }

        /// <summary>
        /// Static, and it reads the document, names, phone and email from
        /// DataManager.MigrationAccountBody. It needs that body to be set and the account to exist
        /// under evvanixId. The view parameter is not used in the body.
        /// </summary>
        public static async Task SetProfile(Activity activity, string evvanixId, IVerifyCheckInView view)
        {
            bool IsSetProfileSuccess = true;

            if (CrossConnectivity.Current.IsConnected)
            {
                string document = "";

                // Scans only the attributes whose country is "BR". A later personalId or
                // businessId claim overwrites an earlier one, so the last match wins; with no
                // match, document stays empty.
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

                string documentType;
                string pdi;
                string cpf;
                // NIT documents are kept whole, with dashes and dots stripped, e.g.
                // "123.456.789-01" becomes "12345678901". Any other document must have the form
                // "TYPE-number" with a hyphen, e.g. "CPF-12345678900" gives type "CPF" and number
                // "12345678900"; without one the error dialog is shown and no profile is sent.
                if (TransverseUtilitiesAndroid.isNit(document))
                {
                    documentType = "NIT";
                    // The same cleaned value is sent both as the cpf argument and in the later cpf
                    // position of the request.
                    pdi = document.Replace("-", "").Replace(".", "");
                    cpf = pdi;
                }
                else
                {
                    if (!document.Contains("-"))
                    {
                        MessageActionDismissDialog.ViewDialogSalesforceError(activity, "Ocorreu um problema ao criar seu Registro Único Evvanix. Entre em contato com algum de nossos canais de atendimento e fale com um atendente.");
                        return;
                    }
                    // Split("-") keeps only the first two pieces. For example, "CPF-123-45" gives
                    // type "CPF" and number "123".
                    documentType = document.Split("-")[0];
                    pdi = document.Split("-")[1];
                    cpf = pdi;
                }

                // Sends the phone number with its prefix removed by DeletePrefixToPhone, and
                // passes "SI" as the last argument.
                var response = await UserBusinessFacade.Instance.SetProfileMigration(evvanixId, cpf,
                                                                                     DataManager.MigrationAccountBody.firstName,
                                                                                     DataManager.MigrationAccountBody.lastName,
                                                                                     TransverseUtilitiesAndroid.DeletePrefixToPhone(DataManager.MigrationAccountBody.phoneNumber),
                                                                                     DataManager.MigrationAccountBody.email,
                                                                                     documentType,
                                                                                     cpf,
                                                                                     "SI");

                // Called without the presenter argument, since this method is static.
                if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                {
                    return;
                }
                // Status code 15 is not treated as a failure even when Success is false, so no
                // error dialog appears in that case.
                if (!response.Success && response.StatusCode != 15)
                {
                    IsSetProfileSuccess = false;
                    MessageActionDismissDialog.ViewDialogSalesforceError(activity, "Ocorreu um problema ao criar seu Registro Único Evvanix. Entre em contato com algum de nossos canais de atendimento e fale com um atendente.");
                }
            }
        }

        /// <summary>
        /// Stores the fetched accounts in DataManager.UserAccounts, then decides between autologin
        /// and merge from the Evvanix accounts in the list.
        /// </summary>
        private async Task GetUserAccountsAfterMigration(Activity activity, string countryCode)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var response = await UserBusinessFacade.Instance.GetUserAccounts(countryCode);

                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    var responsejsonstring = JsonConvert.SerializeObject(response.ResponseBody);
                    var getUserAccountsResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(responsejsonstring);
                    DataManager.UserAccounts = getUserAccountsResponse;
                    bool mergeALert = false;
                    bool autologin = false;

                    // The loop stops at the first Evvanix account that settles the case. A lone
                    // Evvanix account with a different email sets neither flag.
                    foreach (User user in getUserAccountsResponse.Users)
                    {
                        if (user.isEvvanixId)
                        {
                            // Autologin requires that the only account is the Evvanix one and
                            // that its email matches the migration email. When several accounts
                            // exist and one is a Evvanix account, the merge screen is shown
                            // instead. If neither holds, the flow stops here with no navigation.
                            if (getUserAccountsResponse.Users.Length == 1 && user.usernames.email == DataManager.MigrationAccountBody.email)
                            {
                                autologin = true;
                                break;
                            }
                            else if (getUserAccountsResponse.Users.Length > 1)
                            {
                                mergeALert = true;
                                break;
                            }
                        }
                    }
                    if (autologin)
                    {
                        await NotifyService(activity);
                    }
                    else if (mergeALert)
                    {
                        // Clears any earlier merge state so the list below holds only this
                        // response's accounts.
                        DataManager.MigrationToken = "";
                        DataManager.MergeAccounts.Clear();
                        foreach (User user in getUserAccountsResponse.Users)
                        {
                            // Only legacy (non-Evvanix) accounts are offered for merging.
                            if (!user.isEvvanixId)
                            {
                                Account account = new Account();

                                // The username comes from email, then phone, then alphanumeric. If
                                // all three are empty, username is left at its default.
                                if (!string.IsNullOrEmpty(user.usernames.email))
                                    account.username = user.usernames.email;

                                else if (!string.IsNullOrEmpty(user.usernames.phoneNumber))
                                    account.username = user.usernames.phoneNumber;

                                else if (!string.IsNullOrEmpty(user.usernames.alphaNumeric))
                                    account.username = user.usernames.alphaNumeric;

                                account.legacyChannel = user.legacyChannel;
                                DataManager.MergeAccounts.Add(account);

                            }
                        }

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
        /// The dialog cannot be cancelled, so pressing its button is the only way to continue. That
        /// button dismisses the dialog first and then starts the migration autologin.
        /// </summary>
        public void showFinishedDialog(Activity activity)
        {
            Dialog customDialog = new Dialog(activity, Resource.Style.ThemeDialogFullScreen);
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.dialog_finish_migration);

            Button btn_lets_go = customDialog.FindViewById<Button>(Resource.Id.btn_lets_go);
            TextView tv_title = customDialog.FindViewById<TextView>(Resource.Id.tv_title);

            tv_title.Text = activity.Resources.GetString(Resource.String.dialog_description);
            btn_lets_go.SetTextColor(activity.Resources.GetColor(Resource.Color.purpleLight));
            btn_lets_go.Text = activity.Resources.GetString(Resource.String.next);

            btn_lets_go.Click += async (sender, e) =>
            {
                customDialog.Dismiss();
                await MigrationAutologinService(activity);
            };

            customDialog.Window.SetStatusBarColor(Android.Graphics.Color.Transparent);
            customDialog.Show();
        }

        /// <summary>
        /// Tells the backend that the migrated user with DataManager.EvvanixId is complete. Only a
        /// success flag in the body opens the finished dialog; a false flag ends silently.
        /// </summary>
        private async Task NotifyService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {

                var response = await UserBusinessFacade.Instance.NotifyMigrationUser("BR", DataManager.EvvanixId);
                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    var responsejsonstring = JsonConvert.SerializeObject(response.ResponseBody);
                    var verifyOTPResponse = JsonConvert.DeserializeObject<VerifyOTPResponse>(responsejsonstring);

                    if (verifyOTPResponse.success)
                    {
                        showFinishedDialog(activity);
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
        /// Builds a password-grant body with the openid scope from the refresh-token credentials
        /// held in DataManager.
        /// </summary>
        private static LoginBody LoginBody()
        {
            return new LoginBody()
            {
                grant_type = "password",
                username = DataManager.UserRefreshToken,
                password = DataManager.PwdRefreshToken,
                scope = "openid"
            };
        }

        /// <summary>
        /// Gets the autologin access token for "BR", marks the session as coming from user
        /// management, and passes the token on with an empty GetProfileBody.
        /// </summary>
        private async Task MigrationAutologinService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var response = await UserBusinessFacade.Instance.MigrationAutologin("BR");

                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                {
                    return;
                }
                if (response.Success)
                {
                    var responsejsonstring = JsonConvert.SerializeObject(response.ResponseBody);
                    var autologinResponse = JsonConvert.DeserializeObject<AutologinResponse>(responsejsonstring);
                    DataManager.FromUserManagement = true;
                    GetProfileBody getProfileBody = new GetProfileBody();
                    // The access token ends up stored as the session password.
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
        /// Takes the first returned account as the user's account, so the response must contain at
        /// least one. It saves that account and a session whose password is the access token, then
        /// navigates home.
        /// </summary>
        private async Task SearchAccountInfoAutologin(string accessToken, GetProfileBody getProfileBody, Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var response = await UserBusinessFacade.Instance.SearchAccountInfoMigrationAutologin("BR");


                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                {
                    return;
                }
                if (response.Success)
                {
                    var responsejsonstring = JsonConvert.SerializeObject(response.ResponseBody);
                    var getSearchAccountRes = JsonConvert.DeserializeObject<SearchAccountResponse>(responsejsonstring);
                    ValidationUtility.SaveAccountInfo(getSearchAccountRes.accounts[0], "BR");
                    DataManager.AccountInfoResponse = getSearchAccountRes.accounts[0];
                    DataManager.UserSession = new UserSession()
                    {
                        Username = getSearchAccountRes.accounts[0].email,
                        Password = accessToken,
                        userData = getProfileBody
                    };
                    ValidationUtility.SaveUserSession(DataManager.UserSession.Username, DataManager.UserSession.Password, DataManager.UserSession.userData, "");

                    view?.NavigateToVerifyHome();

                    // Set after the navigation call; these flags ask the next screens to reset
                    // their flow state and reload the summary.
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
        /// Creates the account from DataManager.CreateAccountBody, then sets status R3 for
        /// DataManager.DocumentNumber before opening the finish screen. The parsed response is not
        /// used further.
        /// </summary>
        private async Task RegisterAccountService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var body = DataManager.CreateAccountBody;
                var response = await UserBusinessFacade.Instance.CreateNewAccountUID(body);
               
                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    var responsejsonstring = JsonConvert.SerializeObject(response.ResponseBody);
                    var newAccountResponse = JsonConvert.DeserializeObject<NewAccountResponseDTT>(responsejsonstring);

                    string document = DataManager.DocumentNumber;
                    var responseChangeStatus = await UserBusinessFacade.Instance.ChangeStatus("R3", document);
                    if (SSLExceptionManagerCore.RetrieveResponse(responseChangeStatus, this).Result)
                    {
                        return;
                    }

                    view?.NavigateToFinishCheckIn();
                }
                else
                {
                    // Registration failure sends an extra "registration-ko" event before the
                    // generic KO screen tracking.
                    AdobeHelper.TrackEvent(false, "registration-ko");
                    AdobeTrackRegisterStepKO(response);
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        /// <summary>
        /// Sends the KO screen to Adobe with fixed page data plus errorCode and errorMessage. For
        /// example, status 500 with message "Timeout" adds errorCode "500" and errorMessage
        /// "Timeout".
        /// </summary>
        private void AdobeTrackRegisterStepKO(ServiceResponse response)
        {
            Dictionary<string, string> AdobeData = new Dictionary<string, string>()
                        {
                            {"digitalProperty", "app"},
                            {"server", "app-prelogin area"},
                            {"language", "pt"},
                            {"level1", "prelogin-home"},
                            {"level2", "registration"},
                            {"level3", "stepKO"},
                            {"copyPageName", "app:br:prelogin-home:registration:stepKO"},
                            {"userStatus", "not logged"},
                            {"processType", "transactional"},
                            {"processName", "registration"},
                            {"userType", ""},
                            {"processSubType", ""},
                            {"processVersion", ""},
                            {"processStepName", "stepKO"},
                            {"processStepNumber", "KO"},
                            {"processEngagement", ""}
                        };

            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                AdobeData.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {
                AdobeData.Add("errorCode", 400.ToString());
            }

            // The message is preferred. Without one, the body's text is used, and the fixed text
            // is the last resort.
            if (!string.IsNullOrEmpty(response.Message))
            {
                AdobeData.Add("errorMessage", response.Message);
            }
            else if (response.ResponseBody != null && !string.IsNullOrEmpty(response.ResponseBody.ToString()))
            {
                AdobeData.Add("errorMessage", response.ResponseBody.ToString());
            }
            else
            {
                AdobeData.Add("errorMessage", "Sin Información");
            }

            AdobeHelper.TrackScreen("app:br:prelogin-home:registration:stepKO", AdobeData);
        }

        /// <summary>
        /// Sends the view to the SSL alert screen.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }

        /// <summary>
        /// Overload that skips code verification and goes straight to account creation or
        /// migration, chosen by DataManager.IsMigratrionProcess. When offline it only shows and
        /// closes the loading dialog.
        /// </summary>
        public async void ClickEnterCheckInNext(Activity activity)
        {
            LoadingDialog.ViewDialogoLoading(activity);
            if (CrossConnectivity.Current.IsConnected)
            {
                if (DataManager.IsMigratrionProcess)
                {
                    await MigrationAccountService(activity);
                }
                else
                {
                    await RegisterAccountService(activity);
                }
            }
            LoadingDialog.CloseDialogoLoading();
        }
    }
}
