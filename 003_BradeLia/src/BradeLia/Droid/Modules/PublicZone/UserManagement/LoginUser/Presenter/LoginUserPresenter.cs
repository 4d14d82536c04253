/*
 * Runs the login screen's checks and the chain of service calls that follow a submit. Field checks
 * turn the submit button and inline errors on or off. After a successful login, the session is
 * stored in DataManager, the account is looked up, two consent lists are checked, the account is
 * synchronized, and the user is routed to home, merge or consent completion. A 444 status starts
 * legacy migration instead, which routes to reverse merge or completion. Each step stops when
 * RetrieveResponse reports true, hands failures to ShowErrorMessage, and passes state on through
 * DataManager properties such as SessionData, UserSession, MigrationToken and MergeAccounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.services.Result;
using BradeLia.Droid.Modules.PublicZone.UserManagement.SocialLogin.Fragment;
using Firebase.Messaging;
using Google.Android.Material.TextField;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using static Common.functions.CrossFunctionsUniqueId;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.services.Result;
using Data.models.Session;
using Data.models.Request.User.Create;
using BradeLia.Droid.Modules.PublicZone.UserManagement.LoginUser.IView;
using Plugin.Connectivity;
using Data.models.Request.User.Retrieve;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.SSLExceptionManager;
using Bussines.Base;
using Android.Content;
using Autofac;
using Bussines.Facade;
using Common.functions;
using Data.models.Response;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.SSLExceptionManager;
using Newtonsoft.Json;
using Plugin.Connectivity;
using static Bussines.Facade.UserBusinessFacade;
using static Common.functions.CrossFunctionsUniqueId;
using static BradeLia.Droid.Modules.SSLExceptionManager.SSLExceptionManagerCore;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.AdobeAnalytics;
using Android.Widget;
using Data.models.Response;
using System.Runtime.InteropServices;
using Microsoft.IdentityModel.Tokens;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.LoginUser.Presenter
{
    /// <summary>
    /// Overrides OnDestroy and ShowSslExceptionAlert from BasePresenter and reaches the screen only
    /// through the ILoginUserView given to its constructor.
    /// </summary>
    class LoginUserPresenter : BasePresenter
    {
        /// <summary>
        /// Every call on the view uses ?. so that once OnDestroy clears it, service calls still in
        /// flight finish without touching the screen.
        /// </summary>
        private ILoginUserView view;

        readonly Regex EmailRegex = new Regex(@"^([a-zA-Z0-9.\-_!#$%&’*+/=?^`{|}~àèìòùäëïöüáéíóúãõâêîôûç]){2,64}@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");

        public LoginUserPresenter(ILoginUserView loginview)
        {
            view = loginview;

        }
        public override void OnDestroy()
        {
            // Clearing the view makes every later view?. call a no-op, because awaited service
            // calls started before destroy can complete afterwards.
            view = null;
        }
        /// <summary>
        /// async void click handler, so callers cannot await it. isphone decides whether the
        /// username is the country field plus the number or the email field as typed.
        /// </summary>
        public async void  OnLoginButtonUniqueIDClicked(bool isphone)
        {
            if(isphone)
            {
                // Shown first; CallServiceLogin hides it again on each of its return paths.
                view?.ShowLoadingDialog();
            
                var country = view?.GetCountry();
                var Tel = view?.GetEmail();
                // Plain string concatenation, so a null from either field (for example after the
                // view is cleared) contributes an empty string.
                var txtLoginUser = country+Tel;

                var txtLoginPassword = view?.GetPassword();
        
                // The joined number passes through CleanupPrefix before login. CallServiceLogin is
                // not awaited, so the check below runs as soon as that call reaches its first
                // await, before the login result is known.
                CallServiceLogin(CleanupPrefix(txtLoginUser), txtLoginPassword);
            
                if (IsRunningProcess())
                {
                    return;
                }
                // The phone flag is stored here only in phone mode. In email mode it is stored by
                // CallServiceLogin after a successful login, from the view's GetIsPhone.
                ValidationUtility.UpdateIsPhone(isphone);

            }else{
                
                view?.ShowLoadingDialog();

                var txtLoginUser =  view?.GetEmail();
     
                var txtLoginPassword = view?.GetPassword();
        
                // Email mode sends the field unchanged, with no prefix cleanup.
                CallServiceLogin(txtLoginUser, txtLoginPassword);
            }
            
        }
        
        
            /// <summary>
            /// Sends the login and branches on the result. Success continues into
            /// SearchAccountInfo, status 444 into GetLegacyUser, and anything else into
            /// ShowErrorMessage. Every return path hides the loading dialog.
            /// </summary>
            public async void CallServiceLogin(string txtLoginUser, string txtLoginPassword)
        {
            // The login call passes the fixed "RIO" argument, while the later lookups in this
            // chain pass "BR".
            ServiceResponse response = await UserBusinessFacade.Instance.LoginUser(txtLoginUser, txtLoginPassword, "RIO");
            // Stored before the response is inspected, so DataManager.Email holds the typed user
            // even when login fails.
            DataManager.Email = txtLoginUser;
            
            // .Result blocks until RetrieveResponse's task completes; a true result ends the flow
            // with only the dialog hidden.
            if(RetrieveResponse(response, this).Result)
            {
                view?.HideLoadingDialog();
                return;
            }
            if (response.Success)
            {
                // ResponseBody is round-tripped through JSON so that whatever object the service
                // returned is mapped onto DataSession's fields.
                var serializedResponse = JsonConvert.SerializeObject(response.ResponseBody);

                DataSession sessionUserData = JsonConvert.DeserializeObject<DataSession>(serializedResponse);
                DataManager.SessionData = sessionUserData;

                // Marks the session as a password login coming from user management: not social,
                // with an empty social provider.
                DataManager.FromUserManagement = true;

                DataManager.SocialLogin = false;

                // An empty profile body travels into UserSession.userData and is later saved with
                // the session.
                GetProfileBody getProfileBody = new GetProfileBody();

                DataManager.socialProvider = string.Empty;

                
                // Sends the refresh token, the empty profile and an empty social email. The
                // account lookup itself re-sends the typed credentials rather than the token.
                await SearchAccountInfo(sessionUserData.refresh_token, getProfileBody, "", txtLoginUser, txtLoginPassword);
                
                // When IsRunningProcess reports true after the account chain, the dialog is hidden
                // and the topic subscription and phone-flag update are skipped.
                if (IsRunningProcess())
                {
                    view?.HideLoadingDialog();
                    return;
                }
                string topicName = txtLoginUser.Replace("@", "-");
                FirebaseMessaging.Instance.SubscribeToTopic(topicName);

                // GetIsPhone returns a bool, so the view is checked explicitly instead of through
                // ?.
                if (view != null) ValidationUtility.UpdateIsPhone(view.GetIsPhone());


            }
            
            else if (response.StatusCode == 444)
            {
                // On 444 the body is a string migration token. GetLegacyUser reads the token back
                // from DataManager; the typed credentials are kept alongside it.
                DataManager.MigrationToken = (string) response.ResponseBody;
                DataManager.UserRefreshToken = txtLoginUser;
                DataManager.PwdRefreshToken = txtLoginPassword;

                await GetLegacyUser();
            }
            else
            {
                ShowErrorMessage(response);
            }
            // Reached after the success, 444 and error branches alike, once the awaited work is
            // done.
            view?.HideLoadingDialog();
        }
        /// <summary>
        /// Runs only when connected; offline it returns without any message, and CallServiceLogin
        /// carries on after the await.
        /// </summary>
        public async Task SearchAccountInfo(string refresh_token, GetProfileBody getProfileBody, string socialemail, string txtLoginUser, string txtLoginPassword)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                // The lookup sends the typed credentials and social email with "BR"; the refresh
                // token is not part of the request.
                ServiceResponse response = await UserBusinessFacade.Instance.SearchAccountInfo(txtLoginUser, txtLoginPassword, socialemail, "BR");

                if (RetrieveResponse(response, this).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    var serializedResponse = JsonConvert.SerializeObject(response.ResponseBody);
                    // Only the first returned account is used for the local save,
                    // DataManager.AccountInfoResponse, UserSession and the consent check.
                    SearchAccountResponse searchAccountResponse = JsonConvert.DeserializeObject<SearchAccountResponse>(serializedResponse);
                    
                    // Save search account response
                    ValidationUtility.SaveAccountInfo(searchAccountResponse.accounts[0], "BR");
                    DataManager.AccountInfoResponse = searchAccountResponse.accounts[0];
                    
                    // Username is the account's email and Password holds the refresh token, not
                    // the typed password. The typed values go in UsernameLogin and PasswordLogin,
                    // and CheckUserConsents saves Username, Password and userData.
                    DataManager.UserSession = new UserSession
                    {
                        Username = searchAccountResponse.accounts[0].email,
                        Password = refresh_token,
                        userData = getProfileBody,
                        UsernameLogin = txtLoginUser,
                        PasswordLogin = txtLoginPassword
                    };
                    await CheckUserConsents(searchAccountResponse.accounts[0]);
                }
                else
                {
                    ShowErrorMessage(response);
                }
            }
        }

        /// <summary>
        /// Reads the app consents, then the web-channel consents, and routes on them. If both app
        /// consents are given, the session is saved and the account synchronized. Otherwise, if
        /// both contact consents are given, the consents are updated on the server and, on success,
        /// the same happens. In every other case the user goes to consent completion.
        /// </summary>
        private async Task CheckUserConsents(AccountInfoResponse account)
        {
            // Set by consent ids 119 and 120 of group 75; both must be given for the direct path.
            bool app_per_LT = false;
            bool app_per_P = false;

            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse response = await UserBusinessFacade.Instance.RetrieveUserConsents(account.evvanixId);
                
                if (RetrieveResponse(response, this).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    var serializedResponse = JsonConvert.SerializeObject(response.ResponseBody);
                    RetrieveConsentsResponse retrieveConsentsResponse = JsonConvert.DeserializeObject<RetrieveConsentsResponse>(serializedResponse);

                    foreach (Consent consent in retrieveConsentsResponse.Consents)
                    {
                        // Groups and ids arrive as strings and are compared as integers, so "075"
                        // still matches 75; a non-numeric value makes int.Parse throw
                        // FormatException.
                        if (int.Parse(consent.Group) == int.Parse("75") &&
                            int.Parse(consent.Id) == int.Parse("119") && consent.Given)
                        {
                            app_per_LT = true;
                        }
                        else if (int.Parse(consent.Group) == int.Parse("75") &&
                                 int.Parse(consent.Id) == int.Parse("120") && consent.Given)
                        {
                            app_per_P = true;
                        }
                    }
                    
                    // Fetched even when both app consents are already given; its flags only matter
                    // when the app check fails.
                    ServiceResponse responseWebChannel = await UserBusinessFacade.Instance.RetrieveUserConsentsForWebChannel(account.evvanixId);
                    
                    if (RetrieveResponse(responseWebChannel, this).Result)
                    {
                        return;
                    }
                    
                    // Stay false if the web-channel call fails. Unless both app consents are
                    // given, that leads to the consent-completion branch.
                    bool canContactPhone = false;
                    bool canContactMail = false;
                    
                    if (responseWebChannel.Success)
                    {
                        var serializedResponseWebChannel = JsonConvert.SerializeObject(responseWebChannel.ResponseBody);
                        RetrieveConsentsResponse retrieveConsentsResponseWebChannel = JsonConvert.DeserializeObject<RetrieveConsentsResponse>(serializedResponseWebChannel);

                        foreach (Consent consent in retrieveConsentsResponseWebChannel.Consents)
                        {
                            // Same integer comparison for group 56 with ids 70 and 81; a consent
                            // matching neither pair is ignored.
                            if (int.Parse(consent.Group) == int.Parse("56") &&
                                int.Parse(consent.Id) == int.Parse("70") &&
                                consent.Given)
                            {
                                canContactPhone = true;
                            }
                            else if (int.Parse(consent.Group) == int.Parse("56") &&
                                     int.Parse(consent.Id) == int.Parse("81") &&
                                     consent.Given)
                            {
                                canContactMail = true;
                            }
                        }
                    }

                    // App consents take precedence; the contact consents are only looked at when
                    // id 119 or 120 is missing.
                    if (app_per_P && app_per_LT)
                    {
                        ValidationUtility.SaveUserSession(DataManager.UserSession.Username, DataManager.UserSession.Password,
                            DataManager.UserSession.userData, "");

                        await SalesforceSynchronization(account);
                    }
                    else if (canContactPhone && canContactMail)
                    {
                        // Reached only with both contact consents given and at least one app
                        // consent missing.
                        ServiceResponse updateUserConsentsResponse = await UserBusinessFacade.Instance.UpdateUserConsents(account.evvanixId);

                        if (RetrieveResponse(updateUserConsentsResponse, this).Result)
                        {
                            return;
                        }

                        if (updateUserConsentsResponse.Success)
                        {
                            var serializedUpdateUserConsentsResponse = JsonConvert.SerializeObject(updateUserConsentsResponse.ResponseBody);

                            // The update reply is read with the VerifyOTPResponse shape for its
                            // success flag. A false flag ends the flow with no navigation and no
                            // error message.
                            VerifyOTPResponse verifyOtpResponse = JsonConvert.DeserializeObject<VerifyOTPResponse>(serializedUpdateUserConsentsResponse);

                            if (verifyOtpResponse.success)
                            {
                                ValidationUtility.SaveUserSession(DataManager.UserSession.Username, DataManager.UserSession.Password,
                                    DataManager.UserSession.userData, "");

                                await SalesforceSynchronization(account);
                            }
                        }
                    }
                    else
                    {
                        // The stored Realm account decides the path: with a personalId the user
                        // only completes consents; without one, the evvanixId is stashed and
                        // cleared locally so preregistration can finish it.
                        AccountInfo storedAccount = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

                        if (!string.IsNullOrEmpty(storedAccount.personalId))
                        {
                            view?.NavigateToCompletionConsent();
                        }
                        else
                        {
                            DataManager.EvvanixIDCompletionConsent = storedAccount.evvanixId;
                            ValidationUtility.UpdateEvvanixId("");
                            view?.NavigateToCompletionConsentWithPreregister();
                        }

                    }
                }
                else
                {
                    ShowErrorMessage(response);
                }
            }
        }

        /// <summary>
        /// Creates the account on the server and then checks for merges, unless RetrieveResponse
        /// reports true. Success or status 15 leave the flag true, so CheckMergeAccounts runs once
        /// at the end. Any other failure runs it inside the branch and clears the flag so it does
        /// not run twice. Offline, the flag stays true, but CheckMergeAccounts returns at its own
        /// connectivity check.
        /// </summary>
        public async Task SalesforceSynchronization(AccountInfoResponse accountResponse)
        {
            bool openPrivateArea = true;

            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse response = await UserBusinessFacade.Instance.CreateNewAccountUniqueId(accountResponse);

                if (RetrieveResponse(response, this).Result)
                {
                    return;
                }

                if (!response.Success && response.StatusCode != 15)
                {
                    openPrivateArea = false;

                    await CheckMergeAccounts();
                }
            }

            if (openPrivateArea)
            {
                await CheckMergeAccounts();
            }
        }

        public async Task CheckMergeAccounts()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                // Passes true as the second argument, where the migration lookup in
                // GetUserAccounts passes false.
                ServiceResponse response = await UserBusinessFacade.Instance.GetUserAccounts("BR", true);

                if (RetrieveResponse(response, this).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    var serializedResponse = JsonConvert.SerializeObject(response.ResponseBody);

                    GetUserAccountsResponse grupoContas = JsonConvert.DeserializeObject<GetUserAccountsResponse>(serializedResponse);

                    // Stored before branching, so both the merge and home paths see the latest
                    // list.
                    DataManager.UserAccounts = grupoContas;

                    Account account = new Account();

                    // More than one user linked to the login means accounts must be merged. The
                    // migration token is cleared and the merge list is rebuilt from the users that
                    // are not EvvanixId users.
                    if (grupoContas.Users.Length > 1)
                    {
                        DataManager.MigrationToken = "";
                        DataManager.MergeAccounts.Clear();

                        foreach (User userResponse in grupoContas.Users)
                        {
                            if (!userResponse.isEvvanixId)
                            {
                                account = new Account();

                                // The username falls back from email to phone number to
                                // alphanumeric. If all three are empty, the new Account keeps its
                                // default username.
                                if (!string.IsNullOrEmpty(userResponse.usernames.email))
                                {
                                    account.username = userResponse.usernames.email;
                                }
                                else if (!string.IsNullOrEmpty(userResponse.usernames.phoneNumber))
                                {
                                    account.username = userResponse.usernames.phoneNumber;
                                }
                                // in case to be alphanumeric
                                else if (!string.IsNullOrEmpty(userResponse.usernames.alphaNumeric))
                                {
                                    account.username = userResponse.usernames.alphaNumeric;
                                }

                                account.legacyChannel = userResponse.legacyChannel;

                                DataManager.MergeAccounts.Add(account);
                            }
                        }

                        view?.NavigateToMerge();
                    }
                    else
                    {
                        // One user, or an empty list, goes straight to home.
                        view?.NavigateToHome();
                    }
                }
                else
                {
                    ShowErrorMessage(response);
                }
            }
        }

        /*Inicio - Migracao*/
        private async Task GetLegacyUser()
        {
            // Uses the token stored for the 444 case. The reply's country and claims are turned
            // into GetLegacyUserData, stored in DataManager.UserDataMigration, and the flow
            // continues with GetUserAccounts. No connectivity check runs before this call.
            GetLegacyUserRequest request = new GetLegacyUserRequest
            {
                token = DataManager.MigrationToken
            };

            ServiceResponse response = await UserBusinessFacade.Instance.GetLegacyUser(request);

            if(RetrieveResponse(response, this).Result)
            {
                return;
            }

            if (response.Success)
            {
                var sericlizedResponse = JsonConvert.SerializeObject(response.ResponseBody);

                GetLegacyUserResponse getLegacyUserResponse =
                    JsonConvert.DeserializeObject<GetLegacyUserResponse>(sericlizedResponse);

                GetLegacyUserData getLegacyUserData = new GetLegacyUserData();

                getLegacyUserData.legacyUserId = getLegacyUserResponse.legacyUserId;

                // Empty values and the listed Brazil spellings become "BR". Matching is
                // case-sensitive: "BRAZIL" maps to "BR", but "Brazil" is copied unchanged.
                if (string.IsNullOrEmpty(getLegacyUserResponse.country) || getLegacyUserResponse.country == "BRA" || 
                    getLegacyUserResponse.country == "BRASIL" || getLegacyUserResponse.country == "BRAZIL" || getLegacyUserResponse.country == "BR")
                {
                    getLegacyUserData.countryCode = "BR";
                }
                else
                {
                    getLegacyUserData.countryCode = getLegacyUserResponse.country;
                }

                // Claims are applied in order and unknown names are ignored; a repeated name
                // overwrites the earlier value.
                foreach (Claim claim in getLegacyUserResponse.claims)
                {
                    switch (claim.name)
                    {
                        case "personalId":
                            getLegacyUserData.personalId = claim.value;
                            break;

                        case "personalIdCountry":
                            // Same mapping as the account country, except that an empty value is
                            // copied unchanged; "BR" itself passes through the else branch.
                            if (claim.value == "BRA" || claim.value == "BRAZIL" || claim.value == "BRASIL")
                            {
                                getLegacyUserData.personalIdCountry = "BR";
                            }
                            else
                            {
                                getLegacyUserData.personalIdCountry = claim.value;
                            }
                            break;

                        case "username":
                            // A non-email username fills personalId only while it is still empty.
                            // A personalId claim listed earlier is kept, and one listed later
                            // overwrites the username value.
                            if (IsEmailValid(claim.value))
                            {
                                getLegacyUserData.email = claim.value;
                            }
                            else if(string.IsNullOrEmpty(getLegacyUserData.personalId))
                            {
                                getLegacyUserData.personalId = claim.value;
                            }

                            break;

                        case "firstName":
                            getLegacyUserData.firstName = claim.value;
                            break;

                        case "lastName":
                            getLegacyUserData.lastName = claim.value;
                            break;
                    }
                }

                DataManager.UserDataMigration = getLegacyUserData;

                 // Runs only after a successful legacy lookup; routing to reverse merge or
                 // completion happens there.
                 await GetUserAccounts("BR");

            }
            else
            {
                ShowErrorMessage(response);
            }
        }
		
        /*Fim - Migracao*/
        
        /*Inicio - Merge*/
        private async Task GetUserAccounts(string countryCode)
        {
            // Runs only when connected. It fetches the linked users, stores them, records an
            // EvvanixId user as UniqueIDAccount and then routes as described below.
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse response =
                    await UserBusinessFacade.Instance.GetUserAccounts("BR", false);

                if (RetrieveResponse(response, this).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    var serializedResponse = JsonConvert.SerializeObject(response.ResponseBody);
                    GetUserAccountsResponse grupoContas = JsonConvert.DeserializeObject<GetUserAccountsResponse>(serializedResponse);
                    DataManager.UserAccounts = grupoContas;

                    var isEvvanixIdPresent = false;
                    Account account = new Account();

                    // If several EvvanixId users are returned, the last one wins as
                    // UniqueIDAccount, because the same Account instance is overwritten on each
                    // pass.
                    foreach (User userResponse in grupoContas.Users)
                    {
                        if (userResponse.isEvvanixId)
                        {
                            isEvvanixIdPresent = true;

                            if (!string.IsNullOrEmpty(userResponse.usernames.email))
                            {
                                account.username = userResponse.usernames.email;
                            }
                            else if (!string.IsNullOrEmpty(userResponse.usernames.phoneNumber))
                            {
                                account.username = userResponse.usernames.phoneNumber;
                            }
                            else
                            {
                                // Unlike CheckMergeAccounts, the last fallback assigns
                                // alphaNumeric even when it is empty, so username is always
                                // overwritten for an EvvanixId user.
                                account.username = userResponse.usernames.alphaNumeric;
                            }

                            if (!string.IsNullOrEmpty(userResponse.legacyChannel))
                            {
                                account.legacyChannel = userResponse.legacyChannel;
                            }
                            else
                            {
                                // An empty legacyChannel on a EvvanixId user defaults to
                                // "EVVANIX_GOI_APP_BRA".
                                account.legacyChannel = "EVVANIX_GOI_APP_BRA";
                            }
                            
                            DataManager.UniqueIDAccount = account;
                        }
                    }
                    
                    // A EvvanixId together with other users leads to reverse merge, and no
                    // EvvanixId starts the migration completion. A single EvvanixId user
                    // triggers no navigation.
                    if (isEvvanixIdPresent && grupoContas.Users.Length > 1)
                    {
                        view?.NavigateToReverseMerge();
                    }
                    else if(!isEvvanixIdPresent)
                    {
                        DataManager.IsMigratrionProcess = true;
                        view?.NavigateToCompletion();
                    }
                }
                else
                {
                    ShowErrorMessage(response);
                }
            }
        }
        
        /// <summary>
        /// Checks the login field as the user types, either as a phone for the chosen country or as
        /// an email. An empty field hides the error so a cleared input is not flagged; the error
        /// texts are fixed Portuguese strings.
        /// </summary>
        public void OnEmailChanged(bool phone,TextInputLayout textInputLayout)
        {
            if(phone){
                if(IsPhoneValid(view?.GetEmail(), view?.GetCountry()) || string.IsNullOrEmpty(view?.GetEmail()))
                {
                    view?.HideEmailError(textInputLayout);
                }
                else
                {
                    view?.ShowEmailError("Celular login inválido", textInputLayout);
                }
            }else{
                if (IsEmailValid(view?.GetEmail()) || string.IsNullOrEmpty(view?.GetEmail()))
                {
                    view?.HideEmailError(textInputLayout);
                }
                else
                {
                    view?.ShowEmailError("E-mail login inválido", textInputLayout);
                }
            }
        }

    

        public bool IsEmailValid(string email)
        {
            // Null, empty and whitespace are rejected before the regex, since Regex.IsMatch throws
            // ArgumentNullException on null.
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            return EmailRegex.IsMatch(email);
        }

         public bool IsPhoneValid(string phone,  string country)
        {
            // Receives the number and the country separately; OnLoginButtonUniqueIDClicked joins
            // them only at submit.
            return ValidatePhoneWithoutPrefix(phone, country);
        }

        /*Fim - Merge*/

        public void ValuesHaveChanged()
        {
            // The field is accepted if it passes either the email or the phone check, whatever the
            // current mode, and the password must be non-empty.
            if ((IsEmailValid(view?.GetEmail()) || IsPhoneValid(view?.GetEmail(), view?.GetCountry())) && IsPasswordValid())
            {
                view?.EnableSubmitButton();
            }
            else
            {
                view?.DisableSubmitButton();
            }
        }

        public void OnRecoverPasswordButtonClicked()
        {
            // Forwards to the view; does nothing once OnDestroy has run.
            view?.NavigateToPasswordRecovery();
        }

        public void OnRecoverUsernameButtonClicked()
        {
            view?.NavigateToUserRecovery();
        }

        private bool IsPasswordValid()
        {
            var password = view?.GetPassword();
            // password?.Length is an int? that is null when the view or the text is null, and null
            // > 0 evaluates to false, so a missing password counts as invalid.
            return password?.Length > 0;
        }

        /// <summary>
        /// Exibe mensagem de erro ao usuário.
        /// </summary>
        /// <param name="response">Resposta do serviço.</param>
        private void ShowErrorMessage(ServiceResponse response)
        {
            // Picks a dialog or an inline error by status code, then reports a "loginKO" analytics
            // event with the code and the best available message.
            var title = string.Empty;
            var message = string.Empty;
            var messageButton = string.Empty;

            // -1 and -999 get a titled dialog with the agree-button text; every other code falls
            // to InvalidDataError.
            switch (response.StatusCode)
            {
                case -1:
                    title = view?.ErrorInternetConection();
                    messageButton = view?.AgreeTextButton();
                    view?.ShowLoginErrorDialog(title, messageButton);
                    break;

                case -999:
                    title = view?.ErrorSystemError();
                    messageButton = view?.AgreeTextButton();
                    view?.ShowLoginErrorDialog(title, messageButton);
                    break;

               
                default:
                    view?.InvalidDataError();
                    break;
            }

            // loginNature and userType are fixed to "strong" and "private" for every failure
            // reported here.
            Dictionary<string, string> fields = new Dictionary<string, string>
            {
                { "loginType", AdobeHelper.GetLogintype() },
                { "errorCode", response.StatusCode.ToString() },
                { "loginNature", "strong" },
                { "userType", "private" }
            };

            // errorMessage prefers Message, then ResponseBody's ToString, then an empty string, so
            // the key is always present.
            if (!string.IsNullOrEmpty(response.Message))
            {
                fields.Add("errorMessage", response.Message);
            }
            else if (response.ResponseBody != null)
            {
                fields.Add("errorMessage", response.ResponseBody.ToString());
            }
            else
            {
                fields.Add("errorMessage", "");
            }

            AdobeHelper.TrackEventLogin("loginKO", fields);
        }
        
        public override void ShowSslExceptionAlert()
        {
            // Forwards to the view, so nothing is shown after OnDestroy.
            view?.NavigateToSslAlert();
        }
    }
}
