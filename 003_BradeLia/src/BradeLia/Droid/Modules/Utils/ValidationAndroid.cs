/*
 * Runs the Android side of password recovery, username recovery and username change, and also
 * formats document numbers, builds error and message dialogs and sends analytics steps. Most flows
 * follow the same steps: show the loading dialog, check connectivity and call UserBusinessFacade.
 * They then stop early when SSLExceptionManagerCore reports that it took the response. Otherwise
 * they parse the response body into a typed model through a JSON round trip and navigate through
 * the view interface they were given, or show a dialog. State passes between calls through static
 * DataManager fields. resetID, usernames, resetUsername and NewUsername must be set by an earlier
 * lookup before an OTP send can pick its destination, and VerificationID is cleared and then set
 * by each send. Failures reach the user through ShowErrorMessage, MessageActionDismissDialog or
 * custom full-screen dialogs, and the tracker methods report recovery steps to AdobeHelper.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Common_Android.CrossSectionalComponents.CrossViewControllers;
using Data.models.Home;
using Data.models.Request.User.Create;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername.ChangeUsernameNewUsername.IView;
using BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecoveryEnterUsername.IView;
using BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery.VerifyNewUsername.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils.Dialogs;
using BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BradeLia.Droid.Modules.Utils
{
    /// <summary>
    /// All methods are static, and the class keeps one static field, so a view reference stored by
    /// one flow is still there for later calls from any activity.
    /// </summary>
    public class ValidationAndroid
    {
        /// <summary>
        /// ClickableSpan that runs a callback on tap and draws its text in the principal color
        /// without an underline; the CPF-not-found dialog places two of these over phrases in its
        /// message.
        /// </summary>
        public class CustomClickableSpan : ClickableSpan
        {
            public CustomClickableSpan(Context baseContext, Action onClick)
            {
                _onClick = onClick;
                _baseContext = baseContext;
            }

            /// <summary>
            /// Callback run on every tap; it is set once by the constructor and, being readonly,
            /// never replaced.
            /// </summary>
            private readonly Action _onClick;

            public override void OnClick(View widget)
            {
                _onClick.Invoke();
            }

            /// <summary>
            /// Context used only to resolve the color resource each time the span is drawn.
            /// </summary>
            Context _baseContext;
            public override void UpdateDrawState(TextPaint ds)
            {
                // The base call applies the default link styling first, so the two settings after
                // it replace the underline and color it set.
                base.UpdateDrawState(ds);
                ds.UnderlineText = false;
                ds.Color = new Color(AndroidX.Core.Content.ContextCompat.GetColor(_baseContext, Resource.Color.evvanix_color_principal));
            }
        }

        /// <summary>
        /// Used by the unregistered-user dialog: the view of the last username recovery by
        /// document, set by NavigationRecoverUsername.
        /// </summary>
        static IUsernameRecoveryEnterDocumentView viewUsernameRecoveryEnterDocumentView;

        /// <summary>
        /// Maps a failed response's StatusCode to a dialog. Example: 20001 shows the expired-OTP
        /// message with an OK button, while a code not listed, such as 500, falls to the
        /// invalid-data message. Code 600 opens the unregistered-user dialog, whose action uses the
        /// view stored by NavigationRecoverUsername.
        /// </summary>
        public static void ShowErrorMessage(ServiceResponse response, Activity activity)
        {
            switch (response.StatusCode)
            {
                // Both -999 and -1 show the system-error message through the BR variant of the
                // dialog helper.
                case -999:
                    MessageActionDismissDialog.ViewDialogBR(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_SYSTEMERROR);
                    break;
                case -1:
                    MessageActionDismissDialog.ViewDialogBR(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_SYSTEMERROR);
                    break;
                case 600:
                    EventDialogUnRegisteredUser(activity);
                    break;
                case 20002:
                    MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_INVALID_OTP, MessageActionDismissDialog.TYPE_OK);
                    break;
                case 20001:
                    MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_EXPIRED_OTP, MessageActionDismissDialog.TYPE_OK);
                    break;
                case 40301:
                    MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_OTP_SERVER_FAIL, MessageActionDismissDialog.TYPE_OK);
                    break;
                // A case label must be a constant distinct from the other labels, so
                // DELETE_PROFILE cannot share a value with any of the numeric codes above.
                case CommonsConstantsBR_ZENDETOR.DELETE_PROFILE:
                    MessageActionDismissDialog.ViewDialogBR(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_DELETE_PROFILE_ERROR);
                    break;
                default:
                    MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_INVALIDDATA, MessageActionDismissDialog.TYPE_OK);
                    break;
            }
        }

        /// <summary>
        /// Password-recovery lookup without the SSL check used by NavegationRecoverPassword: it
        /// finds the accounts for the typed login and sends a reset OTP for each isEvvanixId
        /// account. Being async void, it cannot be awaited; callers see the result only through
        /// view calls and the loading dialog closing.
        /// </summary>
        public async static void VerificationUserRecoverPassword(Activity activity, string txtLoginUser, bool IsResend, IPasswordRecoveryEnterUsernameView view)
        {
            LoadingDialog.ViewDialogoLoading(activity);
            // Clearing resetID and UserAccounts before the lookup keeps values from an earlier
            // attempt from reaching sendMobileOTP.
            DataManager.resetID = new KeyValuePair<string, string>();
            DataManager.UserAccounts = new GetUserAccountsResponse();
            bool isEmail = true;
            bool showNextScreen = true;
            bool isUID = false;

            // When offline, or when GetUserAccounts fails, nothing is shown; the method only
            // closes the loading dialog at the end.
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                var response = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", false, txtLoginUser);
                if (response.Success)
                {
                    // The body is serialized and parsed again to turn the untyped ResponseBody
                    // into a GetUserAccountsResponse; the same round trip is used for every
                    // response in this class.
                    var jsonResponse = JsonConvert.SerializeObject(response.ResponseBody);
                    GetUserAccountsResponse getUserAccountsResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(jsonResponse);
                    DataManager.UserAccounts = getUserAccountsResponse;

                    if (getUserAccountsResponse.Users.Length > 0)
                    {
                        foreach (User user in getUserAccountsResponse.Users)
                        {
                            // Each matching account sends its own OTP. If several accounts match,
                            // several OTPs are sent and resetID holds the values from the last
                            // one. The first account that is not isEvvanixId stops the loop and
                            // sends the user to the unregistered screen.
                            if (user.isEvvanixId)
                            {
                                isUID = true;
                                // resetID becomes ("EMAIL", login) when the login equals the
                                // account email and ("PHONE", login) when it equals the phone; if
                                // it matches neither, the empty pair set at the start stays and is
                                // what sendMobileOTP reads.
                                if (user.usernames.email.Equals(txtLoginUser))
                                {
                                    DataManager.resetID = new KeyValuePair<string, string>("EMAIL", txtLoginUser);
                                    isEmail = true;
                                }
                                else if (user.usernames.phoneNumber == txtLoginUser)
                                {
                                    DataManager.resetID = new KeyValuePair<string, string>("PHONE", txtLoginUser);
                                    isEmail = false;
                                }
                                // Awaited inside the loop, so sends run one after another, and
                                // with RESET_PASSWORD each send reads the resetID just set above.
                                await sendMobileOTP(activity, "RESET_PASSWORD", false);
                            }
                            else
                            {
                                LoadingDialog.CloseDialogoLoading();
                                view?.NavigateToUnRegisteredUser();
                                return;
                            }
                        }
                    }
                    else
                    {
                        // An empty Users array is handled the same way as an unregistered user.
                        LoadingDialog.CloseDialogoLoading();
                        view?.NavigateToUnRegisteredUser();
                        return;
                    }
                }
            }
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Password-recovery entry point. Compared with VerificationUserRecoverPassword it adds the
        /// SSL check, sends accounts that are not isEvvanixId to an external page, and falls back
        /// to a profile lookup when no isEvvanixId account exists. When every returned account is
        /// isEvvanixId it sends an OTP for each one and then opens the in-app recovery screen.
        /// </summary>
        public static async void NavegationRecoverPassword(Activity activity, string txtLoginUser, bool IsResend, IPasswordRecoveryEnterUsernameView view)
        {
            LoadingDialog.ViewDialogoLoading(activity);
            DataManager.resetID = new KeyValuePair<string, string>();
            DataManager.UserAccounts = new GetUserAccountsResponse();
            bool isEmail = true;
            bool showNextScreen = true;
            bool isUID = false;

            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                var response = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", false, txtLoginUser);

                // RetrieveResponse returns a task whose Result is waited on here; true means the
                // SSL exception manager took over the response, so the flow ends with only the
                // loading dialog closed.
                if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                {
                    LoadingDialog.CloseDialogoLoading();
                    return;
                }

                if (response.Success)
                {
                    var jsonResponse = JsonConvert.SerializeObject(response.ResponseBody);
                    GetUserAccountsResponse getUserAccountsResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(jsonResponse);
                    DataManager.UserAccounts = getUserAccountsResponse;

                    // There is no empty-array branch here: with no users the loop does nothing,
                    // isUID stays false and the profile fallback below runs.
                    foreach (User user in getUserAccountsResponse.Users)
                    {
                        if (user.isEvvanixId)
                        {
                            isUID = true;
                            if (user.usernames.email.Equals(txtLoginUser))
                            {
                                DataManager.resetID = new KeyValuePair<string, string>("EMAIL", txtLoginUser);
                                isEmail = true;
                            }
                            else if (user.usernames.phoneNumber == txtLoginUser)
                            {
                                DataManager.resetID = new KeyValuePair<string, string>("PHONE", txtLoginUser);
                                isEmail = false;
                            }
                            // Each send clears VerificationID and then sets it, so after the loop
                            // it holds the id from the last send, or stays empty if that send
                            // failed or was taken by the SSL manager.
                            await sendMobileOTP(activity, "RESET_PASSWORD", false);
                        }
                        else
                        {
                            // A non-isEvvanixId account is sent to the external web recovery page
                            // instead of the in-app flow.
                            view?.GoToUrl("https://www.portal.example/pt/servico/RecuperarSenha.html");
                            LoadingDialog.CloseDialogoLoading();
                            return;
                        }
                    }
                }

                // Reached when no isEvvanixId account was found, including when GetUserAccounts
                // failed. If the profile exists, the user is sent to the browser reset page and
                // the in-app screen is skipped.
                if(!isUID)
                {
                    // When GetProfile does not succeed, showNextScreen stays true and the flow
                    // still opens the in-app recovery screen below.
                    ServiceResponse authResponse = await BusinessBase<UserBusinessFacade>.Instance.GetProfile(txtLoginUser, "");
                    if (authResponse.Success)
                    {
                        LoadingDialog.CloseDialogoLoading();
                        showNextScreen = false;
                        // The reset address comes from UserBusinessFacade for the "RIO" region,
                        // and the browser call is awaited before the final close of the loading
                        // dialog.
                        string url = UserBusinessFacade.GetUrlResetPasswordSFForBrazilRegions("RIO");
                        await Xamarin.Essentials.Browser.OpenAsync(new System.Uri(url));
                    }
                }

                if (showNextScreen)
                {
                    // The channel passed to the view depends only on the typed text and replaces
                    // whatever the loop set: a login containing "@" opens the email variant, and
                    // anything else, such as an 11-digit number, opens the phone variant.
                    if (isEmail = (txtLoginUser).Contains("@"))
                    {
                        isEmail = true;
                    }
                    else
                    {
                        isEmail = false;
                    }
                    view?.NavigateToPasswordRecovery(isEmail);
                }
            }
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Sends an OTP for the named process and takes the destination from DataManager state set
        /// earlier in the flow. It never opens or closes the loading dialog, so callers handle
        /// that; on a failed send it shows ShowErrorMessage's dialog.
        /// </summary>
        public static async Task sendMobileOTP(Activity activity, string process, bool isResend)
        {
            // Cleared first so that being offline, an SSL stop or a failed send leaves no id from
            // an earlier send behind.
            DataManager.VerificationID = "";
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                string phoneNumber = string.Empty;
                string contactType = string.Empty;
                string contact = string.Empty;

                // An unknown process leaves all three values empty and is still sent to the server
                // under its own name.
                switch (process)
                {
                    case "RESET_PASSWORD":
                        // For a password reset the login is both the phone number and the contact,
                        // and its key, EMAIL or PHONE, becomes the contact type.
                        phoneNumber = DataManager.resetID.Value;
                        contactType = DataManager.resetID.Key;
                        contact = DataManager.resetID.Value;
                        break;
                    case "RESET_USERNAME_1":
                        // Picks the username of the other channel from the one being reset. KEYID
                        // is skipped, since it is not a contact.
                        foreach (KeyValuePair<string, string> keyValuePair in DataManager.usernames)
                        {
                            if (keyValuePair.Key != DataManager.resetUsername.Key && keyValuePair.Key != "KEYID")
                            {
                                phoneNumber = keyValuePair.Value;
                            }
                        }
                        // The code goes to the channel other than the one being reset. Example:
                        // with usernames {EMAIL, PHONE, KEYID} and resetUsername.Key "EMAIL", the
                        // loop picks the PHONE value and the contact type is PHONE; resetting
                        // PHONE picks the EMAIL value. If several keys qualify, the last one in
                        // dictionary order wins.
                        contactType = DataManager.resetUsername.Key == "PHONE" ? "EMAIL" : "PHONE";
                        contact = phoneNumber;
                        // Both RESET_USERNAME variants go to the server as RESET_USERNAME; the
                        // suffix only chooses the destination here.
                        process = "RESET_USERNAME";
                        break;
                    case "RESET_USERNAME_2":
                        // The second step sends the code to the new username itself, using the
                        // channel of the username being replaced.
                        phoneNumber = DataManager.NewUsername;
                        contactType = DataManager.resetUsername.Key;
                        contact = phoneNumber;
                        process = "RESET_USERNAME";
                        break;
                    case "REGISTRATION":
                        // Registration and migration send to the stored phone and pass the stored
                        // email as contact, with contact type PHONE.
                        contact = DataManager.Email;
                        contactType = "PHONE";
                        phoneNumber = DataManager.Phone;
                        break;
                    case "MIGRATION":
                        contact = DataManager.Email;
                        contactType = "PHONE";
                        phoneNumber = DataManager.Phone;
                        break;
                }

                if (contactType == "PHONE")
                {
                    // Only phoneNumber goes through AddPrefixToPhoneBrazil; contact keeps the
                    // value it had before this call.
                    phoneNumber = CrossFunctionsUniqueId.AddPrefixToPhoneBrazil(phoneNumber);
                }

                bool finished = false;

                var response = await BusinessBase<UserBusinessFacade>.Instance.SendMobileOTP("BR", process, phoneNumber, contactType, contact);

                // When the SSL manager takes the response, the method returns without any dialog
                // and VerificationID stays empty.
                if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    var jsonResponse = JsonConvert.SerializeObject(response.ResponseBody);
                    SendOTPResponse responseOTP = JsonConvert.DeserializeObject<SendOTPResponse>(jsonResponse);
                    DataManager.VerificationID = responseOTP.verificationId;
                    // The confirmation dialog appears only for resends; a first send that succeeds
                    // shows nothing.
                    if (isResend)
                    {
                        if (!finished)
                        {
                            finished = true;
                            MessageActionDismissDialog.ViewDialog(activity, "Reenviamos o código de segurança para você.", MessageActionDismissDialog.TYPE_OK);
                        }
                    }
                }
                else
                {
                    ShowErrorMessage(response, activity);
                }
            }
        }

        /// <summary>
        /// Username-reset OTP sent by keyId rather than by contact address. The body always uses
        /// process RESET_USERNAME; the process argument only decides whether a failure is also
        /// tracked as a KO step. Unlike sendMobileOTP, it closes the loading dialog when a send
        /// fails.
        /// </summary>
        public static async Task sendMobileOTPKeyId(Activity activity, string process, bool isResend)
        {
            DataManager.VerificationID = "";
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                // Requires NavigationRecoverUsername to have stored a KEYID entry in
                // DataManager.usernames, because the body builder reads it by key.
                SendOTPBody body = SendOTPKeyIdBody("BR", "RESET_USERNAME");

                bool finished = false;

                var response = await BusinessBase<UserBusinessFacade>.Instance.SendMobileOTPKeyId(body);

                if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    var jsonResponse = JsonConvert.SerializeObject(response.ResponseBody);
                    SendOTPResponse responseOTP = JsonConvert.DeserializeObject<SendOTPResponse>(jsonResponse);
                    DataManager.VerificationID = responseOTP.verificationId;
                    if (isResend)
                    {
                        if (!finished)
                        {
                            finished = true;
                            MessageActionDismissDialog.ViewDialog(activity, "Reenviamos o código de segurança para você.", MessageActionDismissDialog.TYPE_OK);
                        }
                    }
                }
                else
                {
                    ShowErrorMessage(response, activity);
                    LoadingDialog.CloseDialogoLoading();
                    if (process.Equals("RESET_USERNAME_1"))
                    {
                        AdobeTrackerResetUsernameStepKO(response);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the keyId OTP request. Every call gets a fresh GUID as session id, and the
        /// contact type is the channel opposite resetUsername.Key, as in RESET_USERNAME_1. For any
        /// country other than "BR" the result is a default SendOTPBody with none of these fields
        /// set.
        /// </summary>
        private static SendOTPBody SendOTPKeyIdBody(string country, string process)
        {
            string sessionId = Guid.NewGuid().ToString();

            SendOTPBody body = new SendOTPBody();

            string contactType = "";
            string contact = "";

            // The dictionary indexer throws KeyNotFoundException when there is no KEYID entry.
            string keyId = DataManager.usernames["KEYID"];

            contactType = DataManager.resetUsername.Key == "PHONE" ? "EMAIL" : "PHONE";

            if (contactType == "PHONE")
            {
                contact = CrossFunctionsUniqueId.AddPrefixToPhoneBrazil(contact) ?? string.Empty;
            }

            if (country == "BR")
            {
                body = new SendOTPBody()
                {
                    process = process,
                    templateName = "OTP_TEMPLATE",
                    contactType = contactType,
                    language = "pt_BR",
                    channel = "EVVANIX_RJO_APP_BRA",
                    sessionId = sessionId,
                    contact = contact,
                    keyId = keyId
                };
            }

            return body;
        }

        /// <summary>
        /// Formats a digit string from the right into the grouping 00.000.000/0000-00. Example:
        /// "12345678000195" first becomes "123456780001-95"; its length 15 lies within 8 to 18, so
        /// endCut is 8 and dots go at 5 and then 2 in "12345678", giving "12.345.678/0001-95".
        /// Inputs of two characters or fewer come back unchanged, commas become dots, and a null
        /// argument throws at the Length check.
        /// </summary>
        public static string FormatCNPJ(string documentNumber)
        {
            string CNPJformated;

            CNPJformated = documentNumber;

            // Step one splits off the last two characters after a dash, so "1234567" becomes
            // "12345-67".
            if (documentNumber.Length > 2)
            { 
                int endCutCenter = documentNumber.Length - 2; 
                string cnpjFirst = documentNumber.Substring(0, endCutCenter);
                string cnpjLast = documentNumber.Substring(endCutCenter, 2); 
                cnpjFirst = cnpjFirst + "-" + cnpjLast; 
                cnpjFirst = cnpjFirst.Replace(",", "."); 
                CNPJformated = cnpjFirst; 
            } 
            // Step two runs only for results of 8 to 18 characters, that is inputs of 7 to 17; a
            // shorter result such as "1-23" from "123" is returned with just the dash.
            if (CNPJformated.Length > 7 && CNPJformated.Length <= 18)
            { 
                documentNumber = CNPJformated;

                int endCut = documentNumber.Length - 7; 
                string cnpjFirst = documentNumber.Substring(0, endCut); 
                string cnpjLast = documentNumber.Substring(endCut, 7); 
                // Dots are placed from the right of the part before the slash: one for four to six
                // characters, two for seven or more. The second insert lies left of the first, so
                // the first insert does not shift its index.
                if (endCut >= 4) 
                { 
                    int index = endCut - 3; 
                    cnpjFirst = cnpjFirst.Insert(index, "."); 
                    if (endCut >= 7) 
                    { 
                        int index2 = endCut - 6; 
                        cnpjFirst = cnpjFirst.Insert(index2, ".");
                    } 
                } 
                cnpjFirst = cnpjFirst + "/" + cnpjLast; 
                cnpjFirst = cnpjFirst.Replace(",", "."); return cnpjFirst; } 
            else { 
                return CNPJformated; }
        }

        /// <summary>
        /// Uses the same right-to-left grouping as FormatCNPJ but has no slash step. Example:
        /// "12345678901" gives endCut 9, so "123456789" gets dots at 6 and 3 and the result is
        /// "123.456.789-01"; "123456" gives "1.234-56". Inputs of two characters or fewer come back
        /// unchanged.
        /// </summary>
        public static string FormatCPF(string documentNumber)
        {
            if (documentNumber.Length > 2)
            { 
                int endCut = documentNumber.Length - 2; 
                string cpfFirst = documentNumber.Substring(0, endCut);
                string cpfLast = documentNumber.Substring(endCut, 2); 
                if (endCut >= 4) 
                { 
                    int index = endCut - 3; 
                    cpfFirst = cpfFirst.Insert(index, "."); 
                    if (endCut >= 7) 
                    { 
                        int index2 = endCut - 6; 
                        cpfFirst = cpfFirst.Insert(index2, ".");
                    } 
                } 
                cpfFirst = cpfFirst + "-" + cpfLast; 
                cpfFirst = cpfFirst.Replace(",", "."); return cpfFirst; } else { return documentNumber; 
            }
        }

        /// <summary>
        /// Stores a new personalId on the first stored AccountInfo inside a Realm write. An
        /// AccountInfo must exist, since FirstOrDefault returns null otherwise and the write
        /// callback would throw.
        /// </summary>
        public static void UpdateAccountInfo(string personalId)
        {
            var accountInfoRealm = DataManager.RealmInstance.All<AccountInfo>().ToList().FirstOrDefault();
            // Realm only accepts changes to stored objects inside Write, which is why the
            // assignments sit in this callback.
            DataManager.RealmInstance.Write(() =>
            {
                accountInfoRealm.evvanixId = accountInfoRealm.evvanixId;
                accountInfoRealm.email = accountInfoRealm.email;
                accountInfoRealm.firstName = accountInfoRealm.firstName;
                accountInfoRealm.lastName = accountInfoRealm.lastName;
                accountInfoRealm.countryCode = accountInfoRealm.countryCode;
                accountInfoRealm.phoneNumber = accountInfoRealm.phoneNumber;
                accountInfoRealm.enabled = accountInfoRealm.enabled;
                accountInfoRealm.fastRegistration = accountInfoRealm.fastRegistration;
                accountInfoRealm.personalId = personalId;

                DataManager.RealmInstance.Add(accountInfoRealm, false);
            });
        }

        /// <summary>
        /// Username recovery by document: looks up keyId accounts for the document and, for the
        /// first isEvvanixId account, fills DataManager.usernames with its EMAIL, PHONE and KEYID
        /// values before opening the recovery screen. The KEYID stored here is what
        /// SendOTPKeyIdBody reads later.
        /// </summary>
        public static async void NavigationRecoverUsername(Activity activity, string typeDocument, string txtDocument, IUsernameRecoveryEnterDocumentView view)
        {
            // Stored before any call so that a status 600 routed through ShowErrorMessage can
            // reach this view from the unregistered-user dialog.
            viewUsernameRecoveryEnterDocumentView = view;
            LoadingDialog.ViewDialogoLoading(activity);

            // Clearing first means a lookup that finds no isEvvanixId account leaves no usernames
            // from an earlier search; a null dictionary stays null.
            if(DataManager.usernames != null) DataManager.usernames.Clear();

            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                var request = PrepareGetUserAccountsRequest(txtDocument, "BR");

                var response = await BusinessBase<UserBusinessFacade>.Instance.GetUserKeyIdAccounts(request, "BR");

                if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                {
                    LoadingDialog.CloseDialogoLoading();
                    return;
                }

                if (response.Success)
                {
                    var jsonResponse = JsonConvert.SerializeObject(response.ResponseBody);
                    GetUserKeyIdAccountsResponse getUserAccountsResponse = JsonConvert.DeserializeObject<GetUserKeyIdAccountsResponse>(jsonResponse);
                    DataManager.UserKeyIdAccounts = getUserAccountsResponse;
                    // Only the first isEvvanixId account fills this dictionary.
                    Dictionary<string, string> listUsername = new Dictionary<string, string>();
                    bool isThereHaveUsernames = false;
                    if (getUserAccountsResponse.Users.Length > 0)
                    {
                        foreach (UserKeyId user in getUserAccountsResponse.Users)
                        {
                            if (user.isEvvanixId)
                            {
                            isThereHaveUsernames = true;
                                // Add throws on a duplicate key; the break after navigation keeps
                                // the loop from reaching this a second time.
                                listUsername.Add("EMAIL", user.usernames.email);
                                listUsername.Add("PHONE", user.usernames.phoneNumber);
                                listUsername.Add("KEYID", user.usernames.keyId);
                                DataManager.usernames = listUsername;
                                // Navigation runs for the first matching account only.
                                view?.NavigateToUsernameRecoveryFragment();
                                break;
                            }                         
                        }
                    }
                    // No isEvvanixId account, including an empty result, leads to the
                    // new-username screen.
                    if(!isThereHaveUsernames)
                    {
                        view?.NavigateToUsernameRecoveryNewUsername();
                    }
                    
                }
                else
                {
                    // A failed lookup is tracked as a KO step before the error dialog appears.
                    AdobeTrackerResetUsernameStepKO(response);
                    ShowErrorMessage(response, activity);
                }
            }
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Builds the query for NavigationRecoverUsername with an empty username, so the search is
        /// by personalId and its country only.
        /// </summary>
        private static GetUserAccountsRequest PrepareGetUserAccountsRequest(string personalId, string personalIdCountry)
        {
            return new GetUserAccountsRequest()
            {
                username = "",
                personalId = personalId,
                personalIdCountry = personalIdCountry
            };
        }

        /// <summary>
        /// Confirms a username change with the OTP the user typed, for the account stored in Realm.
        /// With no stored account or no connection it only closes the loading dialog. On a
        /// confirmed success it sets AfterResetFlow and shows the confirmation dialog, whose button
        /// goes on to refresh the session.
        /// </summary>
        public static async void VerifyChangeUsername(Activity activity, IVerifyNewUsernameView verifyNewUsernameView, string OTPcode, bool isCbill)
        {
            LoadingDialog.ViewDialogoLoading(activity);

            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                var account = DataManager.RealmInstance.All<AccountInfo>().ToList().FirstOrDefault();

                if (account != null)
                {
                    var response = await BusinessBase<UserBusinessFacade>.Instance.ChangeUsername(OTPcode, account.evvanixId);
                    if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                    {
                        LoadingDialog.CloseDialogoLoading();
                        return;
                    }

                    // Set to false after the SSL check and back to true only when the server
                    // confirms the OTP, so every failure path leaves it false.
                    DataManager.AfterResetFlow = false;

                    if (response.Success)
                    {
                        var jsonResponse = JsonConvert.SerializeObject(response.ResponseBody);
                        VerifyOTPResponse responseOTP = JsonConvert.DeserializeObject<VerifyOTPResponse>(jsonResponse);

                        // A successful call can still carry success false in its body; that case
                        // is handled as a failure too.
                        if (responseOTP.success)
                        {
                            DataManager.AfterResetFlow = true;
                            AdobeHelper.TrackEvent(true, "username_recovery_complete");
                            ShowfinishVerifyChangeUsername(activity, verifyNewUsernameView, isCbill);
                        }
                        else
                        {
                            AdobeTrackerResetUsernameStepKO(response);
                            ShowErrorMessage(response, activity);
                        }
                    }
                    else
                    {
                        AdobeTrackerResetUsernameStepKO(response);
                        ShowErrorMessage(response, activity);

                    }
                }
            }
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Full-screen, non-cancelable dialog, so neither back nor an outside tap closes it; the
        /// button dismisses it before finishVerifyChangeUsername starts.
        /// </summary>
        private static void ShowfinishVerifyChangeUsername(Activity activity, IVerifyNewUsernameView verifyNewUsernameView, bool isCbill)
        {

            Dialog customDialog = new Dialog(activity, Resource.Style.FullScreenDialogStyle);
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.layout_dialog_simple);
            var btn = customDialog.FindViewById<Button>(Resource.Id.btnCancelar);
            var txtContent = customDialog.FindViewById<TextView>(Resource.Id.txtContent);
            txtContent.Text = activity.Resources.GetString(Resource.String.change_username_success);
            btn.Text = activity.Resources.GetString(Resource.String.btn_go_to_myEvvanix);
            btn.SetTextColor(activity.Resources.GetColor(Resource.Color.evvanix_color_principal));
            btn.Click += (c, e) =>
            {
                customDialog.Dismiss();
                finishVerifyChangeUsername(activity, verifyNewUsernameView, isCbill);
            };
            customDialog.Window.SetStatusBarColor(Color.Transparent);
            customDialog.Show();
        }

        /// <summary>
        /// Finishes a username change after the confirmation button. The stored account is read
        /// again at tap time: without one the user goes to login, otherwise the session token is
        /// refreshed with DataManager.NewUsername.
        /// </summary>
        private static async void finishVerifyChangeUsername(Activity activity, IVerifyNewUsernameView verifyNewUsernameView, bool isCbill)
        {

            var account = DataManager.RealmInstance.All<AccountInfo>().ToList().FirstOrDefault();
            if (account != null)
            {
                if (isCbill)
                {

                    List<ListaSuministro> ListaSuministros = DataManager.RealmInstance.All<ListaSuministro>().ToList();
                    ListaSuministros.ForEach(ListaSuministro =>
                    {
                        string email = account.email;
                        string phone = account.phoneNumber;

                        if (DataManager.resetUsername.Key == "EMAIL")
                        {
                            email = DataManager.NewUsername;
                        }
                        else
                        {
                            phone = DataManager.NewUsername;
                        }
                    });
                }

                await UpdateSessionToken(activity, verifyNewUsernameView, DataManager.NewUsername);
            }
            else
            {
                verifyNewUsernameView?.NavigateToLogin();
            }
        }

        /// <summary>
        /// Refreshes the stored session for region "RIO". On success it saves the new refresh token
        /// and the new username in AccountInfo, then opens MyEvvanix; on a failed refresh it ends
        /// the session, clears DataUtils and sends the user to login. With no stored UserSession,
        /// or when the SSL manager takes the response, nothing else happens.
        /// </summary>
        public static async Task UpdateSessionToken(Activity activity, IVerifyNewUsernameView verifyNewUsernameView, string username)
        {
            var refreshTokenSession = DataManager.RealmInstance.All<UserSession>().ToList().FirstOrDefault();

            if (refreshTokenSession != null)
            {
                var response = await BusinessBase<UserBusinessFacade>.Instance.RefreshToken(refreshTokenSession, "RIO");

                if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    var jsonResponse = JsonConvert.SerializeObject(response.ResponseBody);
                    DataSession session = JsonConvert.DeserializeObject<DataSession>(jsonResponse);

                    ValidationUtility.UpdateRefreshToken(session.refresh_token);
                    ValidationUtility.UpdateUsernameAccountInfo(username);

                    verifyNewUsernameView?.NavigateToMyEvvanix();
                }
                else
                {
                    var sessionData = DataManager.RealmInstance.All<UserSession>();
                    string userIdentifier = sessionData.First().Username.Replace("@", "-");
                    ValidationUtility.CloseSession();
                    DataUtils.Clear();
                    verifyNewUsernameView.NavigateToLogin();
                }
            }
        }

        /// <summary>
        /// Confirms a username reset with the OTP. Unlike VerifyChangeUsername it needs no stored
        /// account, and on success it asks the view to show its modal instead of building a dialog
        /// here, then tracks the OK step.
        /// </summary>
        public static async void VerifyResetUsername(Activity activity, IVerifyNewUsernameView verifyNewUsernameView, string OTPcode)
        {
            LoadingDialog.ViewDialogoLoading(activity);

            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                var response = await BusinessBase<UserBusinessFacade>.Instance.ResetUsername(OTPcode);

                if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                {
                    LoadingDialog.CloseDialogoLoading();
                    return;
                }

                // Same handling as in VerifyChangeUsername: AfterResetFlow stays false unless the
                // body reports success.
                DataManager.AfterResetFlow = false;
                
                if (response.Success)
                {
                    var jsonResponse = JsonConvert.SerializeObject(response.ResponseBody);
                    VerifyOTPResponse responseOTP = JsonConvert.DeserializeObject<VerifyOTPResponse>(jsonResponse);

                    if (responseOTP.success)
                    {
                        DataManager.AfterResetFlow = true;
                        AdobeHelper.TrackEvent(true, "username_recovery_complete");
                        verifyNewUsernameView.ShowModal();
                        AdobeTrackerResetUsernameStepOK();
                    }
                    else
                    {
                        AdobeTrackerResetUsernameStepKO(response);
                        ShowErrorMessage(response, activity);
                    }
                }
                else
                {
                    AdobeTrackerResetUsernameStepKO(response);
                    ShowErrorMessage(response, activity);
                }
            }
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Reset confirmation dialog: like ShowfinishVerifyChangeUsername, but its async click
        /// handler refreshes the session itself when an account is stored and opens login
        /// otherwise.
        /// </summary>
        private static void ShowResetUsername(Activity activity, IVerifyNewUsernameView verifyNewUsernameView)
        {

            Dialog customDialog = new Dialog(activity, Resource.Style.FullScreenDialogStyle);
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.layout_dialog_simple);
            var btn = customDialog.FindViewById<Button>(Resource.Id.btnCancelar);
            var txtContent = customDialog.FindViewById<TextView>(Resource.Id.txtContent);
            txtContent.Text = activity.Resources.GetString(Resource.String.change_username_success);
            btn.Text = activity.Resources.GetString(Resource.String.btn_go_to_myEvvanix);
            btn.SetTextColor(activity.Resources.GetColor(Resource.Color.evvanix_color_principal));
            btn.Click += async (c, e) =>
            {
                customDialog.Dismiss();
                var account = DataManager.RealmInstance.All<AccountInfo>().ToList().FirstOrDefault();

                if (account != null)
                {
                    await UpdateSessionToken(activity, verifyNewUsernameView, DataManager.NewUsername);
                }
                else
                {
                    verifyNewUsernameView?.NavigateToLogin();
                }
            };
            customDialog.Window.SetStatusBarColor(Color.Transparent);
            customDialog.Show();

        }

        /// <summary>
        /// Second step of username recovery: checks that the new username is free, verifies the OTP
        /// already sent, then sends a new OTP to the new username and opens the verify screen in
        /// RESET mode. The availability call receives only the country here.
        /// </summary>
        public static async void NavegationRecoverUsernameNewUsername(Activity activity, string OTPcode, IUsernameRecoveryNewUsernameView view)
        {
            LoadingDialog.ViewDialogoLoading(activity);

            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                var response = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccountsUsernameValidation("BR");

                if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                {
                    LoadingDialog.CloseDialogoLoading();
                    return;
                }

                if (response.Success)
                {
                    var jsonResponse1 = JsonConvert.SerializeObject(response.ResponseBody);
                    GetUserAccountsResponse getUserAccountsResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(jsonResponse1);
                    DataManager.UserAccounts = getUserAccountsResponse;
                    // Zero accounts means the new username is free; a found account, or a failed
                    // lookup, clears NewUsername and shows the account-already-exists message.
                    if (getUserAccountsResponse.Users.Length <= 0)
                    {
                        var response2 = await BusinessBase<UserBusinessFacade>.Instance.VerifyOTP(OTPcode);

                        if (SSLExceptionManagerCore.RetrieveResponse(response2).Result)
                        {
                            LoadingDialog.CloseDialogoLoading();
                            return;
                        }

                        if (response2.Success)
                        {
                            var jsonResponse = JsonConvert.SerializeObject(response2.ResponseBody);
                            VerifyOTPResponse responseOTP = JsonConvert.DeserializeObject<VerifyOTPResponse>(jsonResponse);
                            if (responseOTP.success)
                            {
                                // Awaited before navigating, so VerificationID is already set when
                                // the verify screen opens; the NoError variant shows no dialog if
                                // this send fails.
                                await sendMobileOTPNoError(activity, "RESET_USERNAME_2", false);
                                view?.NavigateToVerifyUsernameActivity("RESET");
                                view?.closeTimer();
                            }
                            else
                            {
                                ShowErrorMessage(response2, activity);
                            }
                        }
                        else
                        {
                            // NewUsername is cleared when the verification call fails but kept
                            // when the body reports success false.
                            DataManager.NewUsername = null;
                            ShowErrorMessage(response2, activity);
                        }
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
        /// Uses the same destination rules as sendMobileOTP, but a failed send shows nothing and an
        /// SSL stop also closes the loading dialog. Its caller here navigates right after it,
        /// whatever the send result.
        /// </summary>
        public async static Task sendMobileOTPNoError(Activity activity, string process, bool isResend)
        {
            DataManager.VerificationID = "";
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                string phoneNumber = "";
                string contactType = "";
                string contact = "";

                switch (process)
                {
                    case "RESET_PASSWORD":
                        phoneNumber = DataManager.resetID.Value;
                        contactType = DataManager.resetID.Key;
                        contact = DataManager.resetID.Value;
                        break;
                    case "RESET_USERNAME_1":
                        foreach (KeyValuePair<string, string> keyValuePair in DataManager.usernames)
                        {
                            if (keyValuePair.Key != DataManager.resetUsername.Key && keyValuePair.Key != "KEYID")
                            {
                                phoneNumber = keyValuePair.Value;
                            }
                        }
                        contactType = DataManager.resetUsername.Key == "PHONE" ? "EMAIL" : "PHONE";
                        contact = phoneNumber;
                        process = "RESET_USERNAME";
                        break;
                    case "RESET_USERNAME_2":
                        phoneNumber = DataManager.NewUsername;
                        contactType = DataManager.resetUsername.Key;
                        contact = phoneNumber;
                        process = "RESET_USERNAME";
                        break;
                    case "REGISTRATION":
                        contact = DataManager.Email;
                        contactType = "PHONE";
                        phoneNumber = DataManager.Phone;
                        break;
                    case "MIGRATION":
                        contact = DataManager.Email;
                        contactType = "PHONE";
                        phoneNumber = DataManager.Phone;
                        break;
                }
                if (contactType == "PHONE")
                {
                    phoneNumber = CrossFunctionsUniqueId.AddPrefixToPhoneBrazil(phoneNumber);
                }

                bool finished = false;

                var response = await BusinessBase<UserBusinessFacade>.Instance.SendMobileOTP("BR", process, phoneNumber, contactType, contact);

                if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                {
                    LoadingDialog.CloseDialogoLoading();
                    return;
                }

                if (response.Success)
                {
                    var jsonResponse = JsonConvert.SerializeObject(response.ResponseBody);
                    SendOTPResponse responseOTP = JsonConvert.DeserializeObject<SendOTPResponse>(jsonResponse);
                    DataManager.VerificationID = responseOTP.verificationId;
                    if (isResend)
                    {
                        if (!finished)
                        {
                            finished = true;
                            MessageActionDismissDialog.ViewDialog(activity, "Reenviamos o código de segurança para você.", MessageActionDismissDialog.TYPE_OK);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Username change for a logged-in user: checks that DataManager.NewUsername has no
        /// account, then sends an OTP to it and opens the verify screen in CHANGE mode. A found
        /// account or a failed lookup clears NewUsername and shows the already-exists message.
        /// </summary>
        public static async void NavegationConfirmResetUsername(Activity activity, IChangeUsernameNewUsernameView changeUsernameNewUsernameview)
        {
            LoadingDialog.ViewDialogoLoading(activity);

            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                // NewUsername must be set before this call; it is both the lookup key here and,
                // through RESET_USERNAME_2, the OTP destination.
                var response = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", false, DataManager.NewUsername);

                if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                {
                    LoadingDialog.CloseDialogoLoading();
                    return;
                }

                if (response.Success)
                {
                    var jsonResponse1 = JsonConvert.SerializeObject(response.ResponseBody);
                    GetUserAccountsResponse getUserAccountsResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(jsonResponse1);
                    DataManager.UserAccounts = getUserAccountsResponse;
                    if (getUserAccountsResponse.Users.Length == 0)
                    {
                        // Uses sendMobileOTP, so a failed send shows its error dialog, and the
                        // navigation to the verify screen still follows.
                        await sendMobileOTP(activity, "RESET_USERNAME_2", false);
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
        /// Non-cancelable dialog for status 600. Its primary action dismisses the dialog and
        /// navigates through the view stored by NavigationRecoverUsername, or only dismisses when
        /// no view was stored; tapping the layout container dismisses without navigating.
        /// </summary>
        private static void EventDialogUnRegisteredUser(Activity activity)
        {
            Dialog customDialog = new Dialog(activity, Resource.Style.FullScreenDialogStyle);
            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.layout_cbill_dialog_not_registered);
            TextView txtPrimaryAction = customDialog.FindViewById<TextView>(Resource.Id.btnPrimaryRegisterAction);
            LinearLayout layoutRegisterDialog = customDialog.FindViewById<LinearLayout>(Resource.Id.LayoutRegisterDialog);

            txtPrimaryAction.Click += (c, e) =>
            {
                customDialog.Dismiss();
                viewUsernameRecoveryEnterDocumentView?.NavigateToUnRegisteredUser();
            };
            layoutRegisterDialog.Click += (c, e) =>
            {
                customDialog.Dismiss();
            };
            
            customDialog.Show();
        }

        /// <summary>
        /// Cancelable message dialog that shows only the cancel button. A type of "CANCEL" or "OK"
        /// sets that button's label, and any other type keeps the label from the layout; tapping
        /// the button or the layout container dismisses it.
        /// </summary>
        public static void EventDialogDialogRegister(Activity activity, string message, string type)
        {
            Dialog customDialog = null;
            if (customDialog != null)
            {
                customDialog.Dismiss();
            }
            customDialog = new Dialog(activity, Resource.Style.FullScreenDialogStyle);
            customDialog.SetCancelable(true);
            customDialog.SetContentView(Resource.Layout.layout_dialog);
            TextView txtContent = customDialog.FindViewById<TextView>(Resource.Id.txtContent);
            Button btnPrimary = customDialog.FindViewById<Button>(Resource.Id.btnPrimary);
            Button btnPrimaryRegisterAction = customDialog.FindViewById<Button>(Resource.Id.btnPrimaryRegisterAction);
            Button btnCancel = customDialog.FindViewById<Button>(Resource.Id.btnCancelar);
            LinearLayout layoutRegisterDialog = customDialog.FindViewById<LinearLayout>(Resource.Id.LayoutRegisterDialog);

            txtContent.Text = message;
            txtContent.Gravity = GravityFlags.Center;
            btnCancel.SetTextColor(activity.Resources.GetColor(Resource.Color.evvanix_color_principal));
            btnCancel.Visibility = ViewStates.Visible;
            btnPrimaryRegisterAction.Visibility = ViewStates.Gone;
            btnPrimary.Visibility = ViewStates.Gone;
            switch (type)
            {
                case "CANCEL":
                    btnCancel.Text = "Cancelar";
                    break;
                case "OK":
                    btnCancel.Text = "Ok";
                    break;
            }
            btnCancel.Click += (c, e) =>
            {
                customDialog.Dismiss();
            };

            layoutRegisterDialog.Click += (c, e) =>
            {
                customDialog.Dismiss();
            };

            customDialog.Window.SetStatusBarColor(Color.Transparent);
            customDialog.Show();
        }

        /// <summary>
        /// Builds the same dialog as EventDialogDialogRegister, then replaces its text with a fixed
        /// message holding two tappable phrases that open web pages. The message argument is set
        /// first but is overwritten before Show, so the fixed text is what appears.
        /// </summary>
        public static void EventDialogDialogRegisterClickableCPFNotFound(Activity activity, string message, string type)
        {          
            try
            {
                Dialog customDialog = null;
                if (customDialog != null)
                {
                    customDialog.Dismiss();
                }
                customDialog = new Dialog(activity, Resource.Style.FullScreenDialogStyle);
                customDialog.SetCancelable(true);
                customDialog.SetContentView(Resource.Layout.layout_dialog);
                TextView txtContent = customDialog.FindViewById<TextView>(Resource.Id.txtContent);
                Button btnPrimary = customDialog.FindViewById<Button>(Resource.Id.btnPrimary);
                Button btnPrimaryRegisterAction = customDialog.FindViewById<Button>(Resource.Id.btnPrimaryRegisterAction);
                Button btnCancel = customDialog.FindViewById<Button>(Resource.Id.btnCancelar);
                LinearLayout layoutRegisterDialog = customDialog.FindViewById<LinearLayout>(Resource.Id.LayoutRegisterDialog);

                txtContent.Text = message;
                txtContent.Gravity = GravityFlags.Center;
                btnCancel.SetTextColor(activity.Resources.GetColor(Resource.Color.evvanix_color_principal));
                btnCancel.Visibility = ViewStates.Visible;
                btnPrimaryRegisterAction.Visibility = ViewStates.Gone;
                btnPrimary.Visibility = ViewStates.Gone;
                switch (type)
                {
                    case "CANCEL":
                        btnCancel.Text = "Cancelar";
                        break;
                    case "OK":
                        btnCancel.Text = "Ok";
                        break;
                }
                btnCancel.Click += (c, e) =>
                {
                    customDialog.Dismiss();
                };

                layoutRegisterDialog.Click += (c, e) =>
                {
                    customDialog.Dismiss();
                };

                  // Both link phrases must appear verbatim in this text: IndexOf returns -1 for a
                  // missing phrase, and SetSpan then rejects the range.
                  string mensagemOriginal = "CPF não identificado na nossa base de clientes. Verifique o número digitado. \u200B"
                                        + "\r\n\r\n\u200B"
                                        + "Caso seja um novo cliente, veja aqui como solicitar os serviços de ligação nova ou troca de titularidade.\u200B";

                SpannableString ss = new SpannableString(mensagemOriginal);
                string termo1 = "ligação nova";
                string termo2 = "troca de titularidade";
                
                int startIndex1 = mensagemOriginal.IndexOf(termo1);
                // The end index is exclusive, so a phrase found at index i is covered from i up to
                // i plus its length; ExclusiveExclusive keeps the span from growing when text is
                // inserted at either edge.
                int endIndex1 = startIndex1 + termo1.Length;
                ss.SetSpan(new CustomClickableSpan(activity.BaseContext, () =>
                {
                    Intent browserIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://www.portal.example/pt/Para_Voce/ligacao-nova.html"));
                    activity.StartActivity(browserIntent  );                                
                }), startIndex1, endIndex1, SpanTypes.ExclusiveExclusive);
                // The ForegroundColorSpan applies the same principal color that
                // CustomClickableSpan sets when it is drawn.
                ss.SetSpan(new ForegroundColorSpan(new Color(AndroidX.Core.Content.ContextCompat.GetColor(activity.BaseContext, Resource.Color.evvanix_color_principal))), startIndex1, endIndex1, SpanTypes.ExclusiveExclusive);


                int startIndex2 = mensagemOriginal.IndexOf(termo2);
                int endIndex2 = startIndex2 + termo2.Length;
                ss.SetSpan(new CustomClickableSpan(activity.BaseContext, () =>
                {
                    Intent browserIntent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://www.portal.example/pt/servico/troca-de-titularidade.html"));
                    activity.StartActivity(browserIntent);
                }), startIndex2, endIndex2, SpanTypes.ExclusiveExclusive);
                ss.SetSpan(new ForegroundColorSpan(new Color(AndroidX.Core.Content.ContextCompat.GetColor(activity.BaseContext, Resource.Color.evvanix_color_principal))), startIndex2, endIndex2, SpanTypes.ExclusiveExclusive);

                txtContent.TextFormatted = ss;
                // LinkMovementMethod passes taps on the TextView on to the clickable spans;
                // without it the phrases would not respond.
                txtContent.MovementMethod = LinkMovementMethod.Instance;
                customDialog.Window.SetStatusBarColor(Color.Transparent);
                customDialog.Show();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reports the successful end of username recovery as a screen view with fixed fields; the
        /// keys with empty values are still sent, just left blank for this step.
        /// </summary>
        private static void AdobeTrackerResetUsernameStepOK()
        {
            Dictionary<string, string> data = new Dictionary<string, string>()
            {
                { "digitalProperty", "app" },
                { "server", "app pre-login" },
                { "language", "pt" },
                { "level1", "username recovery section" },
                { "level2", "" },
                { "level3", "" },
                { "copyPageName", "app:rio:username recovery section:stepOK" },
                { "userStatus", "not logged" },
                { "processType", "transactional" },
                { "processName", "username recovery" },                
                { "userType", "" },
                { "processSubType", "" },
                { "processVersion", "" },
                { "processStepName", "stepOK" },
                { "processStepNumber", "OK" },
                { "processEngagement", "" },
                { "registrationType", "" }
            };
            AdobeHelper.TrackScreen("app:rio:username recovery section:stepOK", data);
        }


        /// <summary>
        /// Método que captura la operación del Reset KO y guarda el mensaje
        /// </summary>
        public static void AdobeTrackerResetUsernameStepKO(ServiceResponse response)
        {

            // Sets the same keys as the OK step, with level1 "prelogin-home" and KO step names,
            // and then adds errorCode and errorMessage taken from the response.
            Dictionary<string, string> data = new Dictionary<string, string>()
            {
                { "digitalProperty", "app" },
                { "server", "app pre-login" },
                { "language", "pt" },
                { "level1", "prelogin-home" },
                { "level2", "" },
                { "level3", "" },
                { "copyPageName", "app:rio:username recovery section:stepKO" },
                { "userStatus", "not logged" },
                { "processType", "transactional" },
                { "processName", "username recovery" },
                { "userType", "" },
                { "processSubType", "" },
                { "processVersion", "" },
                { "processStepName", "stepKO" },
                { "processStepNumber", "KO" },
                { "processEngagement", "" },
                { "registrationType", "" }
            };
            // errorCode is the status code as text, or "400" when that text is empty.
            if (!string.IsNullOrEmpty(response.StatusCode.ToString()))
            {
                data.Add("errorCode", response.StatusCode.ToString());
            }
            else
            {
                data.Add("errorCode", 400.ToString());
            }
            // errorMessage takes the first non-empty of the response message and the response body
            // text, and otherwise falls back to the fixed "Sin Información".
            if (!string.IsNullOrEmpty(response.Message))
            {
                data.Add("errorMessage", response.Message);
            }
            else if (!string.IsNullOrEmpty(response.ResponseBody.ToString()))
            {
                data.Add("errorMessage", response.ResponseBody.ToString());
            }
            else
            {
                data.Add("errorMessage", "Sin Información");
            }
            // Sent through AdobeHelper.TrackScreen under the same page name that the OK step uses.
            AdobeHelper.TrackScreen("app:rio:username recovery section:stepOK", data);
        }

    }
}
