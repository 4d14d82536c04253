/*
 * Static helpers behind the Android sign-in recovery screens: password recovery by login, username
 * recovery by tax document, and username change or reset confirmed by a one-time code, plus
 * CPF/CNPJ formatters, custom dialogs and analytics events. Each flow shows the loading dialog,
 * calls the UserBusinessFacade singleton, turns ResponseBody into a typed response by a JSON round
 * trip, stores the result in DataManager statics, and then drives the screen through its view
 * interface. The flows pass data to each other only through that shared state: resetID,
 * resetUsername, usernames and NewUsername must be set before sendMobileOTP or
 * sendMobileOTPNoError reads them, and those methods write VerificationID. Failed calls go through
 * ShowErrorMessage, which maps service status codes to dialogs.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Common_Android.CrossSectionalComponents.CrossViewControllers;
using Data.models.Request.User.Create;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.PrivateZone.UserManagement.ChangeUsername.ChangeUsernameNewUsername.IView;
using JallaRix.Droid.Modules.PublicZone.UserManagement.PasswordRecoveryEnterUsername.IView;
using JallaRix.Droid.Modules.PublicZone.UserManagement.UsernameRecovery.VerifyNewUsername.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.Utils.Dialogs;
using JallaRixs.Droid.Modules.PublicZone.UserManagement.UsernameRecovery;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Activity = Android.App.Activity;
using AdobeTracker = JallaRix.Droid.Modules.AdobeAnalytics.AdobeHelper;

namespace JallaRix.Droid.Modules.Utils
{
    /// <summary>
    /// Stateless apart from one static view reference and the DataManager statics it reads and
    /// writes. Every member is static and takes the calling Activity, so dialogs attach to that
    /// screen.
    /// </summary>
    public class ValidationAndroid
    {
        /// <summary>
        /// Set by NavigationRecoverUsername and read when the unregistered-user dialog's secondary
        /// button is tapped. It keeps the last view passed in, so a dialog raised from another flow
        /// navigates through whichever recovery view was stored last, or does nothing if none was
        /// ever stored.
        /// </summary>
        static IUsernameRecoveryEnterDocumentView viewUsernameRecoveryEnterDocumentView;

        // Manejo de respuestas del ws
        public static void ShowErrorMessage(ServiceResponse response, Activity activity)
        {
            // Maps a service status code to a dialog. The two negative codes share the
            // system-error dialog, the OTP codes get specific messages, and 600 opens the
            // unregistered-user dialog. Any other code falls to the generic invalid-data message.
            // DELETE_PROFILE is a constant label, so it must differ from every literal case here
            // or the switch will not compile.
            switch (response.StatusCode)
            {
                case -1:
                    MessageActionDismissDialog.ViewDialogBR(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_SYSTEMERROR);
                    break;
                case -999:
                    MessageActionDismissDialog.ViewDialogBR(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_SYSTEMERROR);
                    break;
                case 20001:
                    MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_EXPIRED_OTP, MessageActionDismissDialog.TYPE_OK);
                    break;
                case 20002:
                    MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_INVALID_OTP, MessageActionDismissDialog.TYPE_OK);
                    break;
                case 40301:
                    MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_OTP_SERVER_FAIL, MessageActionDismissDialog.TYPE_OK);
                    break;
                case CommonsConstantsBR_ZENDETOR.DELETE_PROFILE:
                    MessageActionDismissDialog.ViewDialogBR(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_DELETE_PROFILE_ERROR);
                    break;
                case 600:
                    EventDialogUnRegisteredUser(activity);
                    break;
                default:
                    MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_INVALIDDATA, MessageActionDismissDialog.TYPE_OK);
                    break;
            }
        }

        /// <summary>
        /// Password recovery by login. It clears the reset state, looks the login up, and either
        /// sends a reset OTP (Evvanix ID account) or sends the user to a web page. Async void, so
        /// callers cannot await it, and an exception here is not returned to them.
        /// </summary>
        public async static void NavegationRecoverPassword(Activity activity, string txtLoginUser, bool IsResend, IPasswordRecoveryEnterUsernameView view)
        {
            // State left from an earlier attempt is cleared before the lookup, so a failure or an
            // offline device never reuses the previous reset target or account list.
            LoadingDialog.ViewDialogoLoading(activity);
            DataManager.resetID = new KeyValuePair<string, string>();
            DataManager.UserAccounts = new GetUserAccountsResponse();

            bool showNextScreen = true;
            bool isUID = false;
            bool isEmail = false;

            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                // The lookup is by login for the BR country code. The SSL check on the next line
                // blocks on its task and, when it reports the response as handled, ends the flow
                // after closing the loading dialog.
                var response = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", false, txtLoginUser);

                if (SSLExceptionManagerCore.RetrieveResponse(response).Result) { LoadingDialog.CloseDialogoLoading(); return; }

                if (response.Success)
                {
                    // ResponseBody is serialized and read back as GetUserAccountsResponse,
                    // whatever its runtime type. The typed result is also kept in
                    // DataManager.UserAccounts for later screens.
                    var responseAccountService = JsonConvert.DeserializeObject<GetUserAccountsResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    DataManager.UserAccounts = responseAccountService;

                    // Only the first user in the list is examined, because both branches of the
                    // loop body end in return. An empty list skips the loop and leaves isUID
                    // false.
                    foreach (User item in responseAccountService.Users)
                    {
                        if (item.isEvvanixId)
                        {
                            isUID = true;
                            // Email is chosen only when the login equals the account's stored
                            // email. Any other login, such as a phone number, is treated as PHONE.
                            // For example, the login user@host matching usernames.email gives the
                            // key EMAIL.
                            isEmail = item.usernames.email == txtLoginUser;

                            // sendMobileOTP reads resetID for the RESET_PASSWORD process, so this
                            // assignment must come before the await that follows.
                            DataManager.resetID = new KeyValuePair<string, string>(isEmail == true ? "EMAIL" : "PHONE", txtLoginUser);
                            await ValidationAndroid.sendMobileOTP(activity, "RESET_PASSWORD", false);
                            LoadingDialog.CloseDialogoLoading();
                            view?.NavigateToPasswordRecovery(isEmail);
                        }
                        else
                        {
                            LoadingDialog.CloseDialogoLoading();
                            // An account without the ID flag cannot use the OTP reset and is sent
                            // to a web page. The page chosen depends on whether the facade reports
                            // the production environment.
                            view?.GoToUrl(BusinessBase<UserBusinessFacade>.IsProductionEnvironment() ?  "https://www.energia.example/pt-tornero/megamenu/servico/RecuperarSenha.html?agios=true" : "https://www-qual.energia.example/pt-tornero/megamenu/servico/RecuperarSenha.html");
                        }

                        return;
                    }
                }

                // Reached when the account call failed or returned no users. A profile lookup then
                // decides whether the login belongs to a regional account that resets its password
                // in the browser.
                if (!isUID)
                {
                    var getProfileResponse = await BusinessBase<UserBusinessFacade>.Instance.GetProfile(txtLoginUser);

                    if (getProfileResponse.Success)
                    {
                        // When a profile is found, the next screen is suppressed and the system
                        // browser opens the regional reset page for the CEA region code.
                        LoadingDialog.CloseDialogoLoading();
                        isUID = false;
                        showNextScreen = false;
                        await Browser.OpenAsync(new Uri(UserBusinessFacade.GetUrlResetPasswordSFForBrazilRegions("CEA")), BrowserLaunchMode.SystemPreferred);
                    }
                }
            }

            // Also runs when the device is offline, when both lookups failed, or when no profile
            // was found. In those cases the email-or-phone choice falls back to whether the login
            // contains an at sign, for example user@host gives true.
            if (showNextScreen)
            {
                isEmail = isEmail = txtLoginUser.Contains("@") ? true : false;
                view?.NavigateToPasswordRecovery(isEmail);
            }

            // Closes the loading dialog for every path that reaches the end, including the offline
            // one, which makes no service call.
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Checks whether the login belongs to a Evvanix ID account. If so it sends the reset OTP
        /// and moves on. Otherwise it routes to the unregistered-user screen. A failed call shows
        /// the Ceará system-error dialog.
        /// </summary>
        public async static void VerificationUserRecoverPassword(Activity activity, string txtLoginUser, bool IsResend, IPasswordRecoveryEnterUsernameView view)
        {
            // Both stored values are reset first, as in NavegationRecoverPassword, so no earlier
            // attempt leaks into this one.
            LoadingDialog.ViewDialogoLoading(activity);
            DataManager.resetID = new KeyValuePair<string, string>();
            DataManager.UserAccounts = new GetUserAccountsResponse();

            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                var response = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", false, txtLoginUser);

                if (response.Success)
                {

                    var responseAccountService = JsonConvert.DeserializeObject<GetUserAccountsResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    DataManager.UserAccounts = responseAccountService;

                    // An empty user list means the login is unknown, and it is handled like a
                    // non-Evvanix account.
                    if (responseAccountService.Users.Length != 0)
                    {
                        // Only the first user decides the outcome, because each branch returns
                        // after one iteration.
                        foreach (User item in responseAccountService.Users)
                        {
                            if (item.isEvvanixId)
                            {
                                bool isEmail = item.usernames.email == txtLoginUser;

                                // resetID must be filled before sendMobileOTP runs, since the
                                // RESET_PASSWORD case builds the contact and its type from it.
                                DataManager.resetID = new KeyValuePair<string, string>(isEmail == true ? "EMAIL" : "PHONE", txtLoginUser);
                                await ValidationAndroid.sendMobileOTP(activity, "RESET_PASSWORD", false);
                                LoadingDialog.CloseDialogoLoading();
                                view?.NavigateToPasswordRecovery(isEmail);
                            }
                            else
                            {
                                // A first account without the ID flag is handled like an unknown
                                // login and goes to the unregistered-user screen.
                                LoadingDialog.CloseDialogoLoading();
                                view?.NavigateToUnRegisteredUser();
                            }

                            return;
                        }
                    }
                    else
                    {
                        LoadingDialog.CloseDialogoLoading();
                        view?.NavigateToUnRegisteredUser();
                        return;
                    }
                }
                else
                {
                    // A failed lookup is logged and shown as a system-error dialog rather than
                    // passed to ShowErrorMessage, so its status code is not mapped here.
                    LoadingDialog.CloseDialogoLoading();
                    Log.Error("ValidationAndroid::NavegationRecoverPassword()", response.Message);
                    MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_TORNERO.MESSAGE_DIALOG_SYSTEMERROR, MessageActionDismissDialog.TYPE_OK);
                    return;
                }
            }

            // Only the offline path ends here. It closes the dialog and does not navigate.
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Sends a one-time code for the given process, choosing the contact and its type from
        /// DataManager state set by the caller's flow. Callers that await it can navigate once the
        /// send has finished and VerificationID is filled.
        /// </summary>
        public static async Task sendMobileOTP(Activity activity, string process, bool isResend)
        {
            // Cleared before anything else, so an offline device or a failed send leaves
            // VerificationID empty rather than holding a code id from an earlier send.
            DataManager.VerificationID = "";
            if (CrossConnectivity.Current.IsConnected)
            {
                string contact = "";
                string contactType = "";
                string email = "";

                switch (process)
                {
                    // For password reset the login value is sent both as contact and as email,
                    // whatever its type. resetID's key tells the service whether it is EMAIL or
                    // PHONE.
                    case "RESET_PASSWORD":
                        contact = DataManager.resetID.Value;
                        contactType = DataManager.resetID.Key;
                        email = DataManager.resetID.Value;
                        break;
                    case "RESET_USERNAME_1":
                        // Picks the stored username whose key differs from the one being reset;
                        // KEYID is skipped, since it is not a contact. Example: resetting PHONE
                        // with {EMAIL, PHONE, KEYID} sends the code to the EMAIL value.
                        foreach (var username in DataManager.usernames)
                        {
                            if (username.Key != DataManager.resetUsername.Key && username.Key != "KEYID")
                            {
                                contact = username.Value;
                            }
                        }
                        // The code goes to the other channel. Resetting PHONE sends by EMAIL, and
                        // any other key, EMAIL included, sends by PHONE.
                        contactType = DataManager.resetUsername.Key == "PHONE" ? "EMAIL" : "PHONE";
                        email = contact;
                        // Both username steps are sent to the service under the same
                        // RESET_USERNAME process name. The _1 and _2 suffixes only select the
                        // contact here.
                        process = "RESET_USERNAME";
                        break;
                    case "RESET_USERNAME_2":
                        // The second step sends the code to the new username itself, using the
                        // channel type of the username being reset.
                        contact = DataManager.NewUsername;
                        contactType = DataManager.resetUsername.Key;
                        email = contact;
                        process = "RESET_USERNAME";
                        break;
                    // Registration and migration send to the stored phone and pass the stored
                    // email alongside.
                    case "REGISTRATION":
                        email = DataManager.Email;
                        contactType = "PHONE";
                        contact = DataManager.Phone;
                        break;
                    case "MIGRATION":
                        email = DataManager.Email;
                        contactType = "PHONE";
                        contact = DataManager.Phone;
                        break;
                    // An unknown process keeps all three strings empty and is sent to the service
                    // under its own name.
                    default: break;
                }

                ServiceResponse response;
                // The phone prefix is applied after the switch, so every process that resolves to
                // PHONE gets it, including the username steps.
                if (contactType == "PHONE")
                {
                    contact = CrossFunctionsUniqueId.AddPrefixToPhoneBrazil(contact);
                }
                bool finished = false;
                response = await Bussines.Base.BusinessBase<UserBusinessFacade>.Instance.SendMobileOTP("BR", process, contact, contactType, email);
                if (response.Success)
                {
                    // Only a successful send fills VerificationID, with the id from the typed
                    // SendOTPResponse.
                    var sendOTPData = JsonConvert.DeserializeObject<SendOTPResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    DataManager.VerificationID = sendOTPData.verificationId;

                    // A confirmation dialog appears only for resends. First sends are silent on
                    // success.
                    if (isResend && !finished)
                    {
                        finished = true;
                        MessageActionDismissDialog.ViewDialog(activity, "Reenviamos o código de segurança para você.", MessageActionDismissDialog.TYPE_OK);
                    }
                }
                else
                {
                    // Failures go to the status-code dialog mapping. The caller still continues
                    // after the await, because this method does not report failure.
                    ShowErrorMessage(response, activity);
                }
            }
        }

        /// <summary>
        /// Key-ID variant of the username-reset send. The body is built from the stored KEYID
        /// instead of a resolved contact.
        /// </summary>
        public static async Task sendMobileOTPKeyId(Activity activity, string process, bool isResend)
        {

            DataManager.VerificationID = "";
            if (CrossConnectivity.Current.IsConnected)
            {

                // The body always carries RESET_USERNAME. The process parameter is used only to
                // decide whether a failure is tracked.
                SendOTPBody sendOTPBody = SendOTPKeyIdBody("BR", "RESET_USERNAME");

                bool finished = false;
                ServiceResponse response = await Bussines.Base.BusinessBase<UserBusinessFacade>.Instance.SendMobileOTPKeyId(sendOTPBody);
                if (response.Success)
                {
                    var sendOTPData = JsonConvert.DeserializeObject<SendOTPResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    DataManager.VerificationID = sendOTPData.verificationId;

                    if (isResend && !finished)
                    {
                        finished = true;
                        MessageActionDismissDialog.ViewDialog(activity, "Reenviamos o código de segurança para você.", MessageActionDismissDialog.TYPE_OK);
                    }
                }
                else
                {
                    // On failure this method also closes the loading dialog, and only
                    // RESET_USERNAME_1 records the analytics failure step.
                    ShowErrorMessage(response, activity);
                    LoadingDialog.CloseDialogoLoading();

                    if (process.Equals("RESET_USERNAME_1")) { AdobeTrackerResetUsernameStepKO(response); }
                }
            }
        }


        /// <summary>
        /// Builds the send body for the key-ID path from DataManager.usernames and resetUsername.
        /// For any country other than BR it returns an empty SendOTPBody with no fields set.
        /// </summary>
        static SendOTPBody SendOTPKeyIdBody(string country, string process)
        {
            // A fresh session id is generated on every call, so two sends never share one.
            var sessionId = Guid.NewGuid().ToString();
            SendOTPBody sendOTPBody = new SendOTPBody();
            string contactTypeKeyId = "";
            string contactKeyId = "";
            string keyIdKeyId = "";

            // The dictionary indexer requires a KEYID entry; without one it throws
            // KeyNotFoundException. NavigationRecoverUsername is what fills this entry.
            keyIdKeyId = DataManager.usernames["KEYID"];

            // Opposite channel to the username being reset, the same rule as the RESET_USERNAME_1
            // case in sendMobileOTP.
            contactTypeKeyId = DataManager.resetUsername.Key == "PHONE" ? "EMAIL" : "PHONE";

            if (contactTypeKeyId == "PHONE") {
                contactKeyId = CrossFunctionsUniqueId.AddPrefixToPhoneBrazil(contactKeyId) ?? string.Empty; 
            }
            if (country == "BR")
            {
                // Fixed template, language and channel values for the BR send, combined with the
                // computed contact type, contact and key id.
                sendOTPBody = new SendOTPBody
                {
                    process = process,
                    templateName = "OTP_TEMPLATE",
                    contactType = contactTypeKeyId, //or email if the case
                    language = "pt_BR",
                    channel = "EVVANIX_CEA_APP_BRA",
                    sessionId = sessionId,
                    contact = contactKeyId,
                    keyId = keyIdKeyId,
                };
            }

            return sendOTPBody;
        }

        // Dar formato a los documentos
        public static string FormatCNPJ(string documentNumber)
        {
            // Builds the CNPJ mask in two passes. Trace for 12345678000195: the first pass gives
            // 123456780001-95, with length 15. In the second pass the first 8 characters,
            // 12345678, get dots at index 5 and then index 2, giving 12.345.678, and the slash is
            // joined to 0001-95, giving 12.345.678/0001-95.
            string changeFormat = documentNumber;

            // Agregar un guion antes de los dos últimos números
            if (documentNumber.Length > 2)
            {
                // Splits off the last two characters as the check digits. Any commas in the input
                // become dots.
                int lastTwoDigitsIndex = documentNumber.Length - 2;
                string firstPart = documentNumber.Substring(0, lastTwoDigitsIndex);
                string lastTwoDigits = documentNumber.Substring(lastTwoDigitsIndex, 2);
                changeFormat = $"{firstPart}-{lastTwoDigits}".Replace(",", ".");
            }
            // Agregar la barra diagonal antes de los 7 últimos dígitos
            if (changeFormat.Length > 7 && changeFormat.Length <= 18)
            {
                // Runs only when the hyphenated text is 8 to 18 characters long. The last 7
                // characters, four digits plus the hyphen and two check digits, go after the
                // slash.
                documentNumber = changeFormat;
                int firstDigitsLength = documentNumber.Length - 7;
                string firstDigits = documentNumber.Substring(0, firstDigitsLength);
                string lastDigits = documentNumber.Substring(firstDigitsLength);
                // Dots are counted from the right of the leading part: one once it has at least 4
                // characters and a second once it has at least 7. Shorter leading parts get a
                // slash but no dots.
                if (firstDigitsLength >= 4)
                {
                    firstDigits = firstDigits.Insert(firstDigitsLength - 3, ".");

                    if (firstDigitsLength >= 7)
                    {
                        firstDigits = firstDigits.Insert(firstDigitsLength - 6, ".");
                    }

                }
                firstDigits = $"{firstDigits}/{lastDigits}";
                firstDigits = firstDigits.Replace(",", ".");
                return firstDigits;
            }

            // Hyphenated text of 7 or fewer characters, or of more than 18, is returned without a
            // slash. Input of 2 or fewer characters is returned unchanged.
            return changeFormat;
        }

        public static string FormatCPF(string documentNumber)
        {
            // Agregar un guion antes de los dos últimos números
            if (documentNumber.Length > 2)
            {
                // Trace for 12345678909: lastTwoDigitsIndex is 9, the leading part 123456789 gets
                // a dot at index 6 and then at index 3, giving 123.456.789, and the result is
                // 123.456.789-09. A leading part shorter than 4 characters gets only the hyphen.
                int lastTwoDigitsIndex = documentNumber.Length - 2;
                string firstPart = documentNumber.Substring(0, lastTwoDigitsIndex);
                string lastTwoDigits = documentNumber.Substring(lastTwoDigitsIndex, 2);
                if (lastTwoDigitsIndex >= 4)
                {
                    firstPart = firstPart.Insert(lastTwoDigitsIndex - 3, ".");
                    if (lastTwoDigitsIndex >= 7)
                    {
                        firstPart = firstPart.Insert(lastTwoDigitsIndex - 6, ".");
                    }
                }
                firstPart = $"{firstPart}-{lastTwoDigits}".Replace(",", ".");
                return firstPart;
            }
            // Input of 2 or fewer characters is returned as it came. A null input throws on the
            // Length check.
            return documentNumber;
        }

        /// <summary>
        /// Stores a personal id on the first stored AccountInfo row. The row must exist, because
        /// the lambda dereferences it inside the transaction.
        /// </summary>
        public static void UpdateAccountInfo(string personalId)
        {
            var accountInfoDB = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

            // Realm requires changes to stored objects to happen inside a Write transaction.
            DataManager.RealmInstance.Write(() =>
            {
                accountInfoDB.personalId = personalId;

                DataManager.RealmInstance.Add(accountInfoDB);
            });


        }

        /// <summary>
        /// Username recovery by tax document. It loads the key-ID accounts, stores the EMAIL, PHONE
        /// and KEYID usernames of the Evvanix ID account, and chooses the next screen.
        /// </summary>
        public static async void NavigationRecoverUsername(Activity activity, String typeDocument, String txtDocument, IUsernameRecoveryEnterDocumentView view)
        {
            // Stored so that the unregistered-user dialog opened by ShowErrorMessage for status
            // 600 can navigate through this screen.
            viewUsernameRecoveryEnterDocumentView = view;
            LoadingDialog.ViewDialogoLoading(activity);

            // Clears the shared dictionary in place and skips the call when it is null. Other
            // holders of the same dictionary see it emptied.
            if (!(DataManager.usernames == null))
            {
                DataManager.usernames.Clear();
            }

            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                // The document number is sent as personalId with an empty username. typeDocument
                // is not part of the request.
                var getUserKeyIdAccountsRequest = PrepareGetUserAccountsRequest(txtDocument, "BR");

                var response = await BusinessBase<UserBusinessFacade>.Instance.GetUserKeyIdAccounts(getUserKeyIdAccountsRequest, "BR");

                // When the SSL manager handles the response, the loading dialog is closed and the
                // method returns.
                if (SSLExceptionManagerCore.RetrieveResponse(response).Result) { LoadingDialog.CloseDialogoLoading(); return; }
                if (response.Success)
                {
                    var responseAccountService = JsonConvert.DeserializeObject<GetUserKeyIdAccountsResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    DataManager.UserKeyIdAccounts = responseAccountService;
                    // Only the first Evvanix ID user fills this dictionary.
                    var usernames = new Dictionary<string, string>();
                    // Stays false when the list is empty or when no user has the flag, and that
                    // selects the new-username screen below.
                    bool isEvvanixId = false;

                    if (responseAccountService.Users.Length > 0)
                    {
                        foreach (UserKeyId item in responseAccountService.Users)
                        {
                            if (item.isEvvanixId)
                            {
                                isEvvanixId = true;
                                // The three keys written here are the ones sendMobileOTP's
                                // RESET_USERNAME_1 case and SendOTPKeyIdBody read back later.
                                usernames.Add("EMAIL", item.usernames.email);
                                usernames.Add("PHONE", item.usernames.phoneNumber);
                                usernames.Add("KEYID", item.usernames.keyId);
                                // DataManager.usernames is replaced with this new dictionary
                                // rather than filled in place.
                                DataManager.usernames = usernames;
                                view?.NavigateToUsernameRecoveryFragment();
                                break;
                            }
                        }                        
                    }

                    // When no Evvanix ID account exists, the flow goes to choosing a new username
                    // instead.
                    if (!isEvvanixId)
                    {
                        view?.NavigateToUsernameRecoveryNewUsername();
                    }
                }
                else
                {
                    // The failure is tracked before the error dialog is shown. A status code of
                    // 600 then opens the unregistered-user dialog, which uses the view stored
                    // above.
                    AdobeTrackerResetUsernameStepKO(response);
                    ShowErrorMessage(response, activity);
                }
            }

            LoadingDialog.CloseDialogoLoading();
        }
        /// <summary>
        /// Request for an account lookup by personal document and country, with the username left
        /// empty.
        /// </summary>
        static GetUserAccountsRequest PrepareGetUserAccountsRequest(string personalId, string personalIdCountry)
        {
            return new GetUserAccountsRequest
            {
                username = "",
                personalId = personalId,
                personalIdCountry = personalIdCountry
            };
        }

        /// <summary>
        /// Confirms a username change with the entered code for the signed-in account. isCbill is
        /// passed on to the completion dialog.
        /// </summary>
        public static async void VerifyChangeUsername(Activity activity, IVerifyNewUsernameView verifyNewUsernameView, string OTPcode, bool isCbill)
        {
            LoadingDialog.ViewDialogoLoading(activity);
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                // The evvanixId sent with the code comes from the first stored AccountInfo.
                // Without that row, no call is made and only the loading dialog closes.
                var dataBaseAccoutInfo = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

                if (dataBaseAccoutInfo != null)
                {
                    var response = await BusinessBase<UserBusinessFacade>.Instance.ChangeUsername(OTPcode, dataBaseAccoutInfo.evvanixId);
                    // Reset before the result is checked, so AfterResetFlow is true only after a
                    // confirmed change.
                    DataManager.AfterResetFlow = false;

                    if (response.Success)
                    {
                        // Success has two levels: the transport reported success, and the typed
                        // VerifyOTPResponse also has success set. Either failure shows the mapped
                        // error and tracks the failure step.
                        var changeUsernameResponse = JsonConvert.DeserializeObject<VerifyOTPResponse>(JsonConvert.SerializeObject(response.ResponseBody));

                        if (changeUsernameResponse.success)
                        {
                            DataManager.AfterResetFlow = true;
                            AdobeTracker.TrackEvent(true, "username_recovery_complete");
                            ShowfinishVerifyChangeUsername(activity, verifyNewUsernameView, isCbill);
                        }
                        else
                        {
                            ValidationAndroid.ShowErrorMessage(response, activity);
                            AdobeTrackerResetUsernameStepKO(response);
                        }
                    }
                    else
                    {
                        ValidationAndroid.ShowErrorMessage(response, activity);
                        AdobeTrackerResetUsernameStepKO(response);
                    }  
                }                
            }
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Non-cancelable confirmation dialog: back or an outside tap cannot close it, so the only
        /// exit is the OK button, which goes on to finishVerifyChangeUsername.
        /// </summary>
        static void ShowfinishVerifyChangeUsername(Activity activity, IVerifyNewUsernameView verifyNewUsernameView, bool isCbill)
        {
            Android.App.Dialog customDialog = new Android.App.Dialog(activity, Resource.Style.DialogThemeTransparentGreen);
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.dialog_with_cancel);
            Android.Widget.TextView message = customDialog.FindViewById<Android.Widget.TextView>(Resource.Id.tvMessageDialog);
            Android.Widget.Button okButton = customDialog.FindViewById<Android.Widget.Button>(Resource.Id.btnOptionOkDialog);

            message.Text = activity.Resources.GetString(Resource.String.modal_username_recovered);

            okButton.Text = activity.Resources.GetString(Resource.String.btn_go_home_label);
            okButton.SetTextColor(activity.Resources.GetColor(Resource.Color.modal_go_home_btn_color));
            // Dismisses before continuing, so the dialog is gone while the token refresh runs.
            okButton.Click += (sender, e) =>
            {
                customDialog.Dismiss();
                finishVerifyChangeUsername(activity, verifyNewUsernameView, isCbill);
            };
            customDialog.Window.SetStatusBarColor(Android.Graphics.Color.Transparent);
            customDialog.Show();
        }

        /// <summary>
        /// After a confirmed change, a stored AccountInfo means a signed-in user, whose session is
        /// refreshed with the new username. Without one the user is sent to login.
        /// </summary>
        static async void finishVerifyChangeUsername(Activity activity, IVerifyNewUsernameView verifyNewUsernameView, bool isCbill)
        {
            var dataBaseAccoutInfo = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

            if (dataBaseAccoutInfo != null)
            {
                await ValidationAndroid.UpdateSessionToken(activity, verifyNewUsernameView, DataManager.NewUsername);

            }
            else
            {
                verifyNewUsernameView?.NavigateToLogin();
            }
        }

        /// <summary>
        /// Refreshes the stored session after a username change. Success saves the new refresh
        /// token and username and opens the signed-in area. Failure ends the session and returns to
        /// login. With no stored UserSession nothing happens and no navigation occurs.
        /// </summary>
        public static async Task UpdateSessionToken(Activity activity, IVerifyNewUsernameView verifyNewUsernameView, string username)
        {
            var dataBase = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();

            if (dataBase != null)
            {
                // The refresh uses the first stored UserSession and the CEA region code.
                var response = await BusinessBase<UserBusinessFacade>.Instance.RefreshToken(dataBase, "CEA");

                if (response.Success)
                {
                    var createResponse = JsonConvert.DeserializeObject<DataSession>(JsonConvert.SerializeObject(response.ResponseBody));
                    // The refresh token is saved before the account username, and both are saved
                    // before NavigateToMyEvvanix.
                    ValidationUtility.UpdateRefreshToken(createResponse.refresh_token);
                    ValidationUtility.UpdateUsernameAccountInfo(username);

                    verifyNewUsernameView?.NavigateToMyEvvanix();
                }
                else
                {
                    // A failed refresh closes the session and clears the stored data before
                    // navigating, so the login screen starts without the old session.
                    ValidationUtility.CloseSession();
                    TorreZoZendetor.Droid.Modules.Utils.DataUtils.Clear();
                    verifyNewUsernameView.NavigateToLogin();
                }
            }
        }

        /// <summary>
        /// Confirms a username reset with the entered code. Like VerifyChangeUsername, it resets
        /// AfterResetFlow first and treats both transport and body success as required. Success
        /// opens the view's own modal and records the analytics success step.
        /// </summary>
        public static async void VerifyResetUsername(Activity activity, IVerifyNewUsernameView verifyNewUsernameView, string OTPcode)
        {
            LoadingDialog.ViewDialogoLoading(activity);
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse response = await Bussines.Base.BusinessBase<UserBusinessFacade>.Instance.ResetUsername(OTPcode);
                DataManager.AfterResetFlow = false;
                if (response.Success)
                {
                    var changeUsernameResponse = JsonConvert.DeserializeObject<VerifyOTPResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    if (changeUsernameResponse.success)
                    {
                        DataManager.AfterResetFlow = true;
                        AdobeTracker.TrackEvent(true, "username_recovery_complete");
                        verifyNewUsernameView.ShowModal();
                        AdobeTrackerResetUsernameStepOK();
                    }
                    else
                    {
                        ValidationAndroid.ShowErrorMessage(response, activity);
                        AdobeTrackerResetUsernameStepKO(response);
                    }
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(response, activity);
                    AdobeTrackerResetUsernameStepKO(response);
                }
            }
            LoadingDialog.CloseDialogoLoading();
        }
        /// <summary>
        /// Same completion dialog as ShowfinishVerifyChangeUsername, with the follow-up written
        /// inline: refresh the session when an AccountInfo row exists, otherwise go to login.
        /// </summary>
        static void ShowResetUsername(Activity activity, IVerifyNewUsernameView verifyNewUsernameView)
        {
            Android.App.Dialog customDialog = new Android.App.Dialog(activity, Resource.Style.DialogThemeTransparentGreen);
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.dialog_with_cancel);
            Android.Widget.TextView message = customDialog.FindViewById<Android.Widget.TextView>(Resource.Id.tvMessageDialog);
            Android.Widget.Button okButton = customDialog.FindViewById<Android.Widget.Button>(Resource.Id.btnOptionOkDialog);

            message.Text = activity.Resources.GetString(Resource.String.modal_username_recovered);

            okButton.Text = activity.Resources.GetString(Resource.String.btn_go_home_label);
            okButton.SetTextColor(activity.Resources.GetColor(Resource.Color.modal_go_home_btn_color));
            okButton.Click += async (sender, e) =>
            {
                customDialog.Dismiss();

                var dataBase = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

                if (dataBase != null)
                {
                    await ValidationAndroid.UpdateSessionToken(activity, verifyNewUsernameView, DataManager.NewUsername);
                }
                else
                {
                    verifyNewUsernameView?.NavigateToLogin();
                }
            };
            customDialog.Window.SetStatusBarColor(Android.Graphics.Color.Transparent);
            customDialog.Show();
        }

        /// <summary>
        /// Checks that the proposed new username is free, verifies the code sent earlier, and then
        /// sends a code to the new username. Every refusal clears DataManager.NewUsername, so a
        /// rejected value is not used by a later send.
        /// </summary>
        public static async void NavegationRecoverUsernameNewUsername(Activity activity, String OTPcode, IUsernameRecoveryNewUsernameView view)
        {
            LoadingDialog.ViewDialogoLoading(activity);
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                // Availability check for BR. The username it checks is not passed here.
                var response = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccountsUsernameValidation("BR");

                if (response.Success)
                {
                    var responseAccountService = JsonConvert.DeserializeObject<GetUserAccountsResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    DataManager.UserAccounts = responseAccountService;
                    // An empty user list means no account uses the new username. Only then is the
                    // code verified.
                    if (responseAccountService.Users.Length == 0)
                    {
                        var otpResponse = await BusinessBase<UserBusinessFacade>.Instance.VerifyOTP(OTPcode);
                        if (otpResponse.Success)
                        {
                            var responseOTP = JsonConvert.DeserializeObject<VerifyOTPResponse>(JsonConvert.SerializeObject(otpResponse.ResponseBody));

                            if (responseOTP.success)
                            {

                                //Enviar un OTP con datos nuevos (PROCESO INVERSO)
                                await ValidationAndroid.sendMobileOTPNoError(activity, "RESET_USERNAME_2", false);
                                // The send before this uses the variant that shows no error
                                // dialog, so navigation to the verify screen with mode RESET
                                // happens even if that send failed. The view's timer is closed
                                // afterwards.
                                view?.NavigateToVerifyUsernameActivity("RESET");
                                view?.closeTimer();
                            }
                            else
                            {
                                ValidationAndroid.ShowErrorMessage(otpResponse, activity);
                            }
                        }
                        else
                        {
                            // The code verification call failed, so the pending new username is
                            // dropped before the error is shown.
                            DataManager.NewUsername = null;
                            ValidationAndroid.ShowErrorMessage(otpResponse, activity);
                        }
                    }
                    else
                    {
                        // A non-empty list means the username is taken. The same already-exists
                        // message is used below for a failed lookup.
                        DataManager.NewUsername = null;
                        MessageActionDismissDialog.ViewDialog(activity, "Já existe uma conta com os dados inseridos, revise e tente novamente", MessageActionDismissDialog.TYPE_OK);
                    }
                }
                else
                {
                    DataManager.NewUsername = null;
                    MessageActionDismissDialog.ViewDialog(activity, "Já existe uma conta com os dados inseridos, revise e tente novamente", MessageActionDismissDialog.TYPE_OK);
                }
            }
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Resolves the contact exactly like sendMobileOTP and clears and refills VerificationID
        /// the same way. A failed send shows no dialog and leaves VerificationID empty, which
        /// callers must expect.
        /// </summary>
        public static async Task sendMobileOTPNoError(Activity activity, string process, bool isResend)
        {
            DataManager.VerificationID = "";
            if (CrossConnectivity.Current.IsConnected)
            {
                string contact = "";
                string contactType = "";
                string email = "";

                switch (process)
                {
                    case "RESET_PASSWORD":
                        contact = DataManager.resetID.Value;
                        contactType = DataManager.resetID.Key;
                        email = DataManager.resetID.Value;
                        break;
                    case "RESET_USERNAME_1":
                        foreach (var username in DataManager.usernames)
                        {
                            if (username.Key != DataManager.resetUsername.Key && username.Key != "KEYID")
                            {
                                contact = username.Value;
                            }
                        }
                        contactType = DataManager.resetUsername.Key == "PHONE" ? "EMAIL" : "PHONE";
                        email = contact;
                        process = "RESET_USERNAME";
                        break;
                    case "RESET_USERNAME_2":
                        contact = DataManager.NewUsername;
                        contactType = DataManager.resetUsername.Key;
                        email = contact;
                        process = "RESET_USERNAME";
                        break;
                    case "REGISTRATION":
                        email = DataManager.Email;
                        contactType = "PHONE";
                        contact = DataManager.Phone;
                        break;
                    case "MIGRATION":
                        email = DataManager.Email;
                        contactType = "PHONE";
                        contact = DataManager.Phone;
                        break;
                    default: break;
                }

                ServiceResponse response;
                if (contactType == "PHONE")
                {
                    contact = CrossFunctionsUniqueId.AddPrefixToPhoneBrazil(contact);
                }
                bool finished = false;
                response = await Bussines.Base.BusinessBase<UserBusinessFacade>.Instance.SendMobileOTP("BR", process, contact, contactType, email);
                if (response.Success)
                {
                    var sendOTPData = JsonConvert.DeserializeObject<SendOTPResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    DataManager.VerificationID = sendOTPData.verificationId;

                    if (isResend && !finished)
                    {
                        finished = true;
                        MessageActionDismissDialog.ViewDialog(activity, "Reenviamos o código de segurança para você.", MessageActionDismissDialog.TYPE_OK);
                    }
                }
            }
        }

        /// <summary>
        /// Change-username path for a signed-in user. It checks that DataManager.NewUsername is not
        /// already in use, sends the second-step code to it, and opens the verify screen in CHANGE
        /// mode.
        /// </summary>
        public static async void NavegationConfirmResetUsername(Activity activity, IChangeUsernameNewUsernameView changeUsernameNewUsernameview)
        {

            LoadingDialog.ViewDialogoLoading(activity);
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                // The new username must already be in DataManager.NewUsername. It is used both as
                // the lookup login and, in sendMobileOTP, as the contact.
                var response = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", false, DataManager.NewUsername);

                if (response.Success)
                {
                    var responseAccountService = JsonConvert.DeserializeObject<GetUserAccountsResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    DataManager.UserAccounts = responseAccountService;
                    if (responseAccountService.Users.Length == 0)
                    {
                        // Awaited before navigating, so VerificationID is set when the send
                        // succeeds. A failed send shows its error dialog and navigation still
                        // follows.
                        await ValidationAndroid.sendMobileOTP(activity, "RESET_USERNAME_2", false);
                        changeUsernameNewUsernameview?.NavigateToVerifyUsernameActivity("CHANGE");
                    }
                    else
                    {
                        DataManager.NewUsername = null;
                        MessageActionDismissDialog.ViewDialog(activity, "Já existe uma conta com os dados inseridos, revise e tente novamente", MessageActionDismissDialog.TYPE_OK);
                    }
                }
                else
                {
                    DataManager.NewUsername = null;
                    MessageActionDismissDialog.ViewDialog(activity, "Já existe uma conta com os dados inseridos, revise e tente novamente", MessageActionDismissDialog.TYPE_OK);
                }
            }
            LoadingDialog.CloseDialogoLoading();
        }
        /// <summary>
        /// Dialog for status 600. The secondary action dismisses it and goes to the
        /// unregistered-user screen through the stored view. The close area only dismisses it.
        /// </summary>
        static void EventDialogUnRegisteredUser(Activity activity)
        {
            Android.App.Dialog customDialog = new Android.App.Dialog(activity, Resource.Style.DialogThemeTransparentGreen);
            // Not cancelable, so one of the two handlers below is the only way to close it.
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.dialog_unregistered_user);
            LinearLayout closeLayout = customDialog.FindViewById<LinearLayout>(Resource.Id.BtnCloseLinearContainer);

            TextView exitButton = customDialog.FindViewById<TextView>(Resource.Id.unModalTextSecondaryCTA);

            exitButton.Click += (sender, e) =>
            {
                customDialog.Dismiss();
                viewUsernameRecoveryEnterDocumentView?.NavigateToUnRegisteredUser();
            };

            closeLayout.Click += (sender, e) =>
            {
                customDialog.Dismiss();
            };

            customDialog.Show();
        }
        /// <summary>
        /// One-button message dialog. type CANCEL or OK sets the button label, and any other type
        /// keeps the layout's own label. It is non-cancelable, so only the button or the close area
        /// dismisses it.
        /// </summary>
        public static void EventDialogDialogRegister(Activity activity, string message, string type)
        {
            Android.App.Dialog customDialog = null;
            if (customDialog != null)
            {
                customDialog.Dismiss();
            }
            customDialog = new Android.App.Dialog(activity, Resource.Style.DialogThemeTransparentGreen);
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.dialog_with_cancel);
            Android.Widget.TextView messageView = customDialog.FindViewById<Android.Widget.TextView>(Resource.Id.tvMessageDialog);
            Android.Widget.Button confirmButton = customDialog.FindViewById<Android.Widget.Button>(Resource.Id.btnOptionConfirmDialog);
            Android.Widget.Button okButton = customDialog.FindViewById<Android.Widget.Button>(Resource.Id.btnOptionOkDialog);
            // This button id comes from the Common_Android resources, not this app's.
            Android.Widget.Button btnOKdismiss = customDialog.FindViewById<Android.Widget.Button>(Common_Android.Resource.Id.btnOKdismiss);
            Android.Widget.LinearLayout closeLayout = customDialog.FindViewById<Android.Widget.LinearLayout>(Resource.Id.linearLayoutCancelButton);
            messageView.Text = message;
            messageView.Gravity = GravityFlags.Center;
            btnOKdismiss.SetTextColor(activity.Resources.GetColor(Resource.Color.botonIngresaColor));
            // Of the three buttons in the shared layout, only the dismiss button stays visible.
            btnOKdismiss.Visibility = ViewStates.Visible;
            okButton.Visibility = ViewStates.Gone;
            confirmButton.Visibility = ViewStates.Gone;
            switch (type)
            {
                case "CANCEL":
                    btnOKdismiss.Text = "Cancelar";
                    break;
                case "OK":
                    btnOKdismiss.Text = "Ok";
                    break;
            }
            btnOKdismiss.Click += (sender, e) =>
            {
                customDialog.Dismiss();
            };

            closeLayout.Click += (sender, e) =>
            {
                customDialog.Dismiss();
            };
            customDialog.Window.SetStatusBarColor(Android.Graphics.Color.Transparent);
            customDialog.Show();
        }
        /// <summary>
        /// Records the success screen of username recovery with a fixed set of analytics fields.
        /// </summary>
        static void AdobeTrackerResetUsernameStepOK()

        {
            var dictionary = new Dictionary<string, string>
            {
                {"digitalProperty" ,  "app" },
                {"server", "app pre-login"},
                {"language", "pt"},
                {"level1", "username recovery section"},
                {"level2" ,""},
                {"level3" ,""},
                {"copyPageName", "app:tornero:username recovery section:stepOK"},
                {"userStatus", "not logged"},
                {"processType" , "transactional"},
                {"processName", "username recovery"},
                {"userType", ""},
                {"processSubType", ""},
                {"processVersion",""},
                {"processStepName", "stepOK"},
                {"processStepNumber", "OK"},
                {"processEngagement" , "" },
                {"registrationType" , ""},
            };
            AdobeHelper.TrackScreen("app:tornero:username recovery section:stepOK", dictionary);

        }

        /// <summary>
        /// Records the failure screen of username recovery. It adds errorCode and errorMessage to
        /// the fixed fields; neither key is in the initial dictionary, so the Add calls cannot
        /// collide.
        /// </summary>
        public static void AdobeTrackerResetUsernameStepKO(ServiceResponse response)
        {
            var dictionary = new Dictionary<string, string>
                {
                    {"digitalProperty" ,  "app" },
                    {"server", "app pre-login"},
                    {"language", "pt"},
                    {"level1", "prelogin-home"},
                    {"level2" ,""},
                    {"level3" ,""},
                    {"copyPageName", "app:tornero:username recovery section:stepKO"},
                    {"userStatus", "not logged"},
                    {"processType" , "transactional"},
                    {"processName", "username recovery"},
                    {"userType", ""},
                    {"processSubType", ""},
                    {"processVersion",""},
                    {"processStepName","stepKO"},
                    {"processStepNumber", "KO"},
                    {"processEngagement" , ""},
                    {"registrationType" , ""},
                };
            // The status code is written as its decimal text, for example 20002 becomes the string
            // 20002.
            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                dictionary.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {
                dictionary.Add("errorCode", ((int)HttpStatusCode.BadRequest).ToString());
            }
            // The error text is taken from Message first, then from the ResponseBody's ToString
            // text, and only when both are empty from the fixed fallback.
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

            AdobeHelper.TrackScreen("app:tornero:username recovery section:stepKO", dictionary);
        }

        /// <summary>
        /// Message dialog for a CPF not found among customers. The visible text is the fixed string
        /// below with two tappable phrases that open pages in the browser. Unlike the other dialogs
        /// it is cancelable.
        /// </summary>
        public static void EventDialogDialogRegisterClickableCPFNotFound(Activity activity, string message, string type)
        {
            try
            {
                Android.App.Dialog customDialog = null;
                if (customDialog != null)
                {
                    customDialog.Dismiss();
                }

                customDialog = new Android.App.Dialog(activity, Resource.Style.DialogThemeTransparentGreen);
                customDialog.SetCancelable(true);
                customDialog.SetContentView(Resource.Layout.dialog_with_cancel);

                Android.Widget.TextView messageView = customDialog.FindViewById<Android.Widget.TextView>(Resource.Id.tvMessageDialog);
                Android.Widget.Button confirmButton = customDialog.FindViewById<Android.Widget.Button>(Resource.Id.btnOptionConfirmDialog);
                Android.Widget.Button emailButton = customDialog.FindViewById<Android.Widget.Button>(Resource.Id.btnOptionOkDialog);
                Android.Widget.Button okButton = customDialog.FindViewById<Android.Widget.Button>(Resource.Id.btnOptionOkDialogNoPadding);
                Android.Widget.LinearLayout closeLayout = customDialog.FindViewById<Android.Widget.LinearLayout>(Resource.Id.linearLayoutCancelButton);

                messageView.Text = message;
                messageView.Gravity = GravityFlags.Center;
                okButton.SetTextColor(activity.Resources.GetColor(Resource.Color.botonIngresaColor));
                okButton.Visibility = ViewStates.Visible;
                emailButton.Visibility = ViewStates.Gone;
                confirmButton.Visibility = ViewStates.Gone;
                switch (type)
                {
                    case "CANCEL":
                        okButton.Text = "Cancelar";
                        break;
                    case "OK":
                        okButton.Text = "Ok";
                        break;
                }

                okButton.Click += (sender, e) =>
                {
                    customDialog.Dismiss();
                };

                closeLayout.Click += (sender, e) =>
                {
                    customDialog.Dismiss();
                };

                // The two link phrases must stay word for word in this text, because their span
                // positions come from IndexOf on this same string.
                string spannableString = "CPF não identificado na nossa base de clientes. Verifique o número digitado. \u200B\r\n\r\n\u200BCaso seja um novo cliente, veja aqui como solicitar os serviços de ligação nova ou troca de titularidade.\u200B";
                var ss = new Android.Text.SpannableString(spannableString);

                // Apply linking

                string textToCheck = "ligação nova";
                string textToCheck2 = "troca de titularidade";

                // The span runs from the phrase's first character to just past its last one.
                int startIndex = spannableString.IndexOf(textToCheck);
                int endIndex = startIndex + textToCheck.Length;

                // The click span opens the page through an ACTION_VIEW intent started from the
                // calling activity. ExclusiveExclusive keeps the span from growing over text
                // inserted at its edges.
                ss.SetSpan(new CustomClickableSpan(activity.BaseContext, () =>
                {
                    Intent browserIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://www.energia.example/pt-tornero/Para_Voce/ligacao-nova.html"));
                    activity.StartActivity(browserIntent);
                }), startIndex, endIndex, SpanTypes.ExclusiveExclusive);
                // A foreground color span over the same range, matching the color
                // CustomClickableSpan sets while drawing.
                ss.SetSpan(new Android.Text.Style.ForegroundColorSpan(new Color(AndroidX.Core.Content.ContextCompat.GetColor(activity.BaseContext, Resource.Color.botonIngresaColor))), startIndex, endIndex, SpanTypes.ExclusiveExclusive);

                int startIndex2 = spannableString.IndexOf(textToCheck2);
                int endIndex2 = startIndex2 + textToCheck2.Length;

                ss.SetSpan(new CustomClickableSpan(activity.BaseContext, () =>
                {
                    Intent browserIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://www.energia.example/pt-tornero/servico/troca-de-titularidade.html"));
                    activity.StartActivity(browserIntent);

                }), startIndex2, endIndex2, SpanTypes.ExclusiveExclusive);
                ss.SetSpan(new Android.Text.Style.ForegroundColorSpan(new Color(AndroidX.Core.Content.ContextCompat.GetColor(activity.BaseContext, Resource.Color.botonIngresaColor))), startIndex2, endIndex2, SpanTypes.ExclusiveExclusive);
                messageView.TextFormatted = ss;
                // LinkMovementMethod is what sends taps inside the TextView to the clickable
                // spans. Without it the phrases would show in color but not respond.
                messageView.MovementMethod = new LinkMovementMethod();

                customDialog.Window.SetStatusBarColor(Android.Graphics.Color.Transparent);
                customDialog.Show();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Clickable text span that runs a given action on tap and draws its text in the app's
        /// button color without an underline.
        /// </summary>
        public class CustomClickableSpan : ClickableSpan
        {
            /// <summary>
            /// Kept only to resolve the color resource each time the span is drawn.
            /// </summary>
            private Android.Content.Context _baseContext;
            private readonly Action _onClick;

            public CustomClickableSpan(Android.Content.Context baseContext, Action onClick)
            {
                _onClick = onClick;
                _baseContext = baseContext;

            }

            /// <summary>
            /// The action runs on every tap. The span adds no guard against repeated taps.
            /// </summary>
            public override void OnClick(View widget)
            {
                _onClick.Invoke();
            }

            /// <summary>
            /// The base call applies the default link styling first, and the two lines after it
            /// override the underline and the color.
            /// </summary>
            public override void UpdateDrawState(Android.Text.TextPaint ds)
            {
                base.UpdateDrawState(ds);
                ds.UnderlineText = false; // Remove underline
                ds.Color = new Color(AndroidX.Core.Content.ContextCompat.GetColor(this._baseContext, Resource.Color.botonIngresaColor)); // Change text color
            }
        }

    }
}
