/*
 * Drives the account-merge screen. It keeps the enter button enabled only while some checked
 * account has a password. On tap it rebuilds DataManager.MergeAccounts from the checked entries
 * and sends one merge call per account, choosing the endpoint by whether
 * DataManager.MigrationToken is set. With a token, full success moves on to the migration notify
 * call, then autologin, then an account lookup that stores the new session and navigates home.
 * Without a token, full success shows a popup whose button navigates home. The merge, autologin
 * and lookup steps hand their result to SSLExceptionManagerCore first and stop if it reports true.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models;
using Data.models.Request.User.Create;
using Data.models.Request.User.Retrieve;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Merge.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using Newtonsoft.Json;
using Plugin.Connectivity;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Merge
{
    public class MergePresenter : BasePresenter
    {
        public IMergeView view;

        public MergePresenter(IMergeView view)
        {
            this.view = view;
        }

        public override void OnDestroy()
        {
            // Dropping the view lets async work that finishes after destruction skip navigation
            // through the view?. calls instead of touching a dead fragment.
            this.view = null;
        }

        /// <summary>
        /// Any one entry that is checked and has a non-empty password is enough. For example, A
        /// checked with an empty password and B unchecked with "x" keeps the button disabled;
        /// giving A the password "x" enables it.
        /// </summary>
        public void TextChangeEditText(Activity activity, Dictionary<Account, bool> accountsToMerge, Button btnMergeEnter)
        {

            bool accountsCheck = false;

            foreach (KeyValuePair<Account, bool> entry in accountsToMerge)
            {

                if (entry.Value && (!string.IsNullOrEmpty(entry.Key.password)))
                {
                    accountsCheck = true;
                }

            }

            if (accountsCheck)
            {
                EnableButtonNext(activity, btnMergeEnter);
            }
            else
            {
                DisableButtonNext(activity, btnMergeEnter);
            }

        }

        /// <summary>
        /// async void because it is a click handler, so exceptions from the merge are not returned
        /// to the caller. The loading dialog and button state bracket the whole awaited chain.
        /// </summary>
        public async void ClickButtonMergeNext(Activity activity,
                                                 Dictionary<Account, bool> accountsToMerge, Button btnMergeEnter)
        {

            LoadingDialog.ViewDialogoLoading(activity);
            btnMergeEnter.Enabled = false;

            // The shared list is replaced by only the checked accounts, so unchecked ones drop out
            // of DataManager.MergeAccounts for good after a tap.
            DataManager.MergeAccounts.Clear();

            foreach (KeyValuePair<Account, bool> entry in accountsToMerge)
            {

                if (entry.Value)
                {
                    DataManager.MergeAccounts.Add(entry.Key);
                }

            }


            await MergeService(activity);

            LoadingDialog.CloseDialogoLoading();
            // Re-enabled unconditionally once the chain ends, whatever state TextChangeEditText
            // last set.
            btnMergeEnter.Enabled = true;
        }

        /// <summary>
        /// Accounts are merged one after another; the first transport failure shows its error and
        /// stops the loop, while a reply with success false shows its error, marks the batch
        /// failed and carries on with the rest. With no connection nothing happens and no message
        /// is shown.
        /// </summary>
        private async Task MergeService(Activity activity)
        {
            // Declared outside the branch so the accept-button handler can capture it and dismiss
            // it.
            Dialog customDialog = null;

            if (CrossConnectivity.Current.IsConnected)
            {

                bool successAllAccounts = true;

                foreach (Account merge in DataManager.MergeAccounts)
                {
                    // Both request shapes are built on every pass, but only the one matching the
                    // token check below is sent.
                    var request = MergeRequest(merge);
                    var requestMigration = MergeMigrationRequest(merge);
                    ServiceResponse result;

                    // An empty token means a plain merge keyed by the stored account's evvanixId.
                    // Otherwise the migration endpoint is used with DataManager.EvvanixId.
                    if (string.IsNullOrEmpty(DataManager.MigrationToken))
                    {
                        result = await BusinessBase<UserBusinessFacade>.Instance.MergeAccount(request, DataManager.AccountInfoResponse.evvanixId);
                    }
                    else
                    {
                        result = await BusinessBase<UserBusinessFacade>.Instance.MergeAccountMigrationProcess(requestMigration, DataManager.EvvanixId);
                    }


                    bool sslExceptionService = await SSLExceptionManagerCore.RetrieveResponse(result, this);
                    // Returning here skips the remaining accounts, the notify call and the popup;
                    // the caller still closes the loading dialog.
                    if (sslExceptionService) { return; }


                    if (result.Success)
                    {

                        // The loosely typed ResponseBody goes through a JSON round trip to read it
                        // as VerifyOTPResponse and get at its own success flag.
                        string response = JsonConvert.SerializeObject(result.ResponseBody);

                        VerifyOTPResponse verifyResponse = JsonConvert.DeserializeObject<VerifyOTPResponse>(response);

                        if (!verifyResponse.success)
                        {
                            successAllAccounts = false;
                            ValidationAndroid.ShowErrorMessage(result, activity);
                        }

                    }
                    else
                    {

                        successAllAccounts = false;
                        ValidationAndroid.ShowErrorMessage(result, activity);
                        break;

                    }

                }

                // Any failure leaves the user on the screen with only the error already shown. A
                // migration token sends full success into the notify chain, and no token shows the
                // confirmation popup.
                if (successAllAccounts && !string.IsNullOrEmpty(DataManager.MigrationToken))
                {

                    await NotifyService(activity);

                }
                else if (successAllAccounts)
                {

                    customDialog = new Dialog(activity, Resource.Style.FullScreenDialogTheme);
                    // Not cancelable, so the accept button is the only way out of the popup.
                    customDialog.SetCancelable(false);
                    customDialog.SetContentView(Resource.Layout.popup_simple);

                    Android.Widget.Button btnAccept = customDialog.FindViewById<Android.Widget.Button>(Resource.Id.button_aceitar);
                    Android.Widget.TextView txtMessage = customDialog.FindViewById<Android.Widget.TextView>(Resource.Id.message_content);

                    txtMessage.Text = activity.Resources.GetString(Resource.String.text_merge_login_errors);
                    btnAccept.Text = activity.Resources.GetString(Resource.String.ok_to_continue);

                    btnAccept.SetTextColor(activity.Resources.GetColor(Resource.Color.warning_button_text));

                    btnAccept.Click += async (c, e) =>
                    {

                        customDialog.Dismiss();

                        // The flags are set before navigating so the home screen sees them as it
                        // loads.
                        DataManager.AfterResetFlow = false;
                        DataManager.ReloadViewResumen = true;
                        view?.NavigateToMain();

                    };

                    customDialog.Window.SetStatusBarColor(Android.Graphics.Color.Transparent);
                    customDialog.Show();
                }

            }
        }


        /// <summary>
        /// Reached only after full merge success with a non-empty migration token. Because of that,
        /// the == "" check below is false on this path and autologin follows.
        /// </summary>
        private async Task NotifyService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var successModel = await BusinessBase<UserBusinessFacade>.Instance.NotifyMigrationUser("BR", DataManager.EvvanixId);

                // A transport failure shows an error, but a reply whose own success is false ends
                // the chain silently.
                if (successModel.Success)
                {


                    string response = JsonConvert.SerializeObject(successModel.ResponseBody);
                    VerifyOTPResponse verifyResponse = JsonConvert.DeserializeObject<VerifyOTPResponse>(response);

                    if (verifyResponse.success)
                    {
                        if (DataManager.MigrationToken == "")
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
                    ValidationAndroid.ShowErrorMessage(successModel, activity);

                }

            }
        }

        private async Task MigrationAutologinService(Activity activity)
        {
            if (CrossConnectivity.Current.IsConnected)
            {

                var successModel = await BusinessBase<UserBusinessFacade>.Instance.MigrationAutologin("BR");
                bool sslExceptionService = await SSLExceptionManagerCore.RetrieveResponse(successModel, this);
                if (sslExceptionService) { return; }

                if (successModel.Success)
                {


                    string response = JsonConvert.SerializeObject(successModel.ResponseBody);
                    // The access token from autologin becomes the session password in
                    // SearchAccountInfo.
                    AutologinResponse autologinResponse = JsonConvert.DeserializeObject<AutologinResponse>(response);
                    var accessToken = autologinResponse.accessToken;

                    // Set before the lookup so that code reading DataManager sees the login as
                    // coming from user management.
                    DataManager.FromUserManagement = true;
                    await SearchAccountInfo(accessToken, new GetProfileBody(), activity);

                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(successModel, activity);

                }

            }
        }



        private async Task SearchAccountInfo(string accessToken, GetProfileBody getProfileBody, Activity activity)
        {

            String country = "BR";
            if (CrossConnectivity.Current.IsConnected)
            {

                var userRequest = this.GetEvvanixIdRequest();

                // The lookup is by the migration e-mail with empty personal-id fields, and the
                // first returned account is taken as the user's.
                var successModel = await BusinessBase<UserBusinessFacade>.Instance.SearchAccountInfo(DataManager.MigrationAccountBody.email, "", "", "BR");
                bool sslExceptionService = await SSLExceptionManagerCore.RetrieveResponse(successModel, this);
                if (sslExceptionService) { return; }

                if (successModel.Success)
                {

                    string response = JsonConvert.SerializeObject(successModel.ResponseBody);
                    SearchAccountResponse searchAccountResponse = JsonConvert.DeserializeObject<SearchAccountResponse>(response);

                    var email = searchAccountResponse.accounts[0].email;

                    DataManager.AccountInfoResponse = searchAccountResponse.accounts[0];

                    // The session stores the access token as its password, with the empty profile
                    // body passed in from autologin.
                    DataManager.UserSession = new UserSession
                    {
                        Username = searchAccountResponse.accounts[0].email,
                        Password = accessToken,
                        userData = getProfileBody
                    };

                    ValidationUtility.SaveUserSession(email, accessToken, getProfileBody, "");
                    ValidationUtility.SaveAccountInfo(searchAccountResponse.accounts[0], "BR");

                    ValidationUtility.SaveUserSession(DataManager.UserSession.Username, DataManager.UserSession.Password, DataManager.UserSession.userData, "");
                    // Unlike the popup path, navigation is requested here before the two flags are
                    // reset.
                    view?.NavigateToMain();
                    DataManager.AfterResetFlow = false;
                    DataManager.ReloadViewResumen = true;

                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(successModel, activity);

                }

            }
        }


        private GetUserAccountsRequest GetEvvanixIdRequest()
        {
            return new GetUserAccountsRequest
            {

                username = DataManager.MigrationAccountBody.email,
                personalId = "",
                personalIdCountry = ""

            };
        }



        /// <summary>
        /// Migration variant: it carries the migration token and has no evvanixId in the body,
        /// which is sent separately to the facade.
        /// </summary>
        private static MergeMigrationRequest MergeMigrationRequest(Account legacyAccount)
        {
            return new MergeMigrationRequest
            {
                token = DataManager.MigrationToken,
                legacyUsername = legacyAccount.username,
                legacyPassword = legacyAccount.password,
                legacyChannel = legacyAccount.legacyChannel,
                channel = "EVVANIX_GOI_APP_BRA"

            };
        }
        /// <summary>
        /// Non-migration variant: no token in the body; the facade receives the evvanixId
        /// separately.
        /// </summary>
        private static MergeRequest MergeRequest(Account legacyAccount)
        {
            return new MergeRequest
            {
                legacyUsername = legacyAccount.username,
                legacyPassword = legacyAccount.password,
                legacyChannel = legacyAccount.legacyChannel,
                channel = "EVVANIX_GOI_APP_BRA"
            };
        }

        private void EnableButtonNext(Context context, Button btnNext)
        {
            // The drawable, text colour and Enabled are changed together so the button's look
            // always matches whether it can be tapped.
            btnNext.Background = context.Resources.GetDrawable(Resource.Drawable.buttom_login);
            btnNext.SetTextColor(context.Resources.GetColor(Resource.Color.button_text));
            btnNext.Enabled = true;
        }

        /// <summary>
        /// Public because the fragment calls it directly to start the button disabled.
        /// </summary>
        public void DisableButtonNext(Context context, Button btnNext)
        {
            btnNext.Background = context.Resources.GetDrawable(Resource.Drawable.button_login_disabled);
            btnNext.SetTextColor(context.Resources.GetColor(Resource.Color.button_text_disabled));
            btnNext.Enabled = false;
        }

        public override void ShowSslExceptionAlert()
        {
            // Forwards to the fragment, which opens the SSL exception screen; it does nothing once
            // OnDestroy has cleared the view.
            view?.NavigateToSslAlert();
        }
    }
}
