/*
 * Loads the signed-in account from the local Realm store into the profile screen and runs account
 * deletion. LoadDataProfile formats the name and document, picks the document type in the spinner,
 * tells the view whether deletion is allowed and then locks every field. ClickBtnDeleteUser and
 * DeleteAccount share one flow: delete the account on the server and send a status change. On
 * success they clear cookies and the session and show a dialog whose button sends the view to
 * login. When no account is stored locally, both instead fetch account info and save it without
 * deleting anything.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.EditProfile.IView;
using BradeLia.Droid.Modules.Utils;
using Bussines.Facade;
using Common.functions;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.SSLExceptionManager;
using Fr.Ganfra.MaterialSpinner;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.EditProfile
{
    public class EditProfilePresenter : BasePresenter
    {
        /// <summary>
        /// Cleared in OnDestroy; every use below goes through ?. so callbacks that arrive after the
        /// screen is gone do nothing.
        /// </summary>
        IEditProfileView view;

        public EditProfilePresenter(IEditProfileView view) : base()
        {
            this.view = view;
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }

        public void LoadDataProfile(EditText txtEditFirstName, 
                                    EditText txtEditDni,  
                                    EditText txtEditEmail, 
                                    EditText txtEditPhone,
                                    MaterialSpinner spinnerEditDocument)
        {
            // Only the first stored AccountInfo is read. With none stored, the text fields keep
            // their current contents but are still locked below.
            AccountInfo infoUser = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
            if (infoUser != null)
            {
                // Names are lower-cased, trimmed and title-cased: firstName " MARIA " and lastName
                // "DA SILVA" give "Maria Da Silva". A null firstName with a non-null lastName
                // leaves a leading space.
                txtEditFirstName.Text = infoUser.firstName != null ? 
                    CultureInfo.CurrentCulture.TextInfo.ToTitleCase(infoUser.firstName.ToLower().Trim()) : "";
                txtEditFirstName.Text += infoUser.lastName != null ? " " + 
                     CultureInfo.CurrentCulture.TextInfo.ToTitleCase(infoUser.lastName.ToLower().Trim()) : "";
                if (!string.IsNullOrEmpty(infoUser.personalId))
                {
                    string type = "";
                    string userDocument = "";
                    // CPF is tested first. An id that passes neither check leaves type and
                    // userDocument empty, so the document field is cleared and the default branch
                    // picks index 0.
                    if (CrossFunctionsUniqueId.ValidateCPF(infoUser.personalId))
                    {
                        type = "CPF";
                        userDocument = infoUser.personalId;
                    }
                    else if (CrossFunctionsUniqueId.ValidateCNPJ(infoUser.personalId))
                    {
                        type = "CNPJ";
                        userDocument = infoUser.personalId; 
                    }

                    // personalId is known to be non-empty here, so the null test always takes the
                    // first branch.
                    txtEditDni.Text = infoUser.personalId != null ? userDocument.Trim() : "";
                    // Spinner index 1 is used for CNPJ and 0 for CPF or an unrecognised id; only
                    // CNPJ hides the delete link.
                    switch (type)
                    {
                        case "CNPJ":
                            view?.ValidateDeleteUser(true);
                            spinnerEditDocument.SetSelection(1);
                            break;
                        case "CPF":
                            view?.ValidateDeleteUser(false);
                            spinnerEditDocument.SetSelection(0);
                            break;
                        default:
                            view?.ValidateDeleteUser(false);
                            spinnerEditDocument.SetSelection(0);
                            break;
                    }
                }
                
                txtEditEmail.Text = infoUser.email != null ? infoUser.email.Trim() : "";
                txtEditPhone.Text = infoUser.phoneNumber != null ? infoUser.phoneNumber.Trim() : "";

            }
            // The fields are locked whether or not an account was found. Disabling them, removing
            // focusability and the key listener, and hiding the cursor makes each one
            // display-only.
            txtEditFirstName.Enabled = false;
            txtEditFirstName.Focusable = false;
            txtEditFirstName.SetCursorVisible(false);
            txtEditFirstName.SetOnKeyListener(null);

            txtEditEmail.Enabled = false;
            txtEditEmail.Focusable = false;
            txtEditEmail.SetCursorVisible(false);
            txtEditEmail.SetOnKeyListener(null);

            txtEditPhone.Enabled = false;
            txtEditPhone.Focusable = false;
            txtEditPhone.SetCursorVisible(false);
            txtEditPhone.SetOnKeyListener(null);

            txtEditDni.Focusable = false;
            txtEditDni.Enabled = false;
            txtEditDni.SetCursorVisible(false);
            txtEditDni.SetOnKeyListener(null);

            spinnerEditDocument.Enabled = false;
            spinnerEditDocument.Focusable = false;
        }

        /// <summary>
        /// Same flow as DeleteAccount, except that the delete and status results are each passed to
        /// SSLExceptionManagerCore.RetrieveResponse first. When that yields true, the method
        /// returns without showing anything further. .Result reads the task's value synchronously.
        /// </summary>
        public async Task ClickBtnDeleteUser(Activity activity)
        {
            AccountInfo infoUser = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
            if (infoUser != null)
            {
                var response = await UserBusinessFacade.Instance.DeleteAccount(infoUser.evvanixId);
                var result = SSLExceptionManagerCore.RetrieveResponse(response, this).Result;
                if (result)
                {
                        return;
                }

                if (response.Success)
                {

                    // The status change is sent only after a successful delete; its response is
                    // checked only for the SSL case, never for success.
                    var responseStatus = await UserBusinessFacade.Instance.ChangeStatus("D1", infoUser.evvanixId);

                    var resultStatus = SSLExceptionManagerCore.RetrieveResponse(responseStatus, this).Result;
                    
                    if (resultStatus)
                    {
                            return;
                    }

                    // ResponseBody is serialized and read back as VerifyOTPResponse to reach its
                    // success flag. A response with Success true but a false body flag still ends
                    // in the error message.
                    VerifyOTPResponse verifyOTP = JsonConvert.DeserializeObject<VerifyOTPResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    if (verifyOTP.success)
                    {
                        // Apagar cachê
                        CookieManager.Instance.RemoveAllCookie();

                        // Apagar sessão
                        ValidationUtility.DeleteUserSession();
                        // The cookie and session calls run before the dialog is built, so they
                        // take effect even if the user never taps its button.
                        ValidationUtility.CloseSesion();


                        // The dialog cannot be cancelled, so its button is the only way out; the
                        // button dismisses the dialog and asks the view to go to login.
                        var dialog = new Dialog(activity, Resource.Style.DialogTheme);
                        dialog.SetCancelable(false);
                        dialog.SetContentView(Resource.Layout.generic_modal_dialog_ok);
                        TextView txtMsg = dialog.FindViewById<TextView>(Resource.Id.tvMsg);
                        TextView btnSucess = dialog.FindViewById<TextView>(Resource.Id.btSuccess);

                        txtMsg.Text = activity.Resources.GetString(Resource.String.delete_account_success);
                        btnSucess.Click += (sender, e) =>
                        {
                            dialog.Dismiss();
                            view?.NavigateToLogin();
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
                // Nothing is deleted on this path: the account list for "BR" is fetched and its
                // first entry is passed to ValidationUtility.SaveAccountInfo.
                var response = await UserBusinessFacade.Instance.SearchAccountInfo("BR");
                var result = SSLExceptionManagerCore.RetrieveResponse(response, this).Result;
                if (result)
                {
                    return;
                }
                if (response.Success)
                {
                    ValidationUtility.SaveAccountInfo(JsonConvert.DeserializeObject<SearchAccountResponse>(JsonConvert.SerializeObject(response.ResponseBody)).accounts[0],
                    "BR");
                }
                else
                {
                    // The status code is overwritten with DELETE_PROFILE, so ShowErrorMessage
                    // receives that code instead of the one the search returned.
                    response.StatusCode = CommonsConstantsBR_ZENDETOR.DELETE_PROFILE;
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        /// <summary>
        /// Called from the fragment after confirmation. Unlike ClickBtnDeleteUser, the delete and
        /// status responses skip the SSL check and the status call's result is discarded, so the
        /// outcome depends only on the delete response. The no-account branch is the same in both.
        /// </summary>
        public async Task DeleteAccount(Activity activity)
        {
            AccountInfo infoUser = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
            if (infoUser != null)
            {
                var response = await UserBusinessFacade.Instance.DeleteAccount(infoUser.evvanixId);
                if (response.Success)
                {

                    await UserBusinessFacade.Instance.ChangeStatus("D1", infoUser.evvanixId);

                    // Example: delete returns Success with a body whose success is false. The
                    // status change has already been sent, but cookies and session are left alone
                    // and the error for the delete response is shown.
                    VerifyOTPResponse verifyOTP = JsonConvert.DeserializeObject<VerifyOTPResponse>(JsonConvert.SerializeObject(response.ResponseBody));
                    if (verifyOTP.success)
                    {
                        // Apagar cachê
                        CookieManager.Instance.RemoveAllCookie();

                        // Apagar sessão
                        ValidationUtility.DeleteUserSession();
                        ValidationUtility.CloseSesion();
                        var dialog = new Dialog(activity, Resource.Style.DialogTheme);
                        dialog.SetCancelable(false);
                        dialog.SetContentView(Resource.Layout.generic_modal_dialog_ok);
                        TextView txtMsg = dialog.FindViewById<TextView>(Resource.Id.tvMsg);
                        TextView btnSucess = dialog.FindViewById<TextView>(Resource.Id.btSuccess);

                        txtMsg.Text = activity.Resources.GetString(Resource.String.delete_account_success);
                        btnSucess.Click += (sender, e) =>
                        {
                            dialog.Dismiss();
                            view?.NavigateToLogin();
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
                var response = await UserBusinessFacade.Instance.SearchAccountInfo("BR");
                var result = SSLExceptionManagerCore.RetrieveResponse(response, this).Result;
                if (result)
                {
                    return;
                }
                if (response.Success)
                {
                    ValidationUtility.SaveAccountInfo(JsonConvert.DeserializeObject<SearchAccountResponse>(JsonConvert.SerializeObject(response.ResponseBody)).accounts[0],
                    "BR");
                }
                else
                {
                    response.StatusCode = CommonsConstantsBR_ZENDETOR.DELETE_PROFILE;
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }
    }
}
