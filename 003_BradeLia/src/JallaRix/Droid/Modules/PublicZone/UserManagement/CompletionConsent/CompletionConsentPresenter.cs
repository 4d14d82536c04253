/*
 * Validates the identification entry and consent checkboxes for CompletionConsentFragment and runs
 * its submission chain. ClickToRegisterNext stores the chosen document type and number in static
 * fields, then either adds the personal id first (when the stored account has none) or goes
 * straight to updating consents. A successful consent update saves the session, creates an account
 * through CreateNewAccount, and then checks the user's accounts, which ends in navigation to merge
 * or to home through the view. Every service response first goes through
 * SSLExceptionManagerCore.RetrieveResponse, and a true result stops the chain at that step.
 * CreateNewAccountBody reads the static fields, so it depends on ClickToRegisterNext having run
 * earlier in the same process.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Bussines;
using Bussines.Facade;
using Common.functions;
using Data.models.Request.User.Create;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PublicZone.UserManagement.CompletionConsent.IView;
using JallaRix.Droid.Modules.PublicZone.UserManagement.Login;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.Utils;
using JallaRix.Droid.Modules.Utils.Dialogs;
using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Exception = System.Exception;

namespace JallaRix.Droid.Modules.PublicZone.UserManagement.CompletionConsent
{
    public class CompletionConsentPresenter : BasePresenter
    {
        /// <summary>
        /// Set to null in OnDestroy; navigation calls use view?. so that a chain finishing after
        /// the fragment is gone skips navigation.
        /// </summary>
        public ICompletionConsentView view;
        /// <summary>
        /// Static, so they are shared by every presenter instance; ClickToRegisterNext writes both
        /// and CreateNewAccountBody reads them, replacing typeDocument with a numeric code.
        /// </summary>
        private static string typeDocument;
        private static string txtDocument;

        public CompletionConsentPresenter(ICompletionConsentView completionCview)
        {
            view = completionCview;
        }

        public override void OnDestroy()
        {
            view = null;
        }

        #region Events

        /// <summary>
        /// The next button is enabled only when all five conditions hold: a selected type,
        /// non-blank text, a document that validates for that type, and both checkboxes ticked. For
        /// example, a valid number with privacy unticked leaves the button grey and disabled.
        /// </summary>
        public void TextChangeEditText(Activity activity, EditText txtDni, MaterialSpinner spinner, Button btnCompletionNext, CheckBox chkTermsConditions, CheckBox chkPrivacyConsents)
        {
            string selectedSpinner = spinner.GetItemAtPosition(spinner.SelectedItemPosition).ToString();
            string editTextRut = txtDni.Text.Trim().ToString();
            if (!string.IsNullOrEmpty(selectedSpinner)
                && !string.IsNullOrEmpty(editTextRut)
                && CrossFunctionsUniqueId.ValidateDocument(selectedSpinner, editTextRut)
                && chkTermsConditions.Checked
                && chkPrivacyConsents.Checked)
            {
                // Enabled style: red-bordered background with white text.
                btnCompletionNext.Background = activity.Resources.GetDrawable(Resource.Drawable.buttonExpenseBorderRedWeb);
                btnCompletionNext.SetTextColor(activity.Resources.GetColor(Resource.Color.whiteEvvanix));
                btnCompletionNext.Enabled = true;
                btnCompletionNext.Enabled = true;
            }
            else
            {
                // Disabled style: grey background with grey text.
                btnCompletionNext.Background = activity.Resources.GetDrawable(Resource.Drawable.reserveButtonGrey);
                btnCompletionNext.SetTextColor(activity.Resources.GetColor(Resource.Color.gray1));
                btnCompletionNext.Enabled = false;
            }
        }

        public void TxtCheckUserIdentificationValidate(Activity activity, string txtCheckUserIdentification, TextInputLayout tilCheckInUserIdentification, MaterialSpinner userIdentificationType)
        {
            string userIdentification = txtCheckUserIdentification.Trim().ToString();
            // An empty or all-blank entry clears the error instead of showing one, so a field the
            // user has not filled yet is not flagged.
            if (userIdentification.Length == 0)
            {
                hideIdentificationError(activity, tilCheckInUserIdentification);
            }
            else
            {
                string userIdentificationTypeSelected = userIdentificationType.GetItemAtPosition(userIdentificationType.SelectedItemPosition).ToString();
                // The entry passes only when its validator matches the selected type. When it
                // fails, a type other than CPF or CNPJ matches no case below, so any error already
                // shown stays as it is.
                if ((userIdentificationTypeSelected.ToString().Equals("CPF") && CrossFunctionsUniqueId.ValidateCPF(userIdentification)) ||
                    (userIdentificationTypeSelected.ToString().Equals("CNPJ") && CrossFunctionsUniqueId.ValidateCNPJ(userIdentification)))
                {
                    hideIdentificationError(activity, tilCheckInUserIdentification);
                }
                else
                {
                    switch (userIdentificationTypeSelected)
                    {
                        case "CPF":
                            showIdentificationError(activity, tilCheckInUserIdentification, activity.Resources.GetString(Resource.String.TypeProfileErrorMessageCPF));
                            break;
                        case "CNPJ":
                            showIdentificationError(activity, tilCheckInUserIdentification, activity.Resources.GetString(Resource.String.TypeProfileErrorMessageCNPJ));
                            break;
                    }
                }
            }
        }

        private void showIdentificationError(Context context, TextInputLayout tilCheckInUserIdentification, string message)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.Error = message;
            tilCheckInUserIdentification.ErrorEnabled = true;
            // The error colour is taken from the application context, not from the activity passed
            // in.
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext, Resource.Color.Error));
        }

        private void hideIdentificationError(Context context, TextInputLayout tilCheckInUserIdentification)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.ErrorEnabled = false;
            // Clears the message and applies the ErrorHidden colour instead of the Error colour.
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext, Resource.Color.ErrorHidden));
        }

        /// <summary>
        /// Declared async void, so the fragment's click handler cannot await it; exceptions from
        /// the chain are logged here. The finally block closes the dialog and re-enables the button
        /// even after an exception or an early return, without re-checking the rules in
        /// TextChangeEditText.
        /// </summary>
        public async void ClickToRegisterNext(Activity activity, Button btnCompletionNext, EditText txtCompletionRut, MaterialSpinner spinner)
        {
            btnCompletionNext.Enabled = false;
            LoadingDialog.ViewDialogoLoading(activity);
            try
            {
                // Stored in the static fields that CreateNewAccountBody reads later in the chain.
                typeDocument = spinner.GetItemAtPosition(spinner.SelectedItemPosition).ToString();
                txtDocument = txtCompletionRut.Text;

                // No stored account, or one without a personalId, means the id is added before the
                // consents are updated.
                if (string.IsNullOrEmpty(DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault()?.personalId))
                {
                    await CallServiceAddPersonalId(activity, view, typeDocument, txtDocument);
                }
                else
                {
                    await UpdateUserConsents(activity, view);
                }
            }
            catch (Exception ex)
            {
                Log.Error(nameof(CompletionConsentPresenter), ex.ToString());
            }
            finally
            {
                LoadingDialog.CloseDialogoLoading();
                btnCompletionNext.Enabled = true;
            }
        }

        /// <summary>
        /// Metodo CompletionConsent View
        /// Envía el documento personal/id
        /// </summary>
        private static async Task CallServiceAddPersonalId(Activity activity, ICompletionConsentView view, string typeDocument, string txtDocument)
        {
            DataManager.IsFromDifferentCountry = true;
            AccountInfo account = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

            //Caso por registro telefónico
            if (account != null)
            {
                // The stored account's evvanixId identifies whose personal id is being added.
                ServiceResponse serviceResponse = await Bussines.Base.BusinessBase<UserBusinessFacade>.Instance.AddPersonalId(typeDocument, txtDocument, account.evvanixId);
                // A true result from RetrieveResponse ends the flow here, without showing any
                // error from this method.
                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse).Result)
                {
                    return;
                }

                if (serviceResponse.Success)
                {
                    // The response body is serialized and then deserialized into
                    // VerifyOTPResponse, and both the transport success and the body's own success
                    // flag must be true before continuing.
                    VerifyOTPResponse result = JsonConvert.DeserializeObject<VerifyOTPResponse>(JsonConvert.SerializeObject(serviceResponse.ResponseBody));
                    if (result.success)
                    {
                        // The stored account is updated with the number before the consents call.
                        ValidationAndroid.UpdateAccountInfo(txtDocument);
                        
                        await UpdateUserConsents(activity, view);
                    }
                    else
                    {
                        ValidationAndroid.ShowErrorMessage(serviceResponse, activity);
                    }
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(serviceResponse, activity);
                }
            }
            //Caso oficinas/mail
            else
            {
                // With no stored account, the account is searched with the literal country code
                // "BR" instead of adding an id.
                ServiceResponse serviceResponse = await Bussines.Base.BusinessBase<UserBusinessFacade>.Instance.SearchAccountInfo("BR");
                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse).Result)
                {
                    return;
                }

                if (serviceResponse.Success)
                {
                    // Only the first account returned is saved; an empty accounts array saves
                    // nothing. This branch does not go on to the consents call.
                    var searchResponse = JsonConvert.DeserializeObject<SearchAccountResponse>(JsonConvert.SerializeObject(serviceResponse.ResponseBody));
                    if (searchResponse?.accounts != null && searchResponse.accounts.Any())
                    {
                        ValidationUtility.SaveAccountInfo(searchResponse.accounts[0], "BR");
                    }
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(serviceResponse, activity);
                }
            }
        }

        private static async Task UpdateUserConsents(Activity activity, ICompletionConsentView view)
        {
            // When offline nothing is sent and no message is shown; the caller still closes the
            // loading dialog.
            if (CrossConnectivity.Current.IsConnected)
            {
                AccountInfo account = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
                ServiceResponse serviceResponseUpdate = await Bussines.Base.BusinessBase<UserBusinessFacade>.Instance.UpdateUserConsents(
                    account.evvanixId);
                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponseUpdate).Result)
                {
                    return;
                }

                if (serviceResponseUpdate.Success)
                {
                    VerifyOTPResponse result = JsonConvert.DeserializeObject<VerifyOTPResponse>(JsonConvert.SerializeObject(serviceResponseUpdate.ResponseBody));
                    if (result.success)
                    {
                        // The session is saved again from the current UserSession, with an empty
                        // string as the fourth argument, before the account creation and merge
                        // check run.
                        ValidationUtility.SaveUserSession(DataManager.UserSession.Username, DataManager.UserSession.Password, DataManager.UserSession.userData, "");
                        await SalesforceSynchronization(activity, view, DataManager.AccountInfoResponse);
                        SSLExceptionManagerCore.IsRunningProcess();
                    }
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(serviceResponseUpdate, activity);
                }
            }
        }

        /// <summary>
        /// Metodo SalesForce View
        /// </summary>
        public static async Task SalesforceSynchronization(Activity activity, ICompletionConsentView view, AccountInfoResponse accountResponse)
        {
            // Trace of the flag: offline, success, or a failure with StatusCode 15 all leave it
            // true and reach CheckMergeAccounts at the end; any other failure sets it false and
            // calls CheckMergeAccounts directly. In each case CheckMergeAccounts runs once, unless
            // RetrieveResponse returns true.
            var openPrivateArea = true;

            if (CrossConnectivity.Current.IsConnected)
            {
                // The body takes the document type and number from the static fields set by
                // ClickToRegisterNext.
                NewAccountBody umcRequest = CreateNewAccountBody(accountResponse);
                ServiceResponse serviceResponse = await Bussines.Base.BusinessBase<UserBusinessFacade>.Instance.CreateNewAccount(umcRequest);
                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse).Result)
                {
                    return;
                }

                if (!serviceResponse.Success)
                {
                    if (serviceResponse.StatusCode != 15)
                    {
                        openPrivateArea = false;
                        await CheckMergeAccounts(activity, view);
                    }
                }
            }

            if (openPrivateArea)
            {
                await CheckMergeAccounts(activity, view);
            }
        }

        /// <summary>
        /// Metodo MergeAccounts View
        /// </summary>
        public static async Task CheckMergeAccounts(Activity activity, ICompletionConsentView view)
        {
            //validar si existen cuentas que hacer migracion
            if (CrossConnectivity.Current.IsConnected)
            {
                // Requests the user's accounts for "BR", passing true and null as the last two
                // arguments.
                ServiceResponse serviceResponse = await Bussines.Base.BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", true, null);
                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse).Result)
                {
                    return;
                }

                if (serviceResponse.Success)
                {
                    GetUserAccountsResponse userResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(JsonConvert.SerializeObject(serviceResponse.ResponseBody));
                    // The whole response is kept in DataManager.UserAccounts before deciding where
                    // to navigate.
                    DataManager.UserAccounts = userResponse;
                    // A new Account object is created for each non-evvanixId user, so every Add
                    // stores that user's own data.
                    // More than one user means there are other accounts to merge. Exactly one goes
                    // straight to home.
                    if (userResponse.Users.Length > 1)
                    {
                        // The token and the merge list are reset before refilling, so a repeated
                        // check does not add duplicate entries.
                        DataManager.MigrationToken = "";
                        DataManager.MergeAccounts.Clear();
                        foreach (User user in userResponse.Users)
                        {
                            // Users flagged isEvvanixId are left out of the merge list.
                            if (!user.isEvvanixId)
                            {
                                Account mergeAccount = new Account();
                                // The username is chosen in order: alphanumeric, then email, then
                                // phone. If all three are empty, the username is left unset.
                                if (!string.IsNullOrEmpty(user.usernames.alphaNumeric))
                                {
                                    mergeAccount.username = user.usernames.alphaNumeric;
                                }
                                else if (!string.IsNullOrEmpty(user.usernames.email))
                                {
                                    mergeAccount.username = user.usernames.email;
                                }
                                else if (!string.IsNullOrEmpty(user.usernames.phoneNumber))
                                {
                                    mergeAccount.username = user.usernames.phoneNumber;
                                }

                                // Each merge entry carries the user's legacyChannel alongside the
                                // chosen username.
                                mergeAccount.legacyChannel = user.legacyChannel;
                                DataManager.MergeAccounts.Add(mergeAccount);
                            }
                        }

                        // Goes to the merge screen only after the list is filled.
                        view?.NavigateToMerge();
                    }
                    else
                    {
                        // Flags set for the home screen before navigating there.
                        DataManager.AfterResetFlow = false;
                        DataManager.ReloadViewResumen = true;
                        view?.NavigateToHome();
                    }
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(serviceResponse, activity);
                }
            }
        }

        /// <summary>
        /// Builds the account-creation request. "CNPJ" maps to "002" and any other value to "001",
        /// and the code is written back into the static typeDocument field.
        /// </summary>
        private static NewAccountBody CreateNewAccountBody(AccountInfoResponse accountResponse)
        {
            if (typeDocument.ToString().Equals("CNPJ"))
            {
                typeDocument = "002";
            }
            else
            {
                typeDocument = "001";
            }

            // The email is used as both username and email, the phone prefix is cleaned, and the
            // consent flags are fixed values. The password is 10 characters, each drawn with
            // RandomNumberGenerator.GetInt32 from a 40-character alphabet of capital letters,
            // digits and four punctuation marks.
            NewAccountBody request = new NewAccountBody()
            {
                TipoCliente = "PERSONA",
                Username = accountResponse.email,
                Nombre = accountResponse.firstName,
                Email = accountResponse.email,
                Password = new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789._,;", 10).Select(s => s[RandomNumberGenerator.GetInt32(s.Length)]).ToArray()),
                TipoDocumento = typeDocument,
                NumeroDocumento = txtDocument,
                ApellidoPaterno = accountResponse.lastName,
                TelefonoPrincipal = CrossFunctionsUniqueId.CleanupPrefix(accountResponse.phoneNumber),
                Consentimiento = false,
                ConsentimientoMarketing = false,
                ConsentimientoTerceros = false,
                ConsentimientoPerfil = true,
                FlagNotificacionesEmail = false,
                FlagFacturaElectronica = false,
                FlagEmailOlvidado = false,
                ApellidoMaterno = "",
                SegundoNombre = "",
                TelefonoSecundario = "",
                Idioma = "PR",
                Origen = "CELG",
                Canal = "CAN002",
                evvanixID = accountResponse.evvanixId
            };

            return request;
        }
        #endregion
    }
}
