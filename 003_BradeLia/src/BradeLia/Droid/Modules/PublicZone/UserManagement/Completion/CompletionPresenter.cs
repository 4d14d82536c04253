/*
 * Backs a registration-completion form: it checks the fields as they change, shows inline errors
 * and turns the Next button on or off, and when Next is pressed it runs an account lookup before
 * either navigating or showing a dialog. ClickToRegisterNext writes the document number, type,
 * e-mail, composed phone and a migration account body into the shared DataManager, then awaits
 * GetUserAccounts. That method reads those DataManager values back and stores each successful
 * lookup result in DataManager.UserAccounts. It calls the OTP sender, a status change and the
 * verification navigation only when neither of its two lookups returns an account flagged
 * isEvvanixId. Both calls that reach the view use a null-conditional, so they do nothing once
 * OnDestroy has cleared it.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Common_Android.CrossSectionalComponents.CrossViewControllers;
using Data.models.Request.User.Create;
using Data.models.Response.User.Create;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PublicZone.UserManagement.Completion.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;
using Newtonsoft.Json;


namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Completion
{
    /// <summary>
    /// Presenter for the completion view; it overrides BasePresenter's OnDestroy and
    /// ShowSslExceptionAlert, and every other public method is driven by the view with the widgets
    /// passed in as arguments.
    /// </summary>
    public class CompletionPresenter : BasePresenter
    {
        /// <summary>
        /// Set by the constructor and cleared by OnDestroy. GetUserAccounts gets its own copy of
        /// this reference when it is called, so clearing the field later does not change the copy
        /// an already running lookup holds.
        /// </summary>
        public ICompletionView view;

        public CompletionPresenter(ICompletionView completionCview)
        {
            view = completionCview;
        }

        /// <summary>
        /// Drops the view reference so later navigation calls through view?. do nothing.
        /// </summary>
        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// Shows the loading dialog and disables the finish button before any await, and restores
        /// both after GetUserAccounts finishes. Early returns inside GetUserAccounts (no
        /// connection, SSL alert) still come back here, so the button is re-enabled and the dialog
        /// closed in those cases too.
        /// </summary>
        public async void ClickToRegisterNext(Activity activity, EditText txtCheckInUsername, EditText txtCheckInFirstName, EditText txtCheckInFirstSurname, EditText txtCheckInEmail, EditText txtCheckInPhone, MaterialSpinner documentTypeSpinner, EditText documentNumber, MaterialSpinner phoneidentificationspinner, Button btnCheckInFinish, EditText txtCheckInPhoneDDD)
        {
            // The document type is whatever text the selected spinner item's ToString returns; it
            // is used both as a prefix and as DataManager.DocumentType.
            var documentType = documentTypeSpinner.GetItemAtPosition(documentTypeSpinner.SelectedItemPosition).ToString();

            LoadingDialog.ViewDialogoLoading(activity);
            btnCheckInFinish.Enabled = false;

            

            // When isNit is false the type is prefixed with a hyphen: type "CPF" and number
            // "12345678901" give "CPF-12345678901". Otherwise the number is stored exactly as
            // typed.
            if(!TransverseUtilitiesAndroid.isNit(documentNumber.Text))
            {
                DataManager.DocumentNumber = documentType + '-' + documentNumber.Text;
            }
            else
            {
                DataManager.DocumentNumber = documentNumber.Text;
            }

            DataManager.DocumentType = documentType;
            DataManager.Email = txtCheckInEmail.Text;
            // DataManager.Phone carries the spinner prefix in front of DDD plus number, e.g.
            // prefix "+55", DDD "11" and number "912345678" give "+5511912345678".
            DataManager.Phone = Composemobileprefix(phoneidentificationspinner, txtCheckInPhoneDDD.Text + txtCheckInPhone.Text);

            // Unlike DataManager.Phone, the migration body gets the raw selected spinner text and
            // the DDD plus number without the prefix.
            DataManager.MigrationAccountBody = Bussines.Base.BusinessBase<Bussines.Facade.UserBusinessFacade>.Instance.CreateMigrationAccountBody("BR", phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString(), txtCheckInPhoneDDD.Text + txtCheckInPhone.Text, txtCheckInEmail.Text, txtCheckInFirstName.Text, txtCheckInFirstSurname.Text);

            // The country code is fixed to "BR" here, and this.view is passed as it stands at this
            // moment.
            await GetUserAccounts("BR", activity, this.view);

            btnCheckInFinish.Enabled = true;
            LoadingDialog.CloseDialogoLoading();
        }

        /// <summary>
        /// Static, so it works only with its parameters and DataManager. When the device reports no
        /// connection nothing happens at all: no dialog and no navigation.
        /// </summary>
        private static async Task GetUserAccounts(string countryCode, Activity activity, ICompletionView view)
        {
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {

                GetUserAccountsRequest getUserAccountsRequest = GetUserAccountsRequest(DataManager.Email, DataManager.DocumentNumber, countryCode);
                ServiceResponse response = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccounts("BR", false, null);

                // Result blocks until the SSL check finishes. A true result means the SSL case was
                // handled elsewhere, and the flow stops with no dialog.
                var sslAlert = SSLExceptionManager.SSLExceptionManagerCore.RetrieveResponse(response, null, null, null, false).Result;
                if (sslAlert)
                {
                    return;
                }

                if (response.Success)
                {
                    // Round-tripping through JSON turns the loosely typed ResponseBody into a
                    // GetUserAccountsResponse. The result is stored even when the loop below finds
                    // an isEvvanixId account.
                    var jsonText = JsonConvert.SerializeObject(response.ResponseBody);
                    GetUserAccountsResponse getUserAccountsResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(jsonText);
                    DataManager.UserAccounts = getUserAccountsResponse;
                    bool existsEvvanixId = false;
                    // Any single user flagged isEvvanixId marks the e-mail as already registered. An
                    // empty Users list leaves the flag false, and the flow goes on to the phone
                    // lookup.
                    foreach (Data.models.Response.User.Create.User user in getUserAccountsResponse.Users)
                    {
                        if (user.isEvvanixId)
                        {
                            existsEvvanixId = true;
                        }
                    }
                    // Valido para cuando se crea una cuenta en comumidad el email no sea igual
                    if(!existsEvvanixId)
                    {
                        existsEvvanixId = false;
                        // The second lookup runs only when the e-mail lookup found no account
                        // flagged isEvvanixId. It uses the composed phone (prefix plus DDD plus
                        // number) as the username, and DataManager.UserAccounts is overwritten
                        // with this second result.
                        getUserAccountsRequest = GetUserAccountsRequest(DataManager.Phone, DataManager.DocumentNumber, countryCode);
                        // Only the request's username, the composed phone, is read here. The
                        // choice between businessId and personalId made by the request builder
                        // does not reach this call; the document number is passed separately.
                        response = await BusinessBase<UserBusinessFacade>.Instance.GetUserAccountsParameters(getUserAccountsRequest.username, DataManager.DocumentNumber, "BR");

                        sslAlert = SSLExceptionManager.SSLExceptionManagerCore.RetrieveResponse(response, null, null, null, false).Result;
                        if (sslAlert)
                        {
                            return;
                        }

                        if (response.Success)
                        {
                            jsonText = JsonConvert.SerializeObject(response.ResponseBody);
                            getUserAccountsResponse = JsonConvert.DeserializeObject<GetUserAccountsResponse>(jsonText);
                            DataManager.UserAccounts = getUserAccountsResponse;
                            

                            foreach (Data.models.Response.User.Create.User user in getUserAccountsResponse.Users)
                            {
                                if (user.isEvvanixId)
                                {
                                    existsEvvanixId = true;
                                }
                            }

                            // Este codigo es para cuando el documento no es encontrado y el phone tampoco, sin embargo no esta registrado en comunidad sigue la migracion
                            if(!existsEvvanixId)
                            {
                                // This point is reached only when neither the e-mail lookup nor
                                // the phone lookup found an isEvvanixId account. The one-time code is
                                // sent before the status change and before navigating to
                                // verification.
                                await ValidationAndroid.sendMobileOTP(activity, "MIGRATION", false);

                                // ChangeStatus runs only after the OTP call has been awaited, and
                                // navigation happens only after both.
                                ServiceResponse serviceResponse = await BusinessBase<UserBusinessFacade>.Instance.ChangeStatus("M2", "");
                                sslAlert = SSLExceptionManager.SSLExceptionManagerCore.RetrieveResponse(response, null, null, null, false).Result;
                                if (sslAlert)
                                {
                                    return;
                                }
                                // The view copy passed in may already be null if the screen was
                                // destroyed, and then this does nothing.
                                view?.NavigateToVerifyCheckIn();
                            }
                            else
                            {
                                // Either lookup finding an isEvvanixId account ends the flow with the
                                // existing-fields dialog instead of sending a code.
                                MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_EXISTING_FIELDS);
                            }
                        }
                        else
                        {
                            // A failed second lookup shows the invalid-data dialog with an OK
                            // button. A failed first lookup goes through ShowErrorMessage instead.
                            MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_INVALIDDATA, MessageActionDismissDialog.TYPE_OK);
                        }
                    }else
                    {
                        MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_EXISTING_FIELDS);
                    }
                }
                else
                {
                    // The first lookup failed; the service response is handed to the shared error
                    // display.
                    ValidationAndroid.ShowErrorMessage(response, activity);
                }
            }
        }

        /// <summary>
        /// Picks the request fields by document kind: when isNit(personalId) is true the id goes
        /// into businessId and businessIdCountry, otherwise into personalId and personalIdCountry.
        /// The same country string fills whichever pair is chosen.
        /// </summary>
        private static GetUserAccountsRequest GetUserAccountsRequest(String username, String personalId, String personalIdCountry)
        {
            GetUserAccountsRequest getUserAccountsRequest;

            if (TransverseUtilitiesAndroid.isNit(personalId))
            {
                getUserAccountsRequest = new GetUserAccountsRequest()
                {
                    username = username,
                    businessId = personalId,
                    businessIdCountry = personalIdCountry
                };
            }
            else
            {
                getUserAccountsRequest = new GetUserAccountsRequest()
                {
                    username = username,
                    personalId = personalId,
                    personalIdCountry = personalIdCountry
                };
            }

            return getUserAccountsRequest;
        }

        /// <summary>
        /// Enables Next only when all of these hold: the trimmed first name and surname have at
        /// least 2 characters each, the document is valid for the selected type, the e-mail is
        /// valid, DDD plus number is valid for the selected phone item, and both checkboxes are
        /// checked. On failure only the phone error is refreshed here; the other field errors come
        /// from EditTextMessageValidation.
        /// </summary>
        public void TextChangeEditText(Activity activity, EditText txtCheckInFirstName, EditText txtCheckInFirstSurname, EditText txtCheckInUserIdentification, EditText txtCheckInEmail, EditText txtCheckInPhone, Button btnCheckInNext, CheckBox termsAnCondition, CheckBox privacy, MaterialSpinner userIdentificationType, MaterialSpinner phoneidentificationspinner, TextInputLayout tilCheckInPhone, EditText txtCheckInPhoneDDD, TextInputLayout tilCheckInPhoneDDD)
        {
            var documentType = userIdentificationType.GetItemAtPosition(userIdentificationType.SelectedItemPosition).ToString();
            if (txtCheckInFirstName.Text.Trim().Length >= 2 && txtCheckInFirstSurname.Text.Trim().Length >= 2 && CrossFunctionsUniqueId.ValidateDocument(documentType, txtCheckInUserIdentification.Text) && TransverseUtilitiesAndroid.ValidateEmail(txtCheckInEmail.Text) && CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix(txtCheckInPhoneDDD.Text+txtCheckInPhone.Text, phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString(), null) && termsAnCondition.Checked && privacy.Checked)
            {
                enableNextButton(activity, btnCheckInNext);
            }
            else
            {
                TxtCheckInPhoneValidate(activity, txtCheckInPhoneDDD.Text + txtCheckInPhone.Text, tilCheckInPhone, phoneidentificationspinner);
                disableNextButton(activity, btnCheckInNext);
            }
        }

        /// <summary>
        /// Background, text colour and Enabled are changed together, so the button's look matches
        /// whether it can be pressed.
        /// </summary>
        private void enableNextButton(Context context, Button btnCheckInNext)
        {
            btnCheckInNext.Background = context.Resources.GetDrawable(Resource.Drawable.btn_main);
            btnCheckInNext.SetTextColor(context.Resources.GetColor(Resource.Color.white));
            btnCheckInNext.Enabled = true;
        }

        /// <summary>
        /// Mirror of enableNextButton: the border shape, grey text and a disabled state.
        /// </summary>
        private void disableNextButton(Context context, Button btnCheckInNext)
        {
            btnCheckInNext.Background = context.Resources.GetDrawable(Resource.Drawable.shape_border_layout);
            btnCheckInNext.SetTextColor(context.Resources.GetColor(Resource.Color.gray_text));
            btnCheckInNext.Enabled = false;
        }

        /// <summary>
        /// Takes the text after the first comma of the selected item, strips the parentheses and
        /// prepends it. For the item "Name, (+1)" and phone "3456", items[1] is " (+1)", which
        /// becomes " +1", and the trimmed result is "+13456". An item with no comma makes items[1]
        /// throw.
        /// </summary>
        private string Composemobileprefix(MaterialSpinner phoneidentificationspinner,string phonenumber)
        {
            string composephonenumber = "";
            var spinneritem = phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString();
            var items = spinneritem.Split(",");
            var prefixnumber = items[1];
            prefixnumber = prefixnumber.Replace("(", "");
            prefixnumber = prefixnumber.Replace(")", "");
            composephonenumber = prefixnumber + phonenumber;
            return composephonenumber.Trim();
        }

        /// <summary>
        /// Refreshes the inline error of each of the five fields in turn. Each validator clears the
        /// error for an empty field, so fields not yet filled show no error.
        /// </summary>
        public void EditTextMessageValidation(Activity activity, EditText txtCheckInFirstName, TextInputLayout tilCheckInFirstName, EditText txtCheckInFirstSurname, TextInputLayout tilCheckInFirstSurname, EditText txtUserIdentification, TextInputLayout tilCheckUserIdentification, EditText txtCheckInEmail, TextInputLayout tilCheckInEmail, EditText txtCheckInPhone, TextInputLayout tilCheckInPhone, MaterialSpinner phoneidentificationspinner, MaterialSpinner identificationSpinner, EditText txtCheckInPhoneDDD, TextInputLayout tilCheckInPhoneDDD)
        {
            TxtCheckInNameValidate(activity, txtCheckInFirstName.Text, tilCheckInFirstName);
            TxtCheckInSurNameValidate(activity, txtCheckInFirstSurname.Text, tilCheckInFirstSurname);
            TxtCheckUserIdentificationValidate(activity, txtUserIdentification.Text, tilCheckUserIdentification, identificationSpinner);
            TxtCheckInEmailValidate(activity, txtCheckInEmail.Text, tilCheckInEmail);
            TxtCheckInPhoneValidate(activity, txtCheckInPhoneDDD.Text + txtCheckInPhone.Text, tilCheckInPhone, phoneidentificationspinner);
        }

        /// <summary>
        /// Valid when the trimmed name is empty or has 2 or more characters, so only a single
        /// character shows the error. For example "A" shows it, while "" and "Al" clear it.
        /// </summary>
        private void TxtCheckInNameValidate(Activity activity, String txtCheckInFirstName, TextInputLayout tilCheckInFirstName)
        {
            if (txtCheckInFirstName.Trim().Length >= 2 || txtCheckInFirstName.Trim().Length == 0)
            {
                tilCheckInFirstName.Error = null;
                tilCheckInFirstName.ErrorEnabled = false;
                tilCheckInFirstName.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.black));
            }
            else
            {
                // The error is cleared before the message is set again on the layout.
                tilCheckInFirstName.Error = null;
                tilCheckInFirstName.Error = "Verifique o seu nome, parece que não está correto.";
                tilCheckInFirstName.ErrorEnabled = true;
                tilCheckInFirstName.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.red));
            }
        }

        /// <summary>
        /// Same length rule as the first name: an empty value or 2 or more trimmed characters
        /// clears the error.
        /// </summary>
        private void TxtCheckInSurNameValidate(Activity activity, String txtCheckInFirstSurname, TextInputLayout tilCheckInFirstSurname)
        {
            if (txtCheckInFirstSurname.Trim().Length >= 2 || txtCheckInFirstSurname.Trim().Length == 0)
            {
                tilCheckInFirstSurname.Error = null;
                tilCheckInFirstSurname.ErrorEnabled = false;
                tilCheckInFirstSurname.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.black));
            }
            else
            {
                tilCheckInFirstSurname.Error = null;
                tilCheckInFirstSurname.Error = "Revisa tu apellido, parece que no está correcto.";
                tilCheckInFirstSurname.ErrorEnabled = true;
                tilCheckInFirstSurname.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.red));
            }
        }

        /// <summary>
        /// An empty value clears the error. Otherwise the value must pass ValidateCPF when the
        /// selected type is "CPF", or ValidateCNPJ when it is "CNPJ"; the string comparison is
        /// exact and case-sensitive.
        /// </summary>
        private void TxtCheckUserIdentificationValidate(Activity activity, String txtCheckUserIdentification, TextInputLayout tilCheckInUserIdentification, MaterialSpinner userIdentificationType)
        {
            var txtCheckUserIdentificationText = txtCheckUserIdentification.Trim().ToString();
            if (txtCheckUserIdentificationText.Length == 0)
            {
                hideIdentificationError(activity, tilCheckInUserIdentification);
            }
            else
            {
                String documentType = userIdentificationType.GetItemAtPosition(userIdentificationType.SelectedItemPosition).ToString();
                if ((documentType.ToString().Equals("CPF") && CrossFunctionsUniqueId.ValidateCPF(txtCheckUserIdentificationText)) || (documentType.ToString().Equals("CNPJ") && CrossFunctionsUniqueId.ValidateCNPJ(txtCheckUserIdentificationText)))
                {
                    hideIdentificationError(activity, tilCheckInUserIdentification);
                }
                else
                {
                    // Any type other than CPF or CNPJ keeps this empty string, so the error is
                    // enabled and coloured red with no message text.
                    String leyenda = "";
                    switch (documentType)
                    {
                        case "CPF":
                            leyenda = activity.Resources.GetString(Resource.String.validation_cpf);
                            break;
                        case "CNPJ":
                            leyenda = activity.Resources.GetString(Resource.String.validation_cnpj);
                            break;
                        default:
                            break;
                    }
                    showIdentificationError(activity, tilCheckInUserIdentification, leyenda);
                }
            }
        }

        private void showIdentificationError(Context context, TextInputLayout tilCheckInUserIdentification, String message)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.Error = message;
            tilCheckInUserIdentification.ErrorEnabled = true;
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext, Resource.Color.red));
        }
        private void hideIdentificationError(Context context, TextInputLayout tilCheckInUserIdentification)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.ErrorEnabled = false;
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext, Resource.Color.black));
        }

        /// <summary>
        /// The argument is DDD plus number joined together, so the error is cleared only when both
        /// are empty. The value is not trimmed, so spaces alone go on to the phone validator.
        /// </summary>
        private void TxtCheckInPhoneValidate(Activity activity, String txtCheckInPhone, TextInputLayout tilCheckInPhone, MaterialSpinner phoneidentificationspinner)
        {

            if (string.IsNullOrEmpty(txtCheckInPhone))
            {
                tilCheckInPhone.Error = null;
                tilCheckInPhone.ErrorEnabled = false;
                tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.black));
            }
            else
            {
                if (CrossFunctionsUniqueId.ValidatePhoneBRWithoutPrefix(txtCheckInPhone, phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString(), null))
                {
                    tilCheckInPhone.Error = null;
                    tilCheckInPhone.ErrorEnabled = false;
                    tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.black));
                }
                else
                {
                    // The general message is replaced when the selected item's text contains
                    // "brasil" in any letter case, since the item is lowercased before the check.
                    tilCheckInPhone.Error = null;
                    tilCheckInPhone.Error = "Digite um celular válido";

                    if (phoneidentificationspinner.GetItemAtPosition(phoneidentificationspinner.SelectedItemPosition).ToString().ToLower().Contains("brasil"))
                    {
                        tilCheckInPhone.Error = "Verifique o formato do número";
                    }
                    tilCheckInPhone.ErrorEnabled = true;
                    tilCheckInPhone.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.red));
                }
            }
        }

        private void TxtCheckInEmailValidate(Activity activity, String txtCheckInEmail, TextInputLayout tilCheckInEmail)
        {
            // A blank value after trimming clears the error just as a valid e-mail does.
            if (TransverseUtilitiesAndroid.ValidateEmail(txtCheckInEmail) || txtCheckInEmail.Trim().Length == 0)
            {
                tilCheckInEmail.Error = null;
                tilCheckInEmail.ErrorEnabled = false;
                tilCheckInEmail.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.black));
            }
            else
            {
                tilCheckInEmail.Error = null;
                tilCheckInEmail.Error = "O endereço de e-mail não está correto";
                tilCheckInEmail.ErrorEnabled = true;
                tilCheckInEmail.SetErrorTextColor(ContextCompat.GetColorStateList(activity.ApplicationContext, Resource.Color.red));
            }
        }

        /// <summary>
        /// Called through the BasePresenter override; it navigates only while a view is still
        /// attached.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            this.view?.NavigateToSslAlert();
        }
    }
}
