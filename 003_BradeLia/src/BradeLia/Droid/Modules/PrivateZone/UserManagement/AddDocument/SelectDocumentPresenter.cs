/*
 * Backs the add-document screen: validates the typed number as it changes, and adds the document
 * to the stored account when the user submits. On each edit it checks the number against the
 * selected country and type, then shows or hides the field error and styles the finish button to
 * match. On submit it builds a request with a two-letter country code and a reshaped number
 * (Colombian prefixes, Chilean check-digit hyphen). It sends this for the first AccountInfo stored
 * in Realm and shows a success dialog or a message chosen by the failure text. When no account is
 * stored, it fetches and saves account info instead, without sending the request. The view
 * reference is cleared by OnDestroy, and every callback goes through a null-conditional call.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using AndroidX.Core.Content;
using Bussines.Base;
using Bussines.Facade;
using Com.Adobe.Marketing.Mobile;
using Common.functions;
using Data.models.Request.User.Create;
using Data.models.Request.User.Update;
using Data.models.Response.User.Create;
using Data.models.Response.User.Retrieve;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.UserManagement.AddDocument.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using BradeLia.Droid.Modules.Utils.Dialogs;
using Fr.Ganfra.MaterialSpinner;
using Google.Android.Material.TextField;
using Newtonsoft.Json;
using Realms;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Common_Android.CrossSectionalComponents.CrossViewControllers;

namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.AddDocument
{
    public class SelectDocumentPresenter : BasePresenter
    {
        /// <summary>
        /// Set to null in OnDestroy; callbacks use "?." so a late response after destruction
        /// navigates nowhere.
        /// </summary>
        ISelectDocumentView view;
        public SelectDocumentPresenter(ISelectDocumentView view)
        {
            this.view = view;
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public async Task PressButtonAndCallService(Activity activity,
                                                    EditText txtNewDocument,
                                                    string country,
                                                    string document,
                                                    Button btnAddDocumentFinish)
        {
            // Disabling the button and showing the loading dialog come first. Paths that run to
            // the end close the dialog and re-enable the button at the bottom. The SSL early
            // returns skip the re-enable, and on the account path they also skip closing the
            // dialog.
            btnAddDocumentFinish.Enabled = false;
            LoadingDialog.ViewDialogoLoading(activity);

            // The request is built from the current text before the account lookup, so the
            // reshaped number does not depend on which branch follows.
            AddPersonalIdRequest addPersonalIdRequest = CreateAddPersonalIdRequest(country, txtNewDocument.Text, document);
            // Takes the first AccountInfo in Realm; its evvanixId identifies the account the document
            // is added to.
            AccountInfo account = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();

            if (account != null)
            {
                ServiceResponse responseAll = await UserBusinessFacade.Instance.AddPersonalIdAllCountries(addPersonalIdRequest, account.evvanixId);
            
                // A true result from the SSL check ends the method immediately. This presenter is
                // passed in, and its ShowSslExceptionAlert override is what routes to the view.
                if (SSLExceptionManagerCore.RetrieveResponse(responseAll, this).Result)
                {
                    return;
                }
                else if (responseAll.Success)
                {
                    // The untyped ResponseBody is serialized and deserialized again to turn it
                    // into a VerifyOTPResponse.
                    string json = JsonConvert.SerializeObject(responseAll.ResponseBody);
                    VerifyOTPResponse response = JsonConvert.DeserializeObject<VerifyOTPResponse>(json);

                    // The transport can succeed while the body reports failure; that case goes to
                    // ShowErrorMessage with the raw response.
                    if (response.success)
                    {
                        LoadingDialog.CloseDialogoLoading();

                        Dialog dialog = new Dialog(activity,Resource.Style.CustomDialogTheme);
                        dialog.SetContentView(Resource.Layout.bussines_error);
                        // Not cancelable, so only the accept button closes the dialog, and that
                        // button also navigates to My Evvanix.
                        dialog.SetCancelable(false);
                        var txtMessage = dialog.FindViewById<TextView>(Resource.Id.txtMessageBussinesError);
                        var txtButton = dialog.FindViewById<TextView>(Resource.Id.txtBussinesErrorAccept);
                        txtMessage.Text = activity.Resources.GetString(Resource.String.personal_document_change_success);

                        txtButton.Click += (object sender, EventArgs e) =>
                        {
                            dialog.Dismiss();
                            view?.NavigateToMyEvvanix();
                        };

                        dialog.Window.SetStatusBarColor(Color.Transparent);
                        dialog.Show();
                    }
                    else
                    {
                        LoadingDialog.CloseDialogoLoading();
                        Utils.ValidationAndroid.ShowErrorMessage(responseAll, activity);
                    }
                }
                else
                {
                    LoadingDialog.CloseDialogoLoading();
                    // The failure message chooses the dialog: "Conflict" shows the conflict text,
                    // "Forbidden" shows the already-exists text with TYPE_OK, and any other
                    // message shows invalid data.
                    switch (responseAll.Message)
                    {
                        case "Conflict":
                            MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_IDCARD_CONFLICT);
                            break;
                        case "Forbidden":
                            MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_IDCARD_ALREADY_EXISTS, MessageActionDismissDialog.TYPE_OK);
                            break;
                        default:
                            MessageActionDismissDialog.ViewDialog(activity, CommonsConstantsBR_ZENDETOR.MESSAGE_DIALOG_INVALIDDATA, MessageActionDismissDialog.TYPE_OK);
                            break;
                    }

                }

            }
            else
            {
                LoadingDialog.CloseDialogoLoading();

                // Without a stored account, only account info for "BR" is fetched and its first
                // account is saved. The document request built above is not sent, so the user has
                // to press finish again.
                ServiceResponse responseAccountInfo = await UserBusinessFacade.Instance.SearchAccountInfo("BR");

                if (SSLExceptionManagerCore.RetrieveResponse(responseAccountInfo, this).Result)
                {
                    return;
                }
                else if (responseAccountInfo.Success)
                {
                    string json = JsonConvert.SerializeObject(responseAccountInfo.ResponseBody);
                    SearchAccountResponse response = JsonConvert.DeserializeObject<SearchAccountResponse>(json);
                    ValidationUtility.SaveAccountInfo(response.accounts[0], "BR");
                }
                else
                {
                    Utils.ValidationAndroid.ShowErrorMessage(responseAccountInfo, activity);
                }
            }

            btnAddDocumentFinish.Enabled = true;
        }

        /// <summary>
        /// Runs on every text change. documentType receives the fragment's document-type field, and
        /// documentNumber receives the typed text.
        /// </summary>
        public void TxtCheckUserIdentificationValidate(Activity activity,
        string country, string documentNumber, string documentType,
        TextInputLayout tilCheckInUserIdentification, MaterialSpinner userIdentificationType, Button btnAddDocumentFinish)
        {
            // A blank selected type hides the error and returns without changing the button. This
            // is the state before any type has been chosen.
            string trimmedDocumentType = documentType.Trim().ToString();

            if (trimmedDocumentType.Length == 0)
            {
                hideIdentificationError(activity, tilCheckInUserIdentification);
                return;
            }

            // The adapter item one before SelectedItemPosition is read, e.g. selected position 2
            // reads item 1. Validation uses this value, not documentType.
            string tipoDocument = userIdentificationType
                                  .GetItemAtPosition(userIdentificationType.SelectedItemPosition - 1)
                                  .ToString();

            if (!TransverseUtilitiesAndroid.AddPersonalIdValidations(country, tipoDocument, documentNumber))
            {
                string errorValidate = "";
                // An empty number shows empty_document; any other failing number shows
                // invalid_document.
                if (documentNumber == null || documentNumber == "")
                {

                    errorValidate = activity.Resources.GetString(
                            Resource.String.empty_document);
                }
                else
                {
                    errorValidate = activity.Resources.GetString(
                            Resource.String.invalid_document);
                }

                showIdentificationError(activity, tilCheckInUserIdentification, errorValidate);
                // The early return skips CheckColorButton, so a failing number always leaves the
                // button disabled.
                disableNextButton(activity, btnAddDocumentFinish);
                return;
            }

            hideIdentificationError(activity, tilCheckInUserIdentification);

            // CheckColorButton runs the same validation again after non-empty checks on all three
            // values, and enables the button only when everything passes.
            CheckColorButton(activity, btnAddDocumentFinish, country, tipoDocument, documentNumber);
        }

        /// <summary>
        /// Always returns true; its only effect is on the button's style and enabled state.
        /// </summary>
        public bool CheckColorButton(Activity activity, Button btnCheckInNext, string country, string documentType, string documentNumer)
        {
            if (!string.IsNullOrEmpty(country) && !string.IsNullOrEmpty(documentType) && !string.IsNullOrEmpty(documentNumer))
            {
                var isValid = TransverseUtilitiesAndroid.AddPersonalIdValidations(country, documentType, documentNumer);
                if (isValid)
                {
                    enableNextButton(activity, btnCheckInNext);
                }
                else
                {
                    disableNextButton(activity, btnCheckInNext);
                }
            }
            else
            {
                disableNextButton(activity, btnCheckInNext);
            }

            return true;
        }

        void enableNextButton(Context context, Button btnCheckInNext)
        {
            btnCheckInNext.Background = context.Resources.GetDrawable(Resource.Drawable.background_primary);
            btnCheckInNext.SetTextColor(context.Resources.GetColor(Resource.Color.white));
            btnCheckInNext.Enabled = true;
        }

        void disableNextButton(Context context, Button btnCheckInNext)
        {
            btnCheckInNext.Background = context.Resources.GetDrawable(Resource.Drawable.background_disable);
            btnCheckInNext.SetTextColor(context.Resources.GetColor(Resource.Color.gray));
            btnCheckInNext.Enabled = false;
        }

        void showIdentificationError(Context context, TextInputLayout tilCheckInUserIdentification, string message)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.Error = message;
            tilCheckInUserIdentification.ErrorEnabled = true;
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext,
            Resource.Color.error));
        }

        /// <summary>
        /// Hiding resets the error colour to the divider colour, undoing the error colour set by
        /// showIdentificationError.
        /// </summary>
        void hideIdentificationError(Context context, TextInputLayout tilCheckInUserIdentification)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.ErrorEnabled = false;
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext,
            Resource.Color.divider));
        }

        /// <summary>
        /// Maps the upper-case names set by the fragment to two-letter codes. Both Peru spellings
        /// and any unlisted name leave Country as "".
        /// </summary>
        private static AddPersonalIdRequest CreateAddPersonalIdRequest(string country, string newDocument, string document)
        {
            string Country = "";

            switch (country)
            {
                case "CHILE":
                    Country = "CL";
                    break;
                case "COLOMBIA":
                case "COLÔMBIA":
                    Country = "CO";
                    break;
                case "ARGENTINA":
                    Country = "AR";
                    break;
                case "ITALIA":
                case "ITÁLIA":
                    Country = "IT";
                    break;
                case "ESPAÑA":
                case "ESPANHA":
                    Country = "ES";
                    break;
                case "RUMANÍA":
                case "ROMÊNIA":
                    Country = "RO";
                    break;
                case "BRASIL":
                case "BRAZIL":
                    Country = "BR";
                    break;
                default:
                    break;
            }

            // Patterns are tried in order, and a value that matches none is sent unchanged. The
            // ten-character alternative in the NUIP pattern is already taken by the CE pattern. A
            // value such as "123.456.789-1" gets "NIT-" and becomes "NIT-123.456.789-1".
            if (Country == "CO")
            {
                // The first matching pattern wins. A 6-8 or 10 digit number gets "CC-", other
                // 6-8 or 10 character values get "CE-"; 11 digits get "NUIP-".
                if (Regex.IsMatch(newDocument, "^(\\d{6,8}|\\d{10})$"))
                    newDocument = "CC-" + newDocument;
                else if (Regex.IsMatch(newDocument, @"^(\w{6,8}|\w{10})$"))
                    newDocument = "CE-" + newDocument;
                else if (Regex.IsMatch(newDocument, "^(\\w{10}|\\d{11})$"))
                    newDocument = "NUIP-" + newDocument;
                else if (Regex.IsMatch(newDocument, "^\\d{3}\\.\\d{3}\\.\\d{3}\\-\\d{1}"))
                    newDocument = "NIT-" + newDocument;
            }
            else if (Country == "CL" && !newDocument.Contains("-"))
            {
                // For Chile without a hyphen, the last character is split off as the check digit,
                // e.g. "123456785" becomes "12345678-5". Values that already contain "-" are sent
                // as typed.
                var numberDv = newDocument.Substring(newDocument.Length - 1);
                newDocument = newDocument.Substring(0, newDocument.Length - 1) + "-" + numberDv;
            }

            // The request holds one attribute for the country, carrying a single claim named
            // personalId with the reshaped number.
            return new AddPersonalIdRequest()
            {
                attributes = new UserAttributes[] {
                        new UserAttributes(){country=Country,
                                             claims= new Claim[]{ new Claim(){name = "personalId", value = newDocument} }
                        }
                }
            };
        }

        /// <summary>
        /// Enables the button when the text is longer than six characters, e.g. 7 characters enable
        /// it and 6 disable it. It uses the same drawables and colours as enableNextButton and
        /// disableNextButton.
        /// </summary>
        public void TextChangeEditText(Activity activity, EditText txtNewDocument, Button btnAddDocumentFinish)
        {
            if (txtNewDocument.Text.Length > 6)
            {
                btnAddDocumentFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.background_primary);
                btnAddDocumentFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.white));
                btnAddDocumentFinish.Enabled = true;
            }
            else
            {
                btnAddDocumentFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.background_disable);
                btnAddDocumentFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.gray));
                btnAddDocumentFinish.Enabled = false;
            }
        }

        /// <summary>
        /// Called for SSL failures; after OnDestroy the null view makes this do nothing.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
