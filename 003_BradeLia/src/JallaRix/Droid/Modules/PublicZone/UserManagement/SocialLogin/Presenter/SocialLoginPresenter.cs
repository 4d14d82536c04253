/*
 * Runs the social login that follows the web view's redirect: it exchanges the authorization code
 * for a session, reads the email from the id_token, looks up the account, checks two consents,
 * calls CreateNewAccountUniqueId, and then looks for accounts to merge before telling the fragment
 * where to navigate. Each step awaits the one before it and shares its results through static
 * DataManager properties. Every service response first goes through
 * SSLExceptionManagerCore.RetrieveResponse, and a true result ends the chain right there. On other
 * failures the MainActivity progress bar is hidden and an error message is shown.
 */
using Android.App;
using Android.Util;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.Main;
using JallaRix.Droid.Modules.PublicZone.UserManagement.SocialLogin.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.Utils;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.SocialLogin.Presenter
{
    public class SocialLoginPresenter : Core.BasePresenter
    {
        /// <summary>
        /// Every navigation call uses view?., so once OnDestroy has cleared this field, async steps
        /// still in flight finish their service calls but navigate nowhere.
        /// </summary>
        public ISocialLoginView view;

        /// <summary>
        /// Used to show error messages and, after a cast to MainActivity, to hide the progress bar;
        /// PerformSocialLogin and SearchAccountInfo use an activity parameter of the same name
        /// instead.
        /// </summary>
        public Activity activity;

        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// Empty override, so this presenter shows no alert of its own for SSL exceptions.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
        }

        /// <summary>
        /// The fragment creates this presenter in OnCreate, passing itself and its Activity.
        /// </summary>
        public SocialLoginPresenter(ISocialLoginView socialLoginView , Activity activity)
        {
            this.activity = activity;
            view = socialLoginView;
        }


        /// <summary>
        /// The web view client calls this when a finished page URL contains login.html; the
        /// fragment then reloads its initial URL only if SecurityHelper.validateRequestAND approves
        /// it.
        /// </summary>
        public void LoadinitialURL()
        {
            view?.LoadinitialURL();
        }

        /// <summary>
        /// Called by the web view client after a redirect that has a non-empty code; the same
        /// redirect_uri is sent with the code, along with the literal "CEA".
        /// </summary>
        public async Task PerformSocialLogin(Activity activity ,string code,string redirect_uri)
        {
            ServiceResponse responseToken = await BusinessBase<UserBusinessFacade>.Instance.SocialLogin(code, redirect_uri,"CEA");

            // .Result waits for RetrieveResponse to finish; on true this method returns without
            // hiding the progress bar or showing an error.
            if (SSLExceptionManagerCore.RetrieveResponse(responseToken, this).Result)
            {
                return;
            }

            if (responseToken.Success)
            {
                // Serializing and then deserializing maps the untyped ResponseBody onto
                // DataSession by JSON property names.
                DataSession data = JsonConvert.DeserializeObject<DataSession>(JsonConvert.SerializeObject(responseToken.ResponseBody));
                // The session and both flags are set before any later call, so they stay set even
                // if a later step fails.
                DataManager.SessionData = data;
                DataManager.FromUserManagement = true;
                DataManager.SocialLogin = true;
                // Left empty here; it ends up as UserSession.userData in SearchAccountInfo.
                GetProfileBody getProfileBody = new GetProfileBody();
                //Get Email From token
                var token = data.id_token;
                var handler = new JwtSecurityTokenHandler();
                handler.ReadToken(token);
                // ReadToken decodes the id_token without validating it; the as cast yields null if
                // the result is not a JwtSecurityToken.
                var jwtSecurityToken = handler.ReadToken(token) as JwtSecurityToken;

                // First throws InvalidOperationException when the token has no "email" claim. The
                // email is passed both as the social email and as the login user, with an empty
                // password.
                var email = jwtSecurityToken.Claims.First(claim => claim.Type == "email").Value;

                await SearchAccountInfo(activity, data.refresh_token, getProfileBody, email, email, "");
            }
            else
            {
                // Any exception from the cast or from HideProgressBar is swallowed, so the worst
                // case leaves the progress bar showing.
                try
                {
                    ((MainActivity)activity).HideProgressBar();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The web view client calls this after it deletes and closes the user session on pages
        /// containing Ingresar.html or AccessMyEvvanix.html.
        /// </summary>
        public void NavigateToHome()
        {
            view?.NavigateToHome();
        }

        /// <summary>
        /// When offline nothing happens: there is no call, no error and no navigation, and the
        /// progress bar stays as it is.
        /// </summary>
        public async Task SearchAccountInfo(Activity activity, string refresh_token,GetProfileBody getProfileBody, string socialemail, string txtLoginUser, string txtLoginPassword)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse serviceResponse = await BusinessBase<UserBusinessFacade>.Instance.SearchAccountInfo(txtLoginUser, txtLoginPassword,socialemail);

                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
                {
                    return;
                }

                if (serviceResponse.Success)
                {
                    var searchAccountResponse = JsonConvert.DeserializeObject<Data.models.Response.User.Retrieve.SearchAccountResponse>(JsonConvert.SerializeObject(serviceResponse.ResponseBody));
                    // Only accounts[0] is used; an empty array throws IndexOutOfRangeException
                    // here.
                    ValidationUtility.SaveAccountInfo(searchAccountResponse.accounts[0]);
                    DataManager.AccountInfoResponse = searchAccountResponse.accounts[0];
                    // The refresh token is kept in Password; CheckUserConsents later saves these
                    // three values through ValidationUtility.SaveUserSession.
                    DataManager.UserSession = new UserSession
                    {
                        Username = searchAccountResponse.accounts[0].email,
                        Password = refresh_token,
                        userData = getProfileBody
                    };
                    await CheckUserConsents(searchAccountResponse.accounts[0]);
                }
                else
                {
                    try
                    {
                        ((MainActivity)activity).HideProgressBar();
                    }
                    catch
                    {
                    }

                    ValidationAndroid.ShowErrorMessage(serviceResponse, activity);
                }
            }
        }


        /// <summary>
        /// The user counts as consenting only when both required consents are marked Given;
        /// otherwise the fragment moves to the consent completion screen.
        /// </summary>
        private async Task CheckUserConsents(AccountInfoResponse account)
        {
            bool app_per_LT = false;
            bool app_per_P = false;
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse serviceResponse = await BusinessBase<UserBusinessFacade>.Instance.RetrieveUserConsents(account.evvanixId);

                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
                {
                    return;
                }

                if (serviceResponse.Success)
                {
                    var response = JsonConvert.DeserializeObject<RetrieveConsentsResponse>(JsonConvert.SerializeObject(serviceResponse.ResponseBody));

                    foreach (var item in response.Consents)
                    {
                        // int.Parse throws FormatException if Group or Id is not numeric. Item
                        // order does not matter: given items with ids 122 and then 121, both in
                        // group 76, set both flags.
                        if (int.Parse(item.Group) == 76 && int.Parse(item.Id) == 121 && item.Given)
                        {
                            app_per_LT = true;
                        }
                        else if (int.Parse(item.Group) == 76 && int.Parse(item.Id) == 122 && item.Given)
                        {
                            app_per_P = true;
                        }
                    }

                    // Only when both flags are true is the session saved and the chain carried on.
                    if (app_per_P && app_per_LT)
                    {
                        ValidationUtility.SaveUserSession(DataManager.UserSession.Username, DataManager.UserSession.Password, DataManager.UserSession.userData);

                        await SalesforceSynchronization(account);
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
                    catch
                    {
                    }

                    ValidationAndroid.ShowErrorMessage(serviceResponse, activity);
                }
            }
        }

        /// <summary>
        /// A failed response whose StatusCode is 15 takes the same path as success. Every path that
        /// gets past RetrieveResponse reaches CheckMergeAccounts, including the offline case, where
        /// openPrivateArea stays true.
        /// </summary>
        public async Task SalesforceSynchronization(AccountInfoResponse accountResponse)
        {
            bool openPrivateArea = true;

            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse serviceResponse = await BusinessBase<UserBusinessFacade>.Instance.CreateNewAccountUniqueId(accountResponse);

                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
                {
                    return;
                }

                if (!serviceResponse.Success && serviceResponse.StatusCode != 15)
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

        /// <summary>
        /// Asks for the user accounts with "BR" and true. More than one user leads to the merge
        /// screen; exactly one or zero leads to NavigateToHome.
        /// </summary>
        public async Task CheckMergeAccounts()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse serviceResponse = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", true);

                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
                {
                    return;
                }

                if (serviceResponse.Success)
                {
                    var response = JsonConvert.DeserializeObject<GetUserAccountsResponse>(JsonConvert.SerializeObject(serviceResponse.ResponseBody));
                    DataManager.UserAccounts = response;

                    Account legacyUser = new Account();

                    // Example: with three users, one of them isEvvanixId, MergeAccounts ends up
                    // with two entries and the view goes to the merge screen.
                    if (response.Users.Length > 1)
                    {
                        // The MigrationToken is reset and MergeAccounts is cleared so that entries
                        // from an earlier run do not build up.
                        DataManager.MigrationToken = "";
                        DataManager.MergeAccounts.Clear();
                        foreach (var item in response.Users)
                        {
                            if (!item.isEvvanixId)
                            {
                                legacyUser = new Account();
                                // The username is chosen in the order email, phone number,
                                // alphaNumeric; if all three are empty it stays unset.
                                if (!string.IsNullOrEmpty(item.usernames.email))
                                {
                                    legacyUser.username = item.usernames.email;
                                }
                                else if (!string.IsNullOrEmpty(item.usernames.phoneNumber))
                                {
                                    legacyUser.username = item.usernames.phoneNumber;
                                }
                                else if (!string.IsNullOrEmpty(item.usernames.alphaNumeric))
                                {
                                    legacyUser.username = item.usernames.alphaNumeric;
                                }
                                legacyUser.legacyChannel = item.legacyChannel;
                                DataManager.MergeAccounts.Add(legacyUser);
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
                    catch
                    {
                    }
                    ValidationAndroid.ShowErrorMessage(serviceResponse, activity);
                }
            }
        }

        private async Task GetLegacyUser()
        {
            // The request carries DataManager.MigrationToken, so that token must be set before
            // this runs.
            Data.models.Request.User.Retrieve.GetLegacyUserRequest getLegacyUserRequest = new Data.models.Request.User.Retrieve.GetLegacyUserRequest()
            {
                token = DataManager.MigrationToken
            };
            ServiceResponse serviceResponse = await BusinessBase<UserBusinessFacade>.Instance.GetLegacyUser(getLegacyUserRequest);

            if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
            {
                return;
            }


            if (serviceResponse.Success)
            {
                var response = JsonConvert.DeserializeObject<GetLegacyUserResponse>(JsonConvert.SerializeObject(serviceResponse.ResponseBody));
                GetLegacyUserData userDataMigration = new GetLegacyUserData()
                {
                    legacyUserId = response.legacyUserId,
                };


                // An empty country and the listed spellings of Brazil become "BR"; any other
                // value, such as "ARG", is copied unchanged.
                if (string.IsNullOrEmpty(response.country) || response.country == "BRA" || response.country == "BRASIL" || response.country == "BRAZIL" || response.country == "BR")
                {
                    userDataMigration.countryCode = "BR";
                }
                else
                {
                    userDataMigration.countryCode = response.country;
                }


                foreach (var item in response.claims)
                {
                    switch (item.name)
                    {
                        case "personalId":
                            userDataMigration.personalId = item.value;
                            break;
                        case "personalIdCountry":
                            // Unlike country, an empty value here is copied as it is and not
                            // turned into "BR".
                            if (item.value == "BRA" || item.value == "BRAZIL" || item.value == "BRASIL")
                            {
                                userDataMigration.personalIdCountry = "BR";
                            }
                            else
                            {
                                userDataMigration.personalIdCountry = item.value;
                            }
                            break;
                        case "username":
                            // A username that is not a valid email fills personalId only if none
                            // is set yet. A personalId claim that comes later still overwrites it,
                            // so claim order decides the result.
                            if (IsEmailValid(item.value))
                            {
                                userDataMigration.email = item.value;
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(userDataMigration.personalId))
                                {
                                    userDataMigration.personalId = item.value;
                                }
                            }
                            break;
                        case "firstName":
                            userDataMigration.firstName = item.value;
                            break;
                        case "lastName":
                            userDataMigration.lastName = item.value;
                            break;
                        default:
                            break;
                    }
                }

                DataManager.UserDataMigration = userDataMigration;

                // Continues with GetUserAccounts once UserDataMigration is stored, because the
                // navigation there depends on the account list.
                await GetUserAccounts("BR");
            }
            else
            {
                ValidationAndroid.ShowErrorMessage(serviceResponse, activity);
            }
        }

        private Regex EmailRegex = new Regex(@"^([a-zA-Z0-9.\-_!#$%&’*+/=?^`{|}~àèìòùäëïöüáéíóúãõâêîôûç]){2,64}@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
        public bool IsEmailValid(string email)
        {
            // Null or whitespace returns false without running the regex.
            if (string.IsNullOrWhiteSpace(email))
                return false;

            return EmailRegex.IsMatch(email);
        }

        /// <summary>
        /// Asks for the user accounts with "BR" and false.
        /// </summary>
        private async Task GetUserAccounts(string countryCode)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse serviceResponse = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", false);

                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
                {
                    return;
                }


                if (serviceResponse.Success)
                {
                    var response = JsonConvert.DeserializeObject<GetUserAccountsResponse>(JsonConvert.SerializeObject(serviceResponse.ResponseBody));
                    DataManager.UserAccounts = response;

                    //atualizar o objeto
                    bool mobile_app = false;
                    // One Account object is reused and assigned to DataManager.UniqueIDAccount, so
                    // when several users are isEvvanixId, the last one's values win.
                    Account app = new Account();


                    foreach (var item in response.Users)
                    {
                        if (item.isEvvanixId)
                        {
                            mobile_app = true;
                            if (!string.IsNullOrEmpty(item.usernames.email))
                            {
                                app.username = item.usernames.email;
                            }
                            else if (!string.IsNullOrEmpty(item.usernames.phoneNumber))
                            {
                                app.username = item.usernames.phoneNumber;
                            }
                            else
                            {
                                // Unlike the merge list, the fallback here assigns alphaNumeric
                                // even when it is empty.
                                app.username = item.usernames.alphaNumeric;
                            }

                            if (!string.IsNullOrEmpty(item.legacyChannel))
                            {
                                app.legacyChannel = item.legacyChannel;
                            }
                            else
                            {
                                // Used when the user has no legacyChannel.
                                app.legacyChannel = "EVVANIX_GOI_APP_BRA";
                            }

                            DataManager.UniqueIDAccount = app;
                        }
                    }



                    //validate migration
                    if (mobile_app && response.Users.Length > 1)
                    {
                        // An isEvvanixId user with other users present goes home. With no
                        // isEvvanixId user, the migration flag is set and the view goes to
                        // completion. A lone isEvvanixId user matches neither branch, so no
                        // navigation happens.
                        view?.NavigateToHome();
                    }
                    else if (!mobile_app)
                    {
                        DataManager.IsMigratrionProcess = true;
                        view?.NavigateToCompletion();
                    }

                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(serviceResponse, activity);
                }
            }

        }
    }
}
