/*
 * Completes a social sign-in and routes the user to the right screen. PerformSocialLogin exchanges
 * the authorization code for a session and reads the email claim from the id token. It then chains
 * SearchAccountInfo, CheckUserConsents, SalesforceSynchronization and CheckMergeAccounts, and each
 * step stores its result in the static DataManager for the next step and for later screens. Every
 * service call first lets SSLExceptionManagerCore inspect the response and stops when it reports
 * true, and most steps do nothing at all when there is no connection. Navigation goes through
 * view, which OnDestroy clears, so async results that arrive later are dropped.
 */
using Android.App;
using Bussines.Facade;
using Data.models.Request.User.Retrieve;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.Main;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.SocialLogin.Presenter
{
    using Common = global::Common;
    public class SocialLoginPresenter : Core.BasePresenter
    {
        /// <summary>
        /// Cleared in OnDestroy. Every navigation uses view?. so results that complete afterwards
        /// are ignored instead of throwing.
        /// </summary>
        public IView.ISocialLoginView view;
        /// <summary>
        /// Used for the progress bar and error messages in CheckUserConsents, CheckMergeAccounts,
        /// GetLegacyUser and GetUserAccounts. PerformSocialLogin and SearchAccountInfo use their
        /// own activity parameter instead.
        /// </summary>
        public Activity activity;

        private System.Text.RegularExpressions.Regex EmailRegex = new System.Text.RegularExpressions.Regex(@"^([a-zA-Z0-9.\-_!#$%&’*+/=?^`{|}~àèìòùäëïöüáéíóúãõâêîôûç]){2,64}@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");

        public SocialLoginPresenter(IView.ISocialLoginView socialLoginView, Activity activity)
        {
            this.activity = activity;
            this.view = socialLoginView;
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public void LoadinitialURL()
        {
            view?.LoadinitialURL();
        }

        public async System.Threading.Tasks.Task PerformSocialLogin(Activity activity, string code, string redirect_uri)
        {
            ServiceResponse response = await UserBusinessFacade.Instance.SocialLogin(code, redirect_uri, "RIO");

            // A true result from the SSL check ends the flow here; .Result waits for that check
            // synchronously.
            if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                return;

            if (response.Success)
            {
                // Serialising ResponseBody and reading it back converts whatever object the facade
                // returned into a DataSession by matching JSON property names.
                string json = JsonConvert.SerializeObject(response.ResponseBody);
                DataSession dataSession = JsonConvert.DeserializeObject<DataSession>(json);

                // Set before the account lookup, because later steps and screens read the session
                // and these flags from DataManager.
                global::Common.functions.DataManager.SessionData = dataSession;
                global::Common.functions.DataManager.FromUserManagement = true;
                global::Common.functions.DataManager.SocialLogin = true;

                GetProfileBody profileBody = new GetProfileBody();

                string jwt = dataSession.id_token;
                System.IdentityModel.Tokens.Jwt.JwtSecurityTokenHandler tokenHandler = new System.IdentityModel.Tokens.Jwt.JwtSecurityTokenHandler();
                var readToken = tokenHandler.ReadToken(jwt);

                // The email claim must be present, since First throws when no claim matches. The
                // as-cast yields null if the token is not a JwtSecurityToken.
                var jwtSecurityToken = tokenHandler.ReadToken(jwt) as System.IdentityModel.Tokens.Jwt.JwtSecurityToken;
                string email = jwtSecurityToken.Claims.First(claim => claim.Type == "email").Value;

                // The token's email is used as both search keys, with an empty password. The
                // refresh token is passed on and later stored as the session password.
                await SearchAccountInfo(activity, dataSession.refresh_token, profileBody, email, email, "");
            }
            else
            {
                // The cast fails when activity is not a MainActivity, and the empty catch ignores
                // that failure. No error message is shown on this path.
                try
                {
                    ((MainActivity)activity).HideProgressBar();
                }
                catch { }
            }
        }

        public void NavigateToHome()
        {
            // No navigation happens while the SSL manager reports a running process.
            if (SSLExceptionManagerCore.IsRunningProcess())
                return;

            view?.NavigateToHome();
        }

        public async System.Threading.Tasks.Task SearchAccountInfo(Activity activity, string refresh_token, GetProfileBody getProfileBody,
            string socialemail, string txtLoginUser, string txtLoginPassword)
        {
            // When offline, the method returns without navigating and without hiding the progress
            // bar.
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse response = await UserBusinessFacade.Instance.SearchAccountInfo(txtLoginUser, txtLoginPassword, socialemail, "BR");

                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                    return;

                if (response.Success)
                {
                    string json = JsonConvert.SerializeObject(response.ResponseBody);
                    SearchAccountResponse account = JsonConvert.DeserializeObject<SearchAccountResponse>(json);

                    // Only the first returned account is used, so an empty accounts array throws
                    // here.
                    global::Common.functions.ValidationUtility.SaveAccountInfo(account.accounts[0], "BR");
                    global::Common.functions.DataManager.AccountInfoResponse = account.accounts[0];
                    // Password holds the refresh token, not a typed password. CheckUserConsents
                    // later saves this same UserSession, so it must be set before that call.
                    global::Common.functions.DataManager.UserSession = new UserSession()
                    {
                        Username = account.accounts[0].email,
                        Password = refresh_token,
                        userData = getProfileBody
                    };

                    await CheckUserConsents(account.accounts[0]);
                }
                else
                {
                    try
                    {
                        ((MainActivity)activity).HideProgressBar();
                    }
                    catch { }

                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        private async System.Threading.Tasks.Task CheckUserConsents(AccountInfoResponse account)
        {
            // Both flags must end up true for the session to be saved.
            bool app_per_LT = false;
            bool app_per_P = false;

            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse response = await UserBusinessFacade.Instance.RetrieveUserConsents(account.evvanixId);

                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                    return;

                if (response.Success)
                {
                    string json = JsonConvert.SerializeObject(response.ResponseBody);
                    RetrieveConsentsResponse retrieveConsentsResponse = JsonConvert.DeserializeObject<RetrieveConsentsResponse>(json);

                    foreach (Consent consent in retrieveConsentsResponse.Consents)
                    {
                        // Group and Id are compared as integers, so a string such as 075 still
                        // matches 75, and int.Parse throws on a non-numeric value. For example, a
                        // given consent with group 75 and id 119 sets app_per_LT, and one with
                        // group 75 and id 120 sets app_per_P.
                        if (int.Parse(consent.Group) == int.Parse("75") && int.Parse(consent.Id) == int.Parse("119"))
                        {
                            if (consent.Given)
                            {
                                app_per_LT = true;
                            }
                        }
                        else if (int.Parse(consent.Group) == int.Parse("75") && int.Parse(consent.Id) == int.Parse("120"))
                        {
                            if (consent.Given)
                            {
                                app_per_P = true;
                            }
                        }
                    }

                    // Using & on two bools gives the same result as &&. If either consent is
                    // missing or not given, the user is sent to the consent completion screen
                    // instead.
                    if (app_per_P & app_per_LT)
                    {
                        // Persists the UserSession built in SearchAccountInfo before
                        // synchronisation starts.
                        global::Common.functions.ValidationUtility.SaveUserSession(global::Common.functions.DataManager.UserSession.Username, global::Common.functions.DataManager.UserSession.Password, global::Common.functions.DataManager.UserSession.userData, "");
                        await this.SalesforceSynchronization(account);
                    }
                    else
                    {
                        view?.NavigateToCompletionConsent();
                    }
                }
                else
                {
                    try
                    {
                        ((MainActivity)activity).HideProgressBar();
                    }
                    catch { }

                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        public async System.Threading.Tasks.Task SalesforceSynchronization(AccountInfoResponse accountResponse)
        {
            bool openPrivateArea = true;

            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse response = await UserBusinessFacade.Instance.CreateNewAccountUniqueId(accountResponse);

                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                    return;

                // If the SSL check reports true, the method returns. A failure whose StatusCode is
                // not 15 clears openPrivateArea and calls CheckMergeAccounts here. Success, status
                // 15 or being offline leaves the flag true, so the call below runs. Apart from the
                // SSL return, CheckMergeAccounts therefore runs exactly once.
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

        public async System.Threading.Tasks.Task CheckMergeAccounts()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse response = await UserBusinessFacade.Instance.GetUserAccounts("BR", true, null);

                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                    return;

                if (response.Success)
                {
                    string json = JsonConvert.SerializeObject(response.ResponseBody);
                    GetUserAccountsResponse accountsResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(json);

                    global::Common.functions.DataManager.UserAccounts = accountsResponse;

                    Account account = new Account();

                    // More than one user means there are accounts to merge; zero or one user goes
                    // straight home.
                    if (accountsResponse.Users.Length > 1)
                    {
                        // MigrationToken and MergeAccounts are reset first, so entries from an
                        // earlier run do not remain.
                        global::Common.functions.DataManager.MigrationToken = "";

                        global::Common.functions.DataManager.MergeAccounts.Clear();
                        foreach (User user in accountsResponse.Users)
                        {
                            // Only non-Evvanix users are listed. The username is taken from email,
                            // then phone number, then the alphanumeric name, and it stays unset if
                            // all three are empty.
                            if (!user.isEvvanixId)
                            {
                                // A new Account is created for each user, because the list keeps
                                // references to the objects it holds.
                                account = new Account();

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
                                global::Common.functions.DataManager.MergeAccounts.Add(account);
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
                    try
                    {
                        ((MainActivity)activity).HideProgressBar();
                    }
                    catch { }

                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        /// <summary>
        /// Reads the legacy user for the stored MigrationToken and normalises its country data into
        /// GetLegacyUserData. It stores the result as UserDataMigration and then checks the user's
        /// accounts.
        /// </summary>
        private async System.Threading.Tasks.Task GetLegacyUser()
        {
            GetLegacyUserRequest request = new GetLegacyUserRequest()
            {
                token = global::Common.functions.DataManager.MigrationToken
            };

            ServiceResponse response = await UserBusinessFacade.Instance.GetLegacyUser(request);

            if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                return;

            if (response.Success)
            {
                string json = JsonConvert.SerializeObject(response.ResponseBody);
                GetLegacyUserResponse getLegacyUserResponse = JsonConvert.DeserializeObject<GetLegacyUserResponse>(json);

                Data.models.Response.User.Retrieve.GetLegacyUserData legacyUserData = new Data.models.Response.User.Retrieve.GetLegacyUserData()
                {
                    legacyUserId = getLegacyUserResponse.legacyUserId
                };

                // Null, empty, BRA, BRASIL, BRAZIL and BR all become BR; any other value, such as
                // ARG, is kept as it is.
                if (string.IsNullOrEmpty(getLegacyUserResponse.country) ||
                    getLegacyUserResponse.country == "BRA" ||
                    getLegacyUserResponse.country == "BRASIL" ||
                    getLegacyUserResponse.country == "BRAZIL" ||
                    getLegacyUserResponse.country == "BR")
                {
                    legacyUserData.countryCode = "BR";
                }
                else
                {
                    legacyUserData.countryCode = getLegacyUserResponse.country;
                }

                foreach (Data.models.Request.User.Create.Claim claim in getLegacyUserResponse.claims)
                {
                    switch (claim.name)
                    {
                        case "personalId":
                            legacyUserData.personalId = claim.value;
                            break;
                        case "personalIdCountry":
                            // Only BRA, BRAZIL and BRASIL are mapped. BR is already in that form,
                            // and an empty value is stored unchanged.
                            if (claim.value == "BRA" || claim.value == "BRAZIL" || claim.value == "BRASIL")
                            {
                                legacyUserData.personalIdCountry = "BR";
                            }
                            else
                            {
                                legacyUserData.personalIdCountry = claim.value;
                            }
                            break;
                        case "username":
                            if (IsEmailValid(claim.value))
                            {
                                legacyUserData.email = claim.value;
                            }
                            else
                            {
                                // A username that is not a valid email only fills an empty
                                // personalId, so an explicit personalId claim wins in either
                                // order. Username 12345 followed by personalId 999 ends with 999
                                // by overwrite, and the reverse order skips the username.
                                if (string.IsNullOrEmpty(legacyUserData.personalId))
                                    legacyUserData.personalId = claim.value;
                            }
                            break;
                        case "firstName":
                            legacyUserData.firstName = claim.value;
                            break;
                        case "lastName":
                            legacyUserData.lastName = claim.value;
                            break;
                        default:
                            break;
                    }
                }

                global::Common.functions.DataManager.UserDataMigration = legacyUserData;
                await GetUserAccounts("BR");
            }
            else
            {
                ValidationAndroid.ShowErrorMessage(response, activity);
            }
        }


        public bool IsEmailValid(string email)
        {

            // Null, empty or whitespace-only input fails before the regex runs.
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            return (EmailRegex.IsMatch(email));
        }

        private async System.Threading.Tasks.Task GetUserAccounts(string countryCode)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                // Queries with BR and false, whereas CheckMergeAccounts passes true.
                ServiceResponse response = await UserBusinessFacade.Instance.GetUserAccounts("BR", false, null);

                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                    return;

                if (response.Success)
                {
                    string json = JsonConvert.SerializeObject(response.ResponseBody);
                    GetUserAccountsResponse accountsResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(json);

                    global::Common.functions.DataManager.UserAccounts = accountsResponse;

                    bool haveUniqueId = false;

                    Account account = new Account();

                    // The same Account object is filled for every Evvanix user, so with several of
                    // them the last one's values end up in UniqueIDAccount. If email and phone are
                    // both empty, the alphanumeric name is used even when it is empty too.
                    foreach (User user in accountsResponse.Users)
                    {
                        if (user.isEvvanixId)
                        {
                            haveUniqueId = true;

                            if (!string.IsNullOrEmpty(user.usernames.email))
                            {
                                account.username = user.usernames.email;
                            }
                            else if (!string.IsNullOrEmpty(user.usernames.phoneNumber))
                            {
                                account.username = user.usernames.phoneNumber;
                            }
                            else
                            {
                                account.username = user.usernames.alphaNumeric;
                            }

                            // An empty legacyChannel falls back to the fixed channel name.
                            if (!string.IsNullOrEmpty(user.legacyChannel))
                            {
                                account.legacyChannel = user.legacyChannel;
                            }
                            else
                            {
                                account.legacyChannel = "EVVANIX_GOI_APP_BRA";
                            }

                            global::Common.functions.DataManager.UniqueIDAccount = account;
                        }
                    }

                    // There are three outcomes. An Evvanix user among several users goes home. No
                    // Evvanix user sets the migration flag and opens completion. A sole Evvanix
                    // user matches neither branch, so no navigation happens.
                    if (haveUniqueId && accountsResponse.Users.Length > 1)
                    {
                        view?.NavigateToHome();
                    }
                    else if (!haveUniqueId)
                    {
                        global::Common.functions.DataManager.IsMigratrionProcess = true;
                        view?.NavigateToCompletion();
                    }
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        public override void ShowSslExceptionAlert()
        {
            // Base-presenter hook that forwards to the view; it does nothing once OnDestroy has
            // cleared the view.
            view?.NavigateToSslAlert();
        }
    }
}
