/*
 * Drives the consent-completion flow for the fragment: it validates the document as the user
 * types, styles the Next button and, when Next is pressed, runs a chain of service calls through
 * UserBusinessFacade. That chain adds the personal id if the stored AccountInfo lacks one, updates
 * the user's consents, saves the session again, creates an account from
 * DataManager.AccountInfoResponse and finally reads the user's linked accounts to choose between
 * the merge screen and home. The document type and number are kept in static fields that
 * ClickToRegisterNext sets and CreateNewAccountBody reads, so that order of calls is required.
 * After each service call, a true result from SSLExceptionManagerCore.RetrieveResponse ends the
 * chain.
 */
using System;

using Android.App;
using Android.Content;
using Android.Widget;
using AndroidX.Core.Content;

using Common.functions;

using Data.models.Request.User.Create;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;

using Bussines.Base;
using Bussines.Facade;
using Realms;

using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;

using Newtonsoft.Json;

using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.CompletionConsent.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using Plugin.Connectivity;
using System.Linq;
using System.Security.Cryptography;

namespace BradeLia.Droid.Modules.PublicZone.UserManagement.CompletionConsent
{
    public class CompletionConsentPresenter : BasePresenter
    {
        /// <summary>
        /// Set by ClickToRegisterNext from the spinner text and later overwritten by
        /// CreateNewAccountBody with its numeric code; it is static, so all presenter instances
        /// share it.
        /// </summary>
        private static string typeDocument;
        /// <summary>
        /// Document text as typed, captured on Next and sent as NumeroDocumento.
        /// </summary>
        private static string txtDocument;
        
        /// <summary>
        /// Cleared in OnDestroy; the static service methods receive it as a parameter and use
        /// view?. before navigating.
        /// </summary>
        public ICompletionConsentView view;

        public CompletionConsentPresenter(ICompletionConsentView completionCview)
        {
            view = completionCview;
        }

        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// Next is enabled only when the type and the trimmed document are non-empty,
        /// ValidateDocument accepts them and both checkboxes are checked; for example, a valid
        /// number with privacy unchecked gets the disabled style.
        /// </summary>
        public void TextChangeEditText(Activity activity, EditText txtDni, MaterialSpinner spinner, Button btnCompletionNext, CheckBox chkTermsConditions, CheckBox chkPrivacyConsents)
        {
            var userIdentificationType = spinner.GetItemAtPosition(spinner.SelectedItemPosition).ToString();
            var documentoIdentidad = txtDni.Text.Trim().ToString();

            if (!string.IsNullOrEmpty(userIdentificationType) && !string.IsNullOrEmpty(documentoIdentidad) && CrossFunctionsUniqueId.ValidateDocument(userIdentificationType, documentoIdentidad) && chkTermsConditions.Checked && chkPrivacyConsents.Checked)
            {
                btnCompletionNext.Background = activity.Resources.GetDrawable(Resource.Drawable.rounded_btn);
                btnCompletionNext.SetTextColor(activity.Resources.GetColor(Resource.Color.text_btnSiguiente));
                btnCompletionNext.Enabled = true;
                btnCompletionNext.Enabled = true;
            }
            else
            {
                btnCompletionNext.Background = activity.Resources.GetDrawable(Resource.Drawable.rounded_btn_disabled);
                btnCompletionNext.SetTextColor(activity.Resources.GetColor(Resource.Color.text_btnDisabled));
                btnCompletionNext.Enabled = false;
            }
        }

        /// <summary>
        /// An empty field clears the error, and so does a number that is valid for the selected
        /// type.
        /// </summary>
        public void TxtCheckUserIdentificationValidate(Activity activity, string txtCheckUserIdentification, TextInputLayout tilCheckInUserIdentification, MaterialSpinner userIdentificationType)
        {
            var userIdentification = txtCheckUserIdentification.Trim().ToString();

            if (userIdentification.Length == 0)
            {
                hideIdentificationError(activity, tilCheckInUserIdentification);
            }
            else
            {
                var selectedItem = userIdentificationType.GetItemAtPosition(userIdentificationType.SelectedItemPosition).ToString();
                // The type is compared as spinner text, so only the items CPF and CNPJ can pass
                // this check.
                if ((selectedItem.ToString().Equals("CPF") && CrossFunctionsUniqueId.ValidateCPF(userIdentification)) ||
                    (selectedItem.ToString().Equals("CNPJ") && CrossFunctionsUniqueId.ValidateCNPJ(userIdentification)))
                {
                    hideIdentificationError(activity, tilCheckInUserIdentification);
                }
                else
                {
                    // The message is chosen by type; any other type leaves it empty.
                    string message = "";
                    switch (selectedItem)
                    {
                        case "CPF":
                            message = activity.Resources.GetString(Resource.String.validationCPF);
                            break;
                        case "CNPJ":
                            message = activity.Resources.GetString(Resource.String.ValidationCNPJ);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The document field follows the chosen type (CPF or CNPJ): its hint names it and an error
        /// of the other type goes.
        /// </summary>
        public void userIdentificationChanged(Activity activity, MaterialSpinner userIdentificationSpinner, EditText userIdentificationText, TextInputLayout userIdentificationInput)
        {
            userIdentificationInput.Hint = userIdentificationSpinner.GetItemAtPosition(userIdentificationSpinner.SelectedItemPosition)?.ToString();
            hideIdentificationError(activity, userIdentificationInput);
        }

        /// <summary>
        /// Sets the error text, turns on the error display and colours it with
        /// errorTextLayoutColor.
        /// </summary>
        private void showIdentificationError(Context context, TextInputLayout tilCheckInUserIdentification, string message)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.Error = message;
            tilCheckInUserIdentification.ErrorEnabled = true;
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext, Resource.Color.errorTextLayoutColor));
        }

        /// <summary>
        /// Removes the error and turns its colour back to white; it is used for empty input, for
        /// valid input and on type changes.
        /// </summary>
        private void hideIdentificationError(Context context, TextInputLayout tilCheckInUserIdentification)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.ErrorEnabled = false;
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext, Resource.Color.white));
        }

        /// <summary>
        /// Disables Next and shows the loading dialog for the whole chain, then restores both once
        /// the awaited calls return, whichever branch ran.
        /// </summary>
        public async void ClickToRegisterNext(Activity activity, Button btnCompletionNext, EditText txtCompletionRut, MaterialSpinner spinner)
        {
            btnCompletionNext.Enabled = false;

            LoadingDialog.ViewDialogoLoading(activity);
            // Stored in the static fields so that CreateNewAccountBody, several calls later, can
            // build the account from them.
            typeDocument = spinner.GetItemAtPosition(spinner.SelectedItemPosition).ToString();
            txtDocument = txtCompletionRut.Text;

            AccountInfo accountInfo = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
            // Without a stored personalId the document is first added to the account; otherwise
            // only the consents are updated.
            if (accountInfo == null || string.IsNullOrEmpty(accountInfo.personalId))
            {
                await CallServiceAddPersonalId(activity, view, typeDocument, txtDocument);
            } else
            {
                await UpdateUserConsents(activity, view);
            }

            LoadingDialog.CloseDialogoLoading();
            btnCompletionNext.Enabled = true;
        }

        private static async System.Threading.Tasks.Task CallServiceAddPersonalId(Activity activity, ICompletionConsentView view, string typeDocument, string txtDocument)
        {
            // Set before any request, so it stays set even when the request fails.
            DataManager.IsFromDifferentCountry = true;
            AccountInfo accountInfo = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
            if (accountInfo != null)
            {
                var response = await UserBusinessFacade.Instance.AddPersonalId(typeDocument, txtDocument, accountInfo.evvanixId);
                // A true result means the SSL handling has taken over and the chain stops; the
                // same check follows each service call below.
                if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                {
                    return;
                }

                // Success needs both the call result and the success flag in the body, which is
                // read as VerifyOTPResponse.
                if (response.Success)
                {
                    var responseJson = JsonConvert.SerializeObject(response.ResponseBody);
                    var verifyOTPResponse = JsonConvert.DeserializeObject<VerifyOTPResponse>(responseJson);
                    if (verifyOTPResponse.success)
                    {
                        // The local account gets the document before the consents are updated.
                        ValidationAndroid.UpdateAccountInfo(txtDocument);
                        await UpdateUserConsents(activity, view);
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
            } else
            {
                // With no stored account, the BR account info is fetched and saved; this branch
                // ends there without updating consents.
                var accountInfoResponse = await UserBusinessFacade.Instance.SearchAccountInfo("BR");
                if (SSLExceptionManagerCore.RetrieveResponse(accountInfoResponse).Result)
                {
                    return;
                }

                if (accountInfoResponse.Success)
                {
                    var responseJson = JsonConvert.SerializeObject(accountInfoResponse.ResponseBody);
                    var accountInfoRetrieve = JsonConvert.DeserializeObject<SearchAccountResponse>(responseJson);
                    // Takes accounts[0] only when the list has entries; an empty list saves nothing.
                    if (accountInfoRetrieve?.accounts != null && accountInfoRetrieve.accounts.Any())
                    {
                        ValidationUtility.SaveAccountInfo(accountInfoRetrieve.accounts[0], "BR");
                    }
                } 
                else
                {
                    ValidationAndroid.ShowErrorMessage(accountInfoResponse, activity);
                }
            }
        }

        private static async System.Threading.Tasks.Task UpdateUserConsents(Activity activity, ICompletionConsentView view)
        {
            // When offline, the method returns without calling the service.
            if (CrossConnectivity.Current.IsConnected)
            {
                AccountInfo accountInfo = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

                var response = await UserBusinessFacade.Instance.UpdateUserConsents(accountInfo.evvanixId);
                if (SSLExceptionManagerCore.RetrieveResponse(response).Result)
                {
                    return;
                }

                if (response.Success)
                {
                    var responseJson = JsonConvert.SerializeObject(response.ResponseBody);
                    var verifyOTPResponse = JsonConvert.DeserializeObject<VerifyOTPResponse>(responseJson);
                    if (verifyOTPResponse.success)
                    {
                        // The session is saved again with its current username, password and user
                        // data, plus an empty last argument, before the account is created.
                        ValidationUtility.SaveUserSession(DataManager.UserSession.Username,
                            DataManager.UserSession.Password, DataManager.UserSession.userData, "");
                        await SalesforceSynchronization(activity, view, DataManager.AccountInfoResponse);
                    }
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        /// <summary>
        /// Creates the account from accountResponse and then checks linked accounts;
        /// CheckMergeAccounts runs once either way: directly when creation fails with a status
        /// other than 15, otherwise through openPrivateArea, including when offline.
        /// </summary>
        public static async System.Threading.Tasks.Task SalesforceSynchronization(Activity activity, ICompletionConsentView view, AccountInfoResponse accountResponse)
        {
            bool openPrivateArea = true;
            if (CrossConnectivity.Current.IsConnected)
            {
                NewAccountBody newAccountBody = CreateNewAccountBody(accountResponse);
                var newAccountResponse = await UserBusinessFacade.Instance.CreateNewAccount(newAccountBody);

                if (SSLExceptionManagerCore.RetrieveResponse(newAccountResponse).Result)
                {
                    return;
                }

                // A success, or a failure with status 15, leaves openPrivateArea true.
                if (!newAccountResponse.Success && newAccountResponse.StatusCode != 15)
                {
                    openPrivateArea = false;
                    await CheckMergeAccounts(activity, view);
                }
            }

            if (openPrivateArea)
            {
                await CheckMergeAccounts(activity, view);
            }
        }

        /// <summary>
        /// Reads the user's BR accounts and stores them in DataManager.UserAccounts before choosing
        /// the next screen.
        /// </summary>
        public static async System.Threading.Tasks.Task CheckMergeAccounts(Activity activity, ICompletionConsentView view)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var serviceResponse = await UserBusinessFacade.Instance.GetUserAccounts("BR", true, null);

                if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse).Result)
                {
                    return;
                }

                if (serviceResponse.Success)
                {
                    string responseJson = JsonConvert.SerializeObject(serviceResponse.ResponseBody);
                    GetUserAccountsResponse responseAccount = JsonConvert.DeserializeObject<GetUserAccountsResponse>(responseJson);
                    DataManager.UserAccounts = responseAccount;

                    Account HEAccount = new Account();
                    
                    // More than one linked user means there are legacy accounts to merge; only
                    // entries that aren't the evvanixId user are listed.
                    if (responseAccount.Users.Length > 1)
                    {
                        // Token and list are reset before filling, so entries from an earlier run
                        // are not kept; for example, three users with one evvanixId user leave two
                        // entries.
                        DataManager.MigrationToken = "";
                        DataManager.MergeAccounts.Clear();
                        foreach (User user in responseAccount.Users)
                        {
                            if (!user.isEvvanixId)
                            {
                                HEAccount = new Account();
                                // The username is the first non-empty value among alphaNumeric,
                                // email and phone number; if all are empty it stays unset.
                                if (!string.IsNullOrEmpty(user.usernames.alphaNumeric))
                                {
                                    HEAccount.username = user.usernames.alphaNumeric;
                                }
                                else if (!string.IsNullOrEmpty(user.usernames.email))
                                {
                                    HEAccount.username = user.usernames.email;
                                }
                                else if (!string.IsNullOrEmpty(user.usernames.phoneNumber))
                                {
                                    HEAccount.username = user.usernames.phoneNumber;
                                }

                                HEAccount.legacyChannel = user.legacyChannel;
                                DataManager.MergeAccounts.Add(HEAccount);
                            }
                        }

                        view?.NavigateToMerge();
                    }
                    else
                    {
                        // With one user or none there is nothing to merge, so home is opened.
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
        /// Maps the captured type to its code (CNPJ to 002, anything else to 001) and fills the
        /// request from accountResponse and txtDocument; the password is 10 characters, each picked
        /// with RandomNumberGenerator from a fixed set of capitals, digits and punctuation.
        /// </summary>
        private static NewAccountBody CreateNewAccountBody(AccountInfoResponse accountResponse)
        {
            // typeDocument is replaced by the code here, so it holds spinner text only until this
            // first runs.
            if (typeDocument.ToString().Equals("CNPJ"))
            {
                typeDocument = "002";
            } else
            {
                typeDocument = "001";
            }

            return new NewAccountBody()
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
                Consentimiento = false, //always false
                ConsentimientoMarketing = false, //always false
                ConsentimientoTerceros = false, //always false
                ConsentimientoPerfil = true, //always true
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
        }

        /// <summary>
        /// Routes the base presenter's SSL alert to the fragment; nothing happens once OnDestroy
        /// has cleared view.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
