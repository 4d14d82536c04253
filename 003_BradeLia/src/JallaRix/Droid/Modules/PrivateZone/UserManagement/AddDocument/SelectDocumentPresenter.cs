/*
 * Validates and submits a personal document for the current account. As the number is typed, it is
 * checked against the chosen country and type, the input layout shows or clears an error, and the
 * finish button is restyled and enabled or disabled. On submit, the country name becomes a
 * two-letter code, Colombian and Chilean numbers are reformatted, and the request is sent for the
 * first stored account. The reply then selects a success modal, an error message or a dialog keyed
 * on the failure message. The view reference is dropped on destroy, and each callback into it is
 * null-checked.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Common.functions;
using Common_Android.CrossSectionalComponents.AppComponents;
using Common_Android.CrossSectionalComponents.CrossComponents;
using Common_Android.CrossSectionalComponents.CrossViewControllers;
using Data.models.Response.User.Create;
using AndroidX.Core.Content;
using Google.Android.Material.TextField;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.UserManagement.AddDocument.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.Utils;
using Fr.Ganfra.MaterialSpinner;
using Newtonsoft.Json;
using JallaRix.Droid.Modules.Utils.Dialogs;
using AndroidX.CardView.Widget;
using AndroidX.ConstraintLayout.Widget;
using Data.models.Response.User.Retrieve;
using Data.services.Result;
using Bussines.Base;
using Bussines.Facade;
using Data.models.Request.User.Update;

namespace JallaRix.Droid.Modules.PrivateZone.UserManagement.AddDocument
{
    public class SelectDocumentPresenter : BasePresenter
    {

        /// <summary>
        /// Set in the constructor and cleared in OnDestroy; every call through it uses ?. so that a
        /// service reply arriving after destroy skips navigation.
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

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }

        /// <summary>
        /// Runs the whole submit. The button is disabled first so that further taps cannot start a
        /// parallel request, and a loading dialog covers the call.
        /// </summary>
        public async Task PressButtonAndCallService(Activity activity, EditText txtNewDocument, string country, string document, Button btnAddDocumentFinish)
        {
            btnAddDocumentFinish.Enabled = false;
            Dialog dialog;
            LoadingDialog.ViewDialogoLoading(activity);
            AddPersonalIdRequest addPersonalIdRequest = CreateAddPersonalIdRequest(country, txtNewDocument.Text, document);
            // Only the first AccountInfo in the Realm store is used, and its evvanixId identifies
            // the account the document is added to.
            AccountInfo userInfo = DataManager.RealmInstance.All<AccountInfo>().FirstOrDefault();
            if (userInfo != null)
            {
                ServiceResponse addPersonalIdResponse = await UserBusinessFacade.Instance.AddPersonalIdAllCountries(addPersonalIdRequest, userInfo.evvanixId);
                // When the SSL check reports a problem, the method returns right away, before the
                // re-enable at the end.
                if (SSLExceptionManagerCore.RetrieveResponse(addPersonalIdResponse, this).Result)
                {
                    return;
                }
                if (addPersonalIdResponse.Success)
                {
                    // The response body is serialized back to JSON and read as VerifyOTPResponse
                    // to get a typed success flag. A reply with Success true can still carry
                    // success false, which leads to the error message below.
                    VerifyOTPResponse responseVerifyOTPResponse = JsonConvert.DeserializeObject<VerifyOTPResponse>(JsonConvert.SerializeObject(addPersonalIdResponse.ResponseBody));
                    if (responseVerifyOTPResponse.success)
                    {
                        LoadingDialog.CloseDialogoLoading();
                        dialog = new Dialog(activity, Resource.Style.LayoutModalStyle);
                        dialog.SetContentView(Resource.Layout.layout_modal);
                        // The modal cannot be cancelled, so OK is the only way out, and OK both
                        // dismisses it and navigates.
                        dialog.SetCancelable(false);
                        TextView textViewTitle = dialog.FindViewById<TextView>(Resource.Id.modal_title);
                        TextView btnOk = dialog.FindViewById<TextView>(Resource.Id.btnOk);
                        textViewTitle.Text = activity.Resources.GetString(Resource.String.userdata_add_success_message);
                        btnOk.Click += delegate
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

                        ValidationAndroid.ShowErrorMessage(addPersonalIdResponse, activity);
                    }
                }
                else
                {
                    LoadingDialog.CloseDialogoLoading();
                    // The failure Message text picks the dialog: Conflict and Forbidden each get
                    // their own text, and anything else gets the invalid-data message.
                    switch (addPersonalIdResponse.Message)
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
                // Without a stored account, only the account search for BR runs, and the first
                // returned account is saved; the document itself is not sent in this branch.
                ServiceResponse searchAccountResponse = await UserBusinessFacade.Instance.SearchAccountInfo("BR");
                if (SSLExceptionManagerCore.RetrieveResponse(searchAccountResponse, this).Result)
                {
                    return;
                }
                if (searchAccountResponse.Success)
                {
                    Data.models.Response.User.Retrieve.SearchAccountResponse response = JsonConvert.DeserializeObject<Data.models.Response.User.Retrieve.SearchAccountResponse>(JsonConvert.SerializeObject(searchAccountResponse.ResponseBody));
                    ValidationUtility.SaveAccountInfo(response.accounts[0], "BR");
                }
                else
                {
                    ValidationAndroid.ShowErrorMessage(searchAccountResponse, activity);
                }
            }
            // Reached after every path except the two SSL early returns.
            btnAddDocumentFinish.Enabled = true;
        }

        /// <summary>
        /// Called on each text change with the fragment's current selections. An empty document
        /// type only clears the error and leaves the button as it is. Otherwise the number is
        /// validated, and the error and the button are updated together.
        /// </summary>
        public void TxtCheckUserIdentificationValidate(Activity activity, string country, string documentNumber, string documentType, TextInputLayout tilCheckInUserIdentification, MaterialSpinner userIdentificationType, Button btnAddDocumentFinish)
        {
            //Check if textbox is empty.
            if (documentType.Trim().ToString().Length == 0)
            {
                hideIdentificationError(activity, tilCheckInUserIdentification);
            }
            else
            {
                // The type is read again from the spinner, one position before
                // SelectedItemPosition, instead of from the documentType argument, and this value
                // is the one validated.
                string document = userIdentificationType.GetItemAtPosition(userIdentificationType.SelectedItemPosition - 1).ToString();

                //Check if document is valid. 
                if (!TransverseUtilitiesAndroid.AddPersonalIdValidations(country, document, documentNumber))
                {
                    string messageError = "";

                    // An empty number shows the empty-field message; any other failing input shows
                    // the generic invalid message.
                    if ((documentNumber == null) || (documentNumber == ""))
                    {
                        messageError = activity.Resources.GetString(Resource.String.select_document_error_empty);
                    }
                    else
                    {
                        messageError = activity.Resources.GetString(Resource.String.select_document_error);
                    }

                    showIdentificationError(activity, tilCheckInUserIdentification, messageError);
                    disableNextButton(activity, btnAddDocumentFinish);
                }
                else
                {
                    hideIdentificationError(activity, tilCheckInUserIdentification);
                    // CheckColorButton runs the same validation again, together with non-empty
                    // checks, before it enables the button.
                    CheckColorButton(activity, btnAddDocumentFinish, country, document, documentNumber);
                }
            }
        }
        /// <summary>
        /// Enables the button only when country, type and number are all non-empty and pass
        /// AddPersonalIdValidations; otherwise it disables the button. It returns true in every
        /// case.
        /// </summary>
        public bool CheckColorButton(Activity activity, Button btnCheckInNext, string country, string documentType, string documentNumer)
        {
            bool validDocument = string.IsNullOrEmpty(country) || string.IsNullOrEmpty(documentType) || string.IsNullOrEmpty(documentNumer) || !TransverseUtilitiesAndroid.AddPersonalIdValidations(country, documentType, documentNumer) ? false : true;

            if (validDocument)
            {
                //Enable next button.
                enableNextButton(activity, btnCheckInNext);
            }
            else
            {
                //Disable next button.
                disableNextButton(activity, btnCheckInNext);
            }

            return true;
        }
        /// <summary>
        /// Style, text colour and Enabled are set together here and in disableNextButton, so the
        /// button's look matches whether it can be pressed.
        /// </summary>
        void enableNextButton(Context context, Button btnCheckInNext)
        {
            btnCheckInNext.Background = context.Resources.GetDrawable(Resource.Drawable.buttonStyle_done);
            btnCheckInNext.SetTextColor(context.Resources.GetColor(Resource.Color.bluePrimary));
            btnCheckInNext.Enabled = true;
        }

        void disableNextButton(Context context, Button btnCheckInNext)
        {
            btnCheckInNext.Background = context.Resources.GetDrawable(Resource.Drawable.buttonStyle_notDone);
            btnCheckInNext.SetTextColor(context.Resources.GetColor(Resource.Color.greyDarkPrimary));
            btnCheckInNext.Enabled = false;
        }

        /// <summary>
        /// Shows the message in red below the field; hideIdentificationError reverses all three
        /// settings and uses the placeholder colour.
        /// </summary>
        void showIdentificationError(Context context, TextInputLayout tilCheckInUserIdentification, string message)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.Error = message;
            tilCheckInUserIdentification.ErrorEnabled = true;
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext, Resource.Color.redAlert));
        }

        void hideIdentificationError(Context context, TextInputLayout tilCheckInUserIdentification)
        {
            tilCheckInUserIdentification.Error = null;
            tilCheckInUserIdentification.ErrorEnabled = false;
            tilCheckInUserIdentification.SetErrorTextColor(ContextCompat.GetColorStateList(context.ApplicationContext, Resource.Color.color_placeholder));
        }

        /// <summary>
        /// Builds a request with one attributes entry whose single personalId claim carries the
        /// number, after mapping the upper-case country name to a two-letter code. Any name not
        /// listed maps to an empty code.
        /// </summary>
        private static AddPersonalIdRequest CreateAddPersonalIdRequest(string country, string newDocument, string document)
        {
            string castCountry = country switch
            {
                "CHILE" => "CL",
                "COLOMBIA" => "CO",
                "COLÔMBIA" => "CO",
                "ARGENTINA" => "AR",
                "ITALIA" => "IT",
                "ITÁLIA" => "IT",
                "ESPAÑA" => "ES",
                "ESPANHA" => "ES",
                "RUMANÍA" => "RO",
                "ROMÊNIA" => "RO",
                "BRASIL" => "BR",
                "BRAZIL" => "BR",
                _ => "",
            };
            // Colombian numbers get a type prefix chosen by their shape, tested in this order.
            // AB12345 (word characters, not all digits) becomes CE-AB12345. 1234567 (all digits)
            // becomes CC-1234567. An 11-digit number gets NUIP-, and 123.456.789-0 gets NIT-. A
            // number matching none of these is sent unchanged.
            if (castCountry == "CO")
            {
                if (Regex.IsMatch(newDocument, @"^(?!\d+$)(\w{6,8}|\w{10})$"))
                {
                    newDocument = "CE-" + newDocument;
                }
                else if (Regex.IsMatch(newDocument, @"^(\d{6,8}|\d{10})$"))
                {
                    newDocument = "CC-" + newDocument;
                }
                else if (Regex.IsMatch(newDocument, @"^(\w{10}|\d{11})$"))
                {
                    newDocument = "NUIP-" + newDocument;
                }
                else if (Regex.IsMatch(newDocument, @"^\d{3}\.\d{3}\.\d{3}\-\d{1}"))//CO
                {
                    newDocument = "NIT-" + newDocument;
                }
            }
            else if (castCountry == "CL")
            {
                // Chilean numbers without a dash get one inserted before the last character, so
                // 12345678K becomes 12345678-K.
                if (!newDocument.Contains("-"))
                {
                    string lastChar = newDocument.Substring(newDocument.Length - 1);
                    newDocument = newDocument.Substring(0, newDocument.Length - 1) + "-" + lastChar;
                }
            }


            AddPersonalIdRequest request = new AddPersonalIdRequest
            {
                attributes = new Data.models.Request.User.Create.UserAttributes[] {
                        new Data.models.Request.User.Create.UserAttributes{
                            country = castCountry,
                            claims = new Data.models.Request.User.Create.Claim[] {
                               new Data.models.Request.User.Create.Claim {
                                   name = "personalId",
                                   value = newDocument
                               }
                            }
                        }
                    }
            };
            return request;
        }

        /// <summary>
        /// Enables and styles the button by length alone: more than 6 characters, such as 1234567,
        /// enables it, while 123456 disables it.
        /// </summary>
        public void TextChangeEditText(Activity activity, EditText txtNewDocument, Button btnAddDocumentFinish)
        {
            if (txtNewDocument.Text.Length > 6)
            {
                btnAddDocumentFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.buttonStyle_done);
                btnAddDocumentFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.bluePrimary));
                btnAddDocumentFinish.Enabled = true;
            }
            else
            {
                btnAddDocumentFinish.Background = activity.Resources.GetDrawable(Resource.Drawable.buttonStyle_notDone);
                btnAddDocumentFinish.SetTextColor(activity.Resources.GetColor(Resource.Color.greyDarkPrimary));
                btnAddDocumentFinish.Enabled = false;
            }
        }
    }
}
