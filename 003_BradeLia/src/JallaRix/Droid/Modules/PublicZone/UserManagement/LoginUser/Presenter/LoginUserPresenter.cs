/*
 * Drives the login screen by checking the login field as e-mail or phone and the password to
 * enable the button, then running the login chain through UserBusinessFacade. A successful login
 * stores the session in DataManager, looks up account info and checks consents, first on the app
 * channel, then on the web channel, then by updating them. It then synchronizes the account before
 * opening home. A 444 status instead starts the legacy-user path, which fills migration data and
 * chooses reverse merge or completion. Every service result first passes
 * SSLExceptionManagerCore.RetrieveResponse, and failures go to ShowErrorMessage for a dialog and a
 * loginKO analytics event.
 */
using System;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Google.Android.Material.TextField;
using JallaRix.Droid.Modules.Core;
using Plugin.Connectivity;
using Newtonsoft.Json;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.models.Request.User.Retrieve;
using Bussines.Base;
using Bussines.Facade;
using Data.models.Response.User.Create;
using System.Collections.Generic;
using JallaRix.Droid.Modules.AdobeAnalytics;
using Data.services.Result;
using System.Linq;

using Common.functions;
using JallaRix.Droid.Modules.SSLExceptionManager;
using Firebase.Messaging;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.LoginUser.Presenter
{
    /// <summary>
    /// Presenter for ILoginUserView. Its only fields are the view and the e-mail pattern; all login
    /// state produced along the chain (session, tokens, accounts, migration data) is written to
    /// DataManager, so later steps read what earlier steps stored there.
    /// </summary>
    class LoginUserPresenter : BasePresenter
    {
        private Regex EmailRegex = new Regex(@"^([a-zA-Z0-9.\-_!#$%&’*+/=?^`{|}~àèìòùäëïöüáéíóúãõâêîôûç]){2,64}@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");

        /// <summary>
        /// Set in the constructor and cleared by OnDestroy, so async steps that resume after the
        /// screen is gone see null; that is why UI calls use the null-conditional operator.
        /// </summary>
        private IView.ILoginUserView view;

        public LoginUserPresenter(IView.ILoginUserView loginview)
        {
            view = loginview;
        }

        public override void OnDestroy()
        {
            // Clearing the reference makes later null-conditional view calls from pending service
            // callbacks do nothing instead of reaching a destroyed screen.
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            // BasePresenter hook; here it only asks the view to open its SSL alert screen, if the
            // view is still attached.
            view?.NavigateToSslAlert();
        }

        /// <summary>
        /// Login user
        /// </summary>
        public async void OnLoginButtonUniqueIDClicked(bool isphone)
        {
            // In phone mode the field read by GetEmail holds the number, and the login sent to the
            // service is the country value joined to it, passed through CleanupPrefix.
            if (isphone)
            {
                view?.ShowLoadingDialog();
                string country = view?.GetCountry() + view?.GetEmail();
                string password = view?.GetPassword();
                // CallServiceLogin is not awaited, so UpdateIsPhone runs as soon as the request
                // has started, before the login result arrives.
                CallServiceLogin(CrossFunctionsUniqueId.CleanupPrefix(country), password);

                ValidationUtility.UpdateIsPhone(view.GetIsPhone());
            }
            else
            {
                view?.ShowLoadingDialog();
                string email = view?.GetEmail();
                string password = view?.GetPassword();
                CallServiceLogin(email, password);
            }
        }

        /// <summary>
        /// Routes the login result four ways: SSL handling stops everything, success runs the
        /// account and consent chain, status 444 starts the legacy migration, and anything else
        /// shows an error. The loading dialog opened by the caller is hidden at the end of each
        /// route.
        /// </summary>
        public async void CallServiceLogin(string txtLoginUser, string txtLoginPassword)
        {
            var result = await BusinessBase<UserBusinessFacade>.Instance.LoginUser(txtLoginUser, txtLoginPassword, "CEA");
            // Stored before the result is inspected, so DataManager.Email holds the typed login
            // whatever the outcome.
            DataManager.Email = txtLoginUser;
            // A true result means the SSL manager took over this response; the dialog is hidden
            // and no further step runs.
            if (SSLExceptionManagerCore.RetrieveResponse(result, this).Result)
            {
                view?.HideLoadingDialog();
                return;
            }
            else if (result.Success)
            {
                // ResponseBody is serialized back to JSON and deserialized into the typed model;
                // every response in this class is converted with the same round trip.
                Data.models.Response.User.Create.DataSession response = JsonConvert.DeserializeObject<Data.models.Response.User.Create.DataSession>(JsonConvert.SerializeObject(result.ResponseBody));
                DataManager.SessionData = response;
                DataManager.FromUserManagement = true;
                DataManager.SocialLogin = false;

                GetProfileBody getProfileBody = new GetProfileBody();

                // The refresh token from the session becomes the UserSession password in
                // SearchAccountInfo; the social e-mail is empty because this is a credential
                // login.
                await SearchAccountInfo(response.refresh_token, getProfileBody, "", txtLoginUser, txtLoginPassword);

                // A nested step may have stopped on an SSL response without telling this method;
                // checking the running process here keeps the topic subscription from happening in
                // that case.
                if (SSLExceptionManagerCore.IsRunningProcess())
                {
                    view?.HideLoadingDialog();
                    return;
                }              

                string topic = txtLoginUser.Replace("@", "-");
                FirebaseMessaging.Instance.SubscribeToTopic(topic);
            }
            else if (result.StatusCode == 444)
            {
                // On 444 the response body is the migration token string, and the typed
                // credentials are kept in DataManager beside it; GetLegacyUser reads the token
                // from there, so these assignments must come first.
                DataManager.MigrationToken = (string)result.ResponseBody;
                DataManager.UserRefreshToken = txtLoginUser;
                DataManager.PwdRefreshToken = txtLoginPassword;

                await GetLegacyUser();
            }
            else
            {
                ShowErrorMessage(result);
            }
            // Reached after the success, 444 and generic error routes; the SSL route returned
            // earlier after hiding the dialog itself.
            view?.HideLoadingDialog();
        }

        /// <summary>
        /// Looks up the account for the typed credentials with country "BR", stores the first
        /// account, builds the UserSession and continues to the consent check. With no connection
        /// it returns without a call or a message.
        /// </summary>
        public async Task SearchAccountInfo(string refresh_token, GetProfileBody getProfileBody, string socialemail, string txtLoginUser, string txtLoginPassword)
        {
            var isConnected = CrossConnectivity.Current.IsConnected;

            if (isConnected)
            {
                var result = await BusinessBase<UserBusinessFacade>.Instance.SearchAccountInfo(txtLoginUser, txtLoginPassword, socialemail, "BR");

                if (SSLExceptionManagerCore.RetrieveResponse(result, this).Result)
                {
                    return;
                }
                else if (result.Success)
                {
                    SearchAccountResponse response = JsonConvert.DeserializeObject<SearchAccountResponse>(JsonConvert.SerializeObject(result.ResponseBody));

                    // Only the first returned account is used, both for the stored account info
                    // and for the session and consent steps that follow.
                    ValidationUtility.SaveAccountInfo(response.accounts[0], "BR");
                    DataManager.AccountInfoResponse = response.accounts[0];

                    // Username is the account e-mail, Password carries the refresh token, and the
                    // typed login and password are kept separately. CheckUserConsents reads this
                    // back from DataManager.UserSession, so it must be stored before that call.
                    UserSession userSession = new UserSession
                    {
                        Username = response.accounts[0].email,
                        Password = refresh_token,
                        userData = getProfileBody,
                        UsernameLogin = txtLoginUser,
                        PasswordLogin = txtLoginPassword,
                    };

                    DataManager.UserSession = userSession;

                    await CheckUserConsents(response.accounts[0]);
                }
                else
                {
                    ShowErrorMessage(result);
                }
            }
        }


        /// <summary>
        /// Decides among three outcomes: both app consents given leads to saving the session and
        /// synchronizing, both web consents given leads to updating consents and then the same, and
        /// otherwise the user is sent to consent completion. Offline, it returns without doing
        /// anything.
        /// </summary>
        private async Task CheckUserConsents(AccountInfoResponse account)
        {
            bool app_per_LT = false;
            bool app_per_P = false;
            var isConnected = CrossConnectivity.Current.IsConnected;

            if (isConnected)
            {
                // Consultar consentimentos do usuario                
                var result = await BusinessBase<UserBusinessFacade>.Instance.RetrieveUserConsents(account.evvanixId);

                if (SSLExceptionManagerCore.RetrieveResponse(result, this).Result)
                {
                    return;
                }
                else if (result.Success)
                {
                    RetrieveConsentsResponse consentsResponse = JsonConvert.DeserializeObject<RetrieveConsentsResponse>(JsonConvert.SerializeObject(result.ResponseBody));
                    foreach (var consent in consentsResponse.Consents)
                    {
                        // Group and Id are compared as parsed integers, so "076" counts as 76. A
                        // consent raises its flag only when Given is true; a matching but not
                        // given entry leaves the flag false.
                        if ((int.Parse(consent.Group) == int.Parse("76") && (int.Parse(consent.Id) == int.Parse("121"))) && consent.Given)
                        {
                            app_per_LT = true;
                        }
                        else if ((int.Parse(consent.Group) == int.Parse("76") && (int.Parse(consent.Id) == int.Parse("122"))) && consent.Given == true)
                        {
                            app_per_P = true;
                        }
                    }
                    bool webConsent1 = false;
                    bool webConsent2 = false;
                    // The web channel is queried only when at least one app flag is false.
                    // Example: app_per_LT true, app_per_P false and a failed web query leave both
                    // web flags false, so the code falls to the completion branch below.
                    if (!(app_per_LT && app_per_P))
                    { 
                        // Consultar consentimentos web como fallback
                        result = await BusinessBase<UserBusinessFacade>.Instance.RetrieveUserConsentsForWebChannel(account.evvanixId);

                        if (SSLExceptionManagerCore.RetrieveResponse(result, this).Result)
                        {
                            return;
                        }
                        else if (result.Success)
                        {
                            RetrieveConsentsResponse webConsentsResponse = JsonConvert.DeserializeObject<RetrieveConsentsResponse>(JsonConvert.SerializeObject(result.ResponseBody));
                            foreach (var webConsent in webConsentsResponse.Consents)
                            {
                                if ((int.Parse(webConsent.Group) == int.Parse("57") && (int.Parse(webConsent.Id) == int.Parse("71"))) && webConsent.Given)
                                {
                                    webConsent1 = true;
                                }
                                else if ((int.Parse(webConsent.Group) == int.Parse("57") && (int.Parse(webConsent.Id) == int.Parse("82"))) && webConsent.Given == true)
                                {
                                    webConsent2 = true;
                                }
                            }
                        }
                    }

                    // Both app consents win even if the web flags were never read; the session is
                    // saved with an empty last argument before synchronization opens home.
                    if (app_per_P && app_per_LT)
                    {
                        ValidationUtility.SaveUserSession(DataManager.UserSession.Username, DataManager.UserSession.Password, DataManager.UserSession.userData, "");
                        await SalesforceSynchronization(account);
                        return;
                    }
                    else if (webConsent1 && webConsent2)
                    {
                        // Atualizar consentimentos
                        result = await BusinessBase<UserBusinessFacade>.Instance.UpdateUserConsents(account.evvanixId);

                        // If the update is not confirmed by both the service result and the
                        // success field of the body, the method ends with no navigation; control
                        // returns to CallServiceLogin, which subscribes the topic and hides the
                        // dialog, leaving the login screen shown.
                        if (SSLExceptionManagerCore.RetrieveResponse(result, this).Result)
                        {
                            return;
                        }

                        if (result.Success && JsonConvert.DeserializeObject<VerifyOTPResponse>(JsonConvert.SerializeObject(result.ResponseBody)).success)
                        {
                            ValidationUtility.SaveUserSession(DataManager.UserSession.Username, DataManager.UserSession.Password, DataManager.UserSession.userData, "");
                            await SalesforceSynchronization(account);
                            return;
                        }
                    }
                    else
                    {
                        // Reads the first AccountInfo stored in the Realm instance to pick the
                        // completion route below.
                        AccountInfo accountInfo = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
                        // With a personalId the user completes consents directly. Without one, the
                        // evvanixId is kept in DataManager and cleared in storage before the
                        // preregister flow.
                        if (!String.IsNullOrEmpty(accountInfo.personalId))
                            view?.NavigateToCompletionConsent();
                        else
                        {
                            DataManager.EvvanixIDCompletionConsent = accountInfo.evvanixId;
                            ValidationUtility.UpdateEvvanixId("");
                            view?.NavigateToCompletionConsentWithPreregister();
                        }
                    }
                }
                else
                {
                    ShowErrorMessage(result);
                }
            }
        }

        /// <summary>
        /// Calls CreateNewAccountUniqueId and opens home. Tracing the branches: SSL handling
        /// returns with no navigation; a failure with a status other than 15 opens home and clears
        /// the flag; success, a failure with status 15, or no connection open home through the
        /// flag. Each non-SSL path therefore navigates exactly once.
        /// </summary>
        public async Task SalesforceSynchronization(AccountInfoResponse accountResponse)
        {
            bool openPrivateArea = true;
            var isConnected = CrossConnectivity.Current.IsConnected;

            if (isConnected)
            {
                var result = await BusinessBase<UserBusinessFacade>.Instance.CreateNewAccountUniqueId(accountResponse);

                if (SSLExceptionManagerCore.RetrieveResponse(result, this).Result)
                {
                    return;
                }
                else if (!result.Success)
                {
                    if (result.StatusCode != 15)
                    {
                        openPrivateArea = false;
                        view?.NavigateToHome();
                    }
                }
            }

            if (openPrivateArea)
                view?.NavigateToHome();
        }

        /// <summary>
        /// Fetches the user accounts with the second argument true and either builds the merge list
        /// and opens the merge screen, or opens home when one or no user comes back.
        /// </summary>
        public async Task CheckMergeAccounts()
        {
            var isConnected = CrossConnectivity.Current.IsConnected;

            if (isConnected)
            {
                var result = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", true);

                if (SSLExceptionManagerCore.RetrieveResponse(result, this).Result)
                {
                    return;
                }
                else if (result.Success)
                {
                    GetUserAccountsResponse response = JsonConvert.DeserializeObject<GetUserAccountsResponse>(JsonConvert.SerializeObject(result.ResponseBody));

                    DataManager.UserAccounts = response;

                    // Merge is offered only when more than one user is returned. Only users whose
                    // isEvvanixId is false are listed.
                    if (response.Users.Length > 1)
                    {
                        // The migration token and the previous merge list are cleared first, so a
                        // repeated call rebuilds the list without duplicates.
                        DataManager.MigrationToken = "";
                        DataManager.MergeAccounts.Clear();

                        foreach (var user in response.Users)
                        {
                            if (user.isEvvanixId == false)
                            {
                                Account account = new Account();

                                // The username is taken from e-mail, then phone number, then
                                // alphanumeric, whichever is first non-empty; if all three are
                                // empty, the account is added with no username.
                                if (!string.IsNullOrEmpty(user.usernames.email))
                                {
                                    account.username = user.usernames.email;
                                }
                                else if (!string.IsNullOrEmpty(user.usernames.phoneNumber))
                                {
                                    account.username = user.usernames.phoneNumber;
                                }
                                else if (!string.IsNullOrEmpty(user.usernames.alphaNumeric))
                                {
                                    account.username = user.usernames.alphaNumeric;
                                }

                                account.legacyChannel = user.legacyChannel;
                                DataManager.MergeAccounts.Add(account);
                            }
                        }
                        view?.NavigateToMerge();
                    }
                    else
                    {
                        view?.NavigateToHome();
                    }
                }
                else
                {
                    ShowErrorMessage(result);
                }
            }
        }

        /// <summary>
        /// Uses the migration token stored by the 444 branch of CallServiceLogin, so it only works
        /// after that assignment. It builds DataManager.UserDataMigration from the legacy response,
        /// then checks the user's accounts.
        /// </summary>
        private async Task GetLegacyUser()
        {
            var user = new GetLegacyUserRequest
            {
                token = DataManager.MigrationToken
            };

            var result = await BusinessBase<UserBusinessFacade>.Instance.GetLegacyUser(user);

            if (SSLExceptionManagerCore.RetrieveResponse(result, this).Result)
            {
                view?.HideLoadingDialog();
                return;
            }
            else if (result.Success)
            {
                GetLegacyUserResponse response = JsonConvert.DeserializeObject<GetLegacyUserResponse>(JsonConvert.SerializeObject(result.ResponseBody));
                GetLegacyUserData userData = new GetLegacyUserData()
                {
                    legacyUserId = response.legacyUserId
                };

                // Empty or any of the listed Brazil spellings become "BR"; anything else passes
                // through, so "ARG" stays "ARG". The comparison is case-sensitive, so "Brasil" is
                // kept as written.
                if (String.IsNullOrEmpty(response.country) || response.country == "BRA" || response.country == "BRASIL" || response.country == "BRAZIL" || response.country == "BR")
                {
                    userData.countryCode = "BR";
                }
                else
                {
                    userData.countryCode = response.country;
                }


                // Claims are applied in order. A username that is not a valid e-mail fills
                // personalId only while it is still empty, but a later personalId claim overwrites
                // it. For example username "12345" followed by personalId "999" ends with "999".
                foreach (var claim in response.claims)
                {
                    switch (claim.name)
                    {
                        case "personalId":
                            userData.personalId = claim.value;
                            break;
                        case "personalIdCountry":
                            // "BR" itself is not listed but passes through unchanged in the else
                            // branch, giving the same result.
                            if (claim.value == "BRA" || claim.value == "BRAZIL" || claim.value == "BRASIL")
                            {
                                userData.personalIdCountry = "BR";
                            }
                            else
                            {
                                userData.personalIdCountry = claim.value;
                            }
                            break;
                        case "username":
                            if (IsEmailValid(claim.value))
                            {
                                userData.email = claim.value;
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(userData.personalId))
                                {
                                    userData.personalId = claim.value;
                                }
                            }
                            break;
                        case "firstName":
                            userData.firstName = claim.value;
                            break;
                        case "lastName":
                            userData.lastName = claim.value;
                            break;
                    }
                }
                DataManager.UserDataMigration = userData;

                // Runs only after UserDataMigration is stored, so the completion screen opened
                // from GetUserAccounts can read it.
                await GetUserAccounts("BR");
            }
            else
            {
                ShowErrorMessage(result);
            }
        }

        /// <summary>
        /// Queries accounts with country "BR" and the second argument false, records the Evvanix
        /// account if one exists, and picks reverse merge or completion.
        /// </summary>
        private async Task GetUserAccounts(string countryCode)
        {
            var isConnected = CrossConnectivity.Current.IsConnected;

            if (isConnected)
            {
                var result = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", false);
                if (SSLExceptionManagerCore.RetrieveResponse(result, this).Result)
                {
                    view?.HideLoadingDialog();
                    return;
                }
                else if (result.Success)
                {
                    GetUserAccountsResponse response = JsonConvert.DeserializeObject<GetUserAccountsResponse>(JsonConvert.SerializeObject(result.ResponseBody));
                    DataManager.UserAccounts = response;
                    bool isEvvanix = false;
                    Account evvanixAccount = new Account();

                    // If several users are Evvanix ones, each overwrites UniqueIDAccount and the
                    // last one is kept. Unlike CheckMergeAccounts, the final fallback assigns
                    // alphaNumeric even when it is empty, and a missing legacy channel gets a
                    // fixed default.
                    foreach (var user in response.Users)
                    {
                        if (user.isEvvanixId)
                        {
                            isEvvanix = true;
                            if (!string.IsNullOrEmpty(user.usernames.email))
                            {
                                evvanixAccount.username = user.usernames.email;
                            }
                            else if (!string.IsNullOrEmpty(user.usernames.phoneNumber))
                            {
                                evvanixAccount.username = user.usernames.phoneNumber;
                            }
                            else
                            {
                                evvanixAccount.username = user.usernames.alphaNumeric;
                            }

                            if (!string.IsNullOrEmpty(user.legacyChannel))
                            {
                                evvanixAccount.legacyChannel = user.legacyChannel;
                            }
                            else
                            {
                                evvanixAccount.legacyChannel = "EVVANIX_GOI_APP_BRA";
                            }

                            DataManager.UniqueIDAccount = evvanixAccount;
                        }
                    }

                    // A Evvanix user with exactly one account matches neither branch, so nothing
                    // is opened here and the caller only hides the dialog.
                    if (isEvvanix && response.Users.Length > 1)
                    {
                        view?.NavigateToReverseMerge();
                    }
                    else if (!isEvvanix)
                    {
                        // The migration flag is set before navigating, for the completion flow to
                        // read.
                        DataManager.IsMigratrionProcess = true;
                        view?.NavigateToCompletion();
                    }
                }
                else
                {
                    ShowErrorMessage(result);
                }
            }
        }

        /// <summary>
        ///  Email Input changes its value on edit text
        /// </summary>
        public void OnEmailChanged(bool phone, TextInputLayout textInputLayout)
        {
            // An empty field hides the error in both modes, so a field the user has not typed in
            // yet is not marked invalid.
            if(phone)
            {
                if (true == IsPhoneValid(view?.GetEmail(), view?.GetCountry()) || string.IsNullOrEmpty(view?.GetEmail()))
                {
                    view?.HideEmailError(textInputLayout);
                }
                else
                {
                    view?.ShowEmailError("Celular login inválido", textInputLayout);
                }
            }
            else
            {
                if (true == IsEmailValid(view?.GetEmail()) || string.IsNullOrEmpty(view?.GetEmail()))
                {
                    view?.HideEmailError(textInputLayout);
                }
                else
                {
                    view?.ShowEmailError("E-mail login inválido", textInputLayout);
                }
            }
        }

        /// <summary>
        ///   Check if email is valid or not
        /// </summary>
        /// <param name="email">User email</param>
        public bool IsEmailValid(string email)
        {
            // Null or whitespace returns false before matching, since Regex.IsMatch throws on a
            // null input.
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            return EmailRegex.IsMatch(email);
        }

        public bool IsPhoneValid(string phone, string country)
        {
            // Delegates to the shared helper, which checks the number without its prefix against
            // the selected country.
            return CrossFunctionsUniqueId.ValidatePhoneWithoutPrefix(phone, country);
        }

        /// <summary>
        ///    Check all fields to know when button
        ///    login should be enable or disable
        /// </summary>
        public void ValuesHaveChanged()
        {
            // The field is accepted as either an e-mail or a phone number regardless of the mode
            // used at login, so in phone mode a valid e-mail still enables the button.
            bool loginValid = IsEmailValid(view?.GetEmail()) || IsPhoneValid(view?.GetEmail(), view?.GetCountry());

            if (loginValid && IsPasswordValid())
            {
                view?.EnableSubmitButton();
            }
            else
            {
                view?.DisableSubmitButton();
            }
        }

        /// <summary>
        /// Button to go to recover password view
        /// </summary>
        public void OnRecoverPasswordButtonClicked()
        {
            view?.NavigateToPasswordRecovery();
        }

        public void OnRecoverUsernameButtonClicked()
        {
            view?.NavigateToUserRecovery();
        }

        /// <summary>
        /// Check if the password is valid
        /// </summary>
        private bool IsPasswordValid()
        {
            string password = view?.GetPassword();

            if (password == null)
            {
                return false;
            }

            // Any non-empty password counts as valid; there is no length or content rule beyond
            // that.
            return password.Length > 0;
        }

        private void ShowErrorMessage(ServiceResponse response)
        {
            string title = string.Empty;
            string buttonText = string.Empty;

            // -999 and -1 show the login error dialog with view-provided texts; every other code,
            // including service-specific ones, goes to the view's invalid data error.
            switch (response.StatusCode)
            {
                case -999:

                    title = view?.ErrorSystemError();
                    buttonText = view?.AgreeTextButton();
                    view?.ShowLoginErrorDialog(title, buttonText);

                    break;

                case -1:
                    title = view?.ErrorInternetConection();
                    buttonText = view?.AgreeTextButton();
                    view?.ShowLoginErrorDialog(title, buttonText);
                    break;

                default:
                    view?.InvalidDataError();
                    break;

            }

            // The analytics event is sent for every error, after whichever message was shown, with
            // the status code as text and fixed login nature and user type.
            var event_parameters = new Dictionary<string, string>();

            event_parameters.Add("errorCode", response.StatusCode.ToString());
            event_parameters.Add("loginNature", "strong");
            event_parameters.Add("userType", "private");

            // An empty or null service message is replaced by a fixed text, so the errorMessage
            // parameter is always present.
            if (!String.IsNullOrEmpty(response.Message))
            {
                event_parameters.Add("errorMessage", response.Message);
            }
            else
            {
                event_parameters.Add("errorMessage", "Ocorreu um erro");
            }
            AdobeHelper.TrackEventLogin("loginKO", event_parameters);
        }
    }
}
