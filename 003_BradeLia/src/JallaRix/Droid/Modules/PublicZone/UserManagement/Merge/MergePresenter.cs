/*
 * Runs the merge flow behind IMergeView. It enables the Next button, then on click narrows
 * DataManager.MergeAccounts to the ticked accounts and sends one merge request per account.
 * Without a MigrationToken a full success shows a dialog that leads to the main screen. With a
 * token it continues with the steps NotifyService, MigrationAutologinService and
 * SearchAccountInfo, which stores the new session and navigates. Each step first checks
 * connectivity and does nothing when offline. Each step also stops when SSLExceptionManagerCore
 * reports an SSL problem, which can lead to ShowSslExceptionAlert. Calls into the view use view?,
 * because OnDestroy clears it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;

using Android.Views;
using Android.Widget;

using Common.functions;

using Data.models.Session;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.Utils;
using JallaRix.Droid.Modules.Utils.Dialogs;
using JallaRix.Droid.Modules.PublicZone.UserManagement.Merge.IView;

using Newtonsoft.Json;
using Plugin.Connectivity;

using Dialog = Android.App.Dialog;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.Merge
{
    public class MergePresenter : BasePresenter
    {
        public IMergeView view;

        public MergePresenter(IMergeView view) => this.view = view;

        /// <summary>
        /// Clears the view so that late service callbacks do not navigate a destroyed fragment.
        /// </summary>
        public override void OnDestroy() => view = null;

        public override void ShowSslExceptionAlert() => view?.NavigateToSslAlert();

        /// <summary>
        /// Scans every entry without stopping early. For example, with A ticked and an empty
        /// password and B ticked with password "x", result becomes true through B and the button is
        /// enabled.
        /// </summary>
        public void TextChangeEditText(Activity activity, Dictionary<Account, bool> accountsToMerge, Button btnMergeEnter)
        {
            bool result = false;
            foreach (KeyValuePair<Account, bool> account in accountsToMerge)
            {
                if (account.Value == true && !string.IsNullOrEmpty(account.Key.password))
                {
                    result = true;
                }
            }

            if (result)
            {
                EnableButtonNext(activity, btnMergeEnter);
            }
            else
            {
                DisableButtonNext(activity, btnMergeEnter);
            }
        }

        /// <summary>
        /// The loading dialog and the disabled button cover the whole chain awaited through
        /// MergeService. Both are restored when it returns, including after an SSL stop or when
        /// offline.
        /// </summary>
        public async void ClickButtonMergeNext(Activity activity, Dictionary<Account, bool> accountsToMerge, Button btnMergeEnter)
        {
            LoadingDialog.ViewDialogoLoading(activity);
            btnMergeEnter.Enabled=false;

            // Rebuilds the shared list from the dictionary, not from itself, so clearing first is
            // safe. Afterwards it holds only the ticked accounts, in dictionary order.
            DataManager.MergeAccounts.Clear();

            foreach (KeyValuePair<Account, bool> account in accountsToMerge)
            {
                if (account.Value == true)
                {
                    DataManager.MergeAccounts.Add(account.Key);
                }
            }

            await MergeService(activity);

            LoadingDialog.CloseDialogoLoading();
            btnMergeEnter.Enabled=true;
        }

        private async Task MergeService(Activity activity)
        {

            // When offline, nothing is sent and no message is shown; the caller still closes the
            // loading dialog.
            if (CrossConnectivity.Current.IsConnected)
            {
                bool successAllAccounts = true;

                foreach (var account in (DataManager.MergeAccounts))
                {
                    Data.models.Request.User.Retrieve.MergeRequest mergeRequest = MergeRequest(account);
                    Data.models.Request.User.Retrieve.MergeMigrationRequest mergeMigrationRequest = MergeMigrationRequest(account);

                    // An empty or null MigrationToken selects the regular merge keyed by the
                    // current account's id. Otherwise the migration merge, which carries the
                    // token, is keyed by DataManager.EvvanixId.
                    Data.services.Result.ServiceResponse response = string.IsNullOrEmpty(DataManager.MigrationToken)
                        ? await Bussines.Facade.UserBusinessFacade.Instance.MergeAccount(mergeRequest, DataManager.AccountInfoResponse.evvanixId)
                        : await Bussines.Facade.UserBusinessFacade.Instance.MergeAccountMigrationProcess(mergeMigrationRequest, DataManager.EvvanixId);

                    // A true result ends the whole merge; no later account is sent and neither the
                    // dialog nor the migration steps run.
                    if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                    {
                        return;
                    }

                    // A transport failure shows the error and stops the remaining accounts. A body
                    // with success false shows the error too, and the loop goes on.
                    if (response.Success)
                    {
                        // Serializing and re-reading ResponseBody turns the untyped body into a
                        // VerifyOTPResponse so that its success flag can be read.
                        Data.models.Response.User.Create.VerifyOTPResponse verifyOTPResponse = JsonConvert.DeserializeObject<Data.models.Response.User.Create.VerifyOTPResponse>(JsonConvert.SerializeObject(response.ResponseBody));

                        if (!verifyOTPResponse.success)
                        {
                            successAllAccounts = false;
                            ValidationAndroid.ShowErrorMessage(response, activity);
                        }
                    }
                    else
                    {
                        successAllAccounts = false;
                        ValidationAndroid.ShowErrorMessage(response, activity);
                        break;
                    }
                }

                // Only when every account succeeded does the flow continue: migration mode goes on
                // to NotifyService, regular mode shows the success dialog.
                if (successAllAccounts && !string.IsNullOrEmpty(DataManager.MigrationToken))
                {
                    await NotifyService(activity);
                }
                else if (successAllAccounts)
                {
                    Dialog customDialog = new Dialog(activity, Resource.Style.Theme_Dialog);
                    // Not cancelable, so the only way out is the button, which also sets the flags
                    // and navigates.
                    customDialog.SetCancelable(false);
                    customDialog.SetContentView(Resource.Layout.alert_success_only_button);

                    Button btnReturn = customDialog.FindViewById<Button>(Resource.Id.buttonSuccessMessage);

                    TextView tvFeedback = customDialog.FindViewById<TextView>(Resource.Id.tvFeedbackSuccessMessage);
                    tvFeedback.Text = activity.Resources.GetString(Resource.String.success_merge_user_title);

                    btnReturn.Text = activity.Resources.GetString(Resource.String.menu_go_to_start);
                    btnReturn.SetTextColor(activity.Resources.GetColor(Resource.Color.color_primary));

                    btnReturn.Click += async delegate 
                    {
                        customDialog.Dismiss();

                        // The flags are set before navigating away.
                        DataManager.AfterResetFlow = false;
                        DataManager.ReloadViewResumen = true;
                        view?.NavigateToMain();
                    };

                    customDialog.Window.SetStatusBarColor(Android.Graphics.Color.Transparent);
                    customDialog.Show();
                }
            }
        }

        private async Task NotifyService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                // Notifies the service using the EvvanixId that also keyed the migration merges.
                Data.services.Result.ServiceResponse response = await Bussines.Facade.UserBusinessFacade.Instance.NotifyMigrationUser("BR", DataManager.EvvanixId);

                if(SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    Data.models.Response.User.Create.VerifyOTPResponse verifyOTPResponse = JsonConvert.DeserializeObject<Data.models.Response.User.Create.VerifyOTPResponse>(JsonConvert.SerializeObject(response.ResponseBody));

                    // A body with success false ends the flow silently, without an error message.
                    if (verifyOTPResponse.success)
                    {
                        // Only an exactly empty token navigates directly. Any other value, null
                        // included, goes on to autologin.
                        if(DataManager.MigrationToken == "")
                        {
                            view?.NavigateToMain();
                        }
                        else
                        {
                            await MigrationAutologinService(activity);
                        }

                    }
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        private async Task MigrationAutologinService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                // The autologin call returns the access token that becomes the session credential.
                Data.services.Result.ServiceResponse response = await Bussines.Facade.UserBusinessFacade.Instance.MigrationAutologin("BR");

                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    // The access token is passed on below and stored as the session password.
                    Data.models.Response.User.Create.AutologinResponse autoLogin = JsonConvert.DeserializeObject<Data.models.Response.User.Create.AutologinResponse>(JsonConvert.SerializeObject(response.ResponseBody));

                    DataManager.FromUserManagement = true;
                    
                    Data.models.Response.User.Retrieve.GetProfileBody getProfileBody = new Data.models.Response.User.Retrieve.GetProfileBody();

                    // The profile body is created empty and stored as is in the session.
                    await SearchAccountInfo(autoLogin.accessToken, getProfileBody, activity);
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }
        
        /// <summary>
        /// Looks up the account by the migration email, takes the first result as the current
        /// account, saves the session and account info, then navigates to the main screen.
        /// </summary>
        async Task SearchAccountInfo(string accessToken, Data.models.Response.User.Retrieve.GetProfileBody getProfileBody, Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                GetEvvanixIdRequest();

                Data.services.Result.ServiceResponse response = await Bussines.Facade.UserBusinessFacade.Instance.SearchAccountInfo(DataManager.MigrationAccountBody.email, "", "", "BR");

                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    Data.models.Response.User.Retrieve.SearchAccountResponse accountResponse = JsonConvert.DeserializeObject<Data.models.Response.User.Retrieve.SearchAccountResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    string username = accountResponse.accounts[0].email;

                    // The first returned account becomes DataManager.AccountInfoResponse, which
                    // the regular merge path uses for its evvanixId.
                    DataManager.AccountInfoResponse = accountResponse.accounts[0];

                    DataManager.UserSession = new UserSession
                    {
                        Username = accountResponse.accounts[0].email,
                        Password = accessToken,
                        userData = getProfileBody
                    };

                    // Persists the session with the access token and an empty last argument. It
                    // then saves the account for region BR and saves the session again from
                    // DataManager.UserSession, which holds the same values.
                    ValidationUtility.SaveUserSession(username, accessToken, getProfileBody, "");
                    ValidationUtility.SaveAccountInfo(accountResponse.accounts[0], "BR");
                    ValidationUtility.SaveUserSession(DataManager.UserSession.Username, DataManager.UserSession.Password, DataManager.UserSession.userData, "");

                    view?.NavigateToMain();

                    // These flags are set after NavigateToMain has been called.
                    DataManager.AfterResetFlow = false;
                    DataManager.ReloadViewResumen = true;
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }
        
        /// <summary>
        /// Builds a lookup request from the migration email with empty personal id fields.
        /// </summary>
        Data.models.Request.User.Create.GetUserAccountsRequest GetEvvanixIdRequest() => new Data.models.Request.User.Create.GetUserAccountsRequest
        {
            username = DataManager.MigrationAccountBody.email,
            personalId = "",
            personalIdCountry = "",
        };

        
        /// <summary>
        /// Migration merge payload: the current MigrationToken plus the row's legacy username,
        /// typed password and channel, with a fixed channel value.
        /// </summary>
        private static Data.models.Request.User.Retrieve.MergeMigrationRequest MergeMigrationRequest(Account legacyAccount) => new Data.models.Request.User.Retrieve.MergeMigrationRequest
        {
            token = DataManager.MigrationToken,
            legacyUsername = legacyAccount.username,
            legacyPassword = legacyAccount.password,
            legacyChannel = legacyAccount.legacyChannel,
            channel = "EVVANIX_GOI_APP_BRA",
        };

        /// <summary>
        /// Same legacy fields as the migration payload without the token; used when MigrationToken
        /// is null or empty.
        /// </summary>
        private static Data.models.Request.User.Retrieve.MergeRequest MergeRequest(Account legacyAccount) => new Data.models.Request.User.Retrieve.MergeRequest
        {
            legacyUsername = legacyAccount.username,
            legacyPassword = legacyAccount.password,
            legacyChannel = legacyAccount.legacyChannel,
            channel = "EVVANIX_GOI_APP_BRA",
        };

        /// <summary>
        /// Restores the active look and makes the button clickable again.
        /// </summary>
        private void EnableButtonNext(Context context, Button btnNext)
        {
            btnNext.Background = context.Resources.GetDrawable(Resource.Drawable.button_background);
            btnNext.SetTextColor(context.Resources.GetColor(Resource.Color.colorAccentSecondLogin));
            btnNext.Enabled = true;
        }
        
        /// <summary>
        /// Public because the fragment calls it to start the button disabled. Styling and Enabled
        /// are changed together so the look always matches the state.
        /// </summary>
        public void DisableButtonNext(Context context, Button btnNext)
        {
            btnNext.Background = context.Resources.GetDrawable(Resource.Drawable.disablebutton_background);
            btnNext.SetTextColor(context.Resources.GetColor(Resource.Color.color_disable));
            btnNext.Enabled = false;
        }
    }
}
