/*
 * Handles the account screen's session actions, using the session stored in Realm. It tells the
 * view whether the client document marks a company, logs the user out by one of two routes, and
 * deletes the account. When no AccountInfo is cached, deletion takes two calls. The first call
 * only fetches and stores account info for "BR", so a later call finds it and sends the delete and
 * the "D1" status change. Each service response first passes through SSLExceptionManagerCore with
 * this presenter, and a true result ends the method at once.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using Common.functions;
using Data.models.Response.User.Retrieve;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Firebase.Messaging;
using Data.models.Response.User.Create;
using Bussines.Base;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Bussines.Facade;
using Data.services.Result;
namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Presenter
{
    public class MyEvvanixPresenter : BasePresenter
    {
        private readonly IView.IMyEvvanixView view;

        public MyEvvanixPresenter(IView.IMyEvvanixView view)
        {
            this.view = view;
        }

        public void ValidateTypePerson()
        {
            var userSession = DataManager.RealmInstance.All<Data.models.Session.UserSession>().FirstOrDefault();
            if (userSession != null)
            {
                // Nothing is reported to the view when no session is stored.
                view?.ClienteType(IsCNPJ(userSession.userData.IdCliente));
            }
        }

        /// <summary>
        /// Classifies by length only: an IdCliente of 11 characters gives false, one of 14 gives
        /// true. A null IdCliente would throw here.
        /// </summary>
        bool IsCNPJ(string documentNumber) => documentNumber.Length > 11;

        public void CloseSession()
        {
            // Requires a stored session, since userSession is used below without a null check.
            // FirstTimeResume is set before the branch, so both logout routes set it.
            var userSessions = DataManager.RealmInstance.All<Data.models.Session.UserSession>();
            var userSession = DataManager.RealmInstance.All<Data.models.Session.UserSession>().FirstOrDefault();

            DataManager.FirstTimeResume = true;

            // Clients whose document is 11 characters or shorter take the forced-logout route. It
            // sets the automatic logoff moment to DateTimeOffset.MinValue and opens the person
            // login screen. It returns before the topic unsubscribe and the data clearing below.
            if (!IsCNPJ(userSession.userData.IdCliente))
            {
                // Obrigar o Logout
                DataManager.ShowModalDebtsFeeResume = true;
                ValidationUtility.UpdateAutomaticLogoff(DateTimeOffset.MinValue);
                view?.NavitageToPublicHomeLoginPerson();
                return;
            }

            var topic = userSessions.First().Username.Replace("@", "-");
            FirebaseMessaging.Instance.UnsubscribeFromTopic(topic);
            ValidationUtility.CloseSession();
            DataUtils.Clear();
            view?.NavitageToPublicHome();
        }

        /// <summary>
        /// Either deletes the account or, when no AccountInfo is cached yet, only loads it. Errors
        /// are shown on the given activity.
        /// </summary>
        public async Task DeleteAccount(Activity activity)
        {
            var accountInfo = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

            if (accountInfo != null)
            {
                ServiceResponse response = await BusinessBase<UserBusinessFacade>.Instance.DeleteAccount(accountInfo.evvanixId);

                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                    return;

                if (response.Success == true)
                {
                    // The status change runs only after a successful delete. Only the SSL gate is
                    // applied to its response.
                    ServiceResponse responseStatus = await BusinessBase<UserBusinessFacade>.Instance.ChangeStatus("D1", accountInfo.evvanixId);

                    if (SSLExceptionManagerCore.RetrieveResponse(responseStatus, this).Result)
                        return;

                    // The flag that decides teardown is read from the delete response body, which
                    // is turned into a VerifyOTPResponse by a JSON round trip.
                    string json = JsonConvert.SerializeObject(response.ResponseBody);
                    var responseDelete = JsonConvert.DeserializeObject<VerifyOTPResponse>(json);

                    if (responseDelete.success == true)
                    {
                        // Cookies, the stored session and the session state are cleared before the
                        // dialog appears, so the user is already logged out when it shows.
                        CookieManager.Instance.RemoveAllCookie();
                        ValidationUtility.DeleteUserSession();
                        ValidationUtility.CloseSesion();

                        Dialog dialog = new Dialog(activity, Resource.Style.FullscreenDialogStyle);
                        // Not cancelable, so the confirm button is the only way out. That button
                        // dismisses the dialog and navigates to the public home.
                        dialog.SetCancelable(false);
                        dialog.SetContentView(Resource.Layout.modal_confirmation_logout);
                        TextView text = dialog.FindViewById<TextView>(Resource.Id.txtLogout);
                        TextView btnConfirmAction = dialog.FindViewById<TextView>(Resource.Id.btnConfirmAction);

                        text.Text = activity.Resources.GetString(Resource.String.user_account_removed);

                        btnConfirmAction.Click += (c,e) =>
                        {
                            dialog.Dismiss();
                            view?.NavitageToPublicHome();
                        };

                        dialog.Window.SetStatusBarColor(Color.Transparent);
                        dialog.Show();
                    }
                    else
                    {
                        ValidationAndroid.ShowErrorMessage(response, activity);
                    }
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }


            }
            else
            {
                // Nothing is deleted in this call. It caches the first returned account so that a
                // repeat call takes the branch above. An empty accounts list would throw at index
                // 0.
                ServiceResponse response = await BusinessBase<UserBusinessFacade>.Instance.SearchAccountInfo("BR");

                if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                    return;

                if (response.Success == true)
                {
                    string json = JsonConvert.SerializeObject(response.ResponseBody);
                    var responseSelectAccount = JsonConvert.DeserializeObject<SearchAccountResponse>(json);

                    ValidationUtility.SaveAccountInfo(responseSelectAccount.accounts[0], "BR");

                }
                else
                {
                    // The status code is replaced with DELETE_PROFILE before the error is shown.
                    response.StatusCode = CommonsConstantsBR_ZENDETOR.DELETE_PROFILE;
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        public override void OnDestroy()
        {
        }

        /// <summary>
        /// Forwards the SSL alert to the view.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
