/*
 * Shows how to pay one or more invoices: the summed amount, a barcode code split over two lines,
 * an optional Pix code, a PDF download and a launcher for a bank's app. OnViewCreated reads the
 * arguments, fills the static parts, then asks PaymentMethodPresenter for the bank list and the
 * codes; LoadCodes or ShowError later closes the state that GetPaymentCodes opened. Picking a bank
 * enables Pay, which checks that the matching app is installed and then shows a confirmation
 * dialog. That dialog's callback copies the code, requests the payment URL and shows the finish
 * screen. Copy, download and pay actions each record a protocol call, and public and private flows
 * pass different arguments to it.
 */
using Android.Widget;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Graphics;
using Android.Net;
using Data.models.Response.Invoice.Retrieve;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.InAppReview.Fragment;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.IView;
using BradeLia.Droid.Modules.PrivateZone.Payment.Presenter;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using BradeLia.Droid.Modules.AdobeAnalytics;
using AndroidX.Navigation;
using static BradeLia.Droid.Modules.Utils.NavigationAnims;
using AndroidX.Core.Content.Resources;
using Plugin.Connectivity;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.Fragment
{
    public class PaymentMethodFragment : BaseFragment, IPaymentMethodView
    {
        /// <summary>
        /// This flag is sent with the payment-URL request. VerifyPaymentApp sets it to false when
        /// the personal-account package is found, and no code here sets it back to true.
        /// </summary>
        private bool isTypeItauGeneral = true;
        private string appsList = "";

        private PaymentMethodPresenter presenter;
        private CustomToolbar customtoolbar;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcess;

        private AutoCompleteTextView paymentMethodDropdown;
        private Button payButton;
        private TextView totalAmountTextView;
        private TextView paymentCodeTextView;
        private TextView copyPaymentCodeTextView;
        private TextView paymentMoreTextView;
        private GenericModalDialog paymentDialog;
        private GenericModalDialog appDialog;

        private RelativeLayout accordion_codigoBarras_header;
        private RelativeLayout accordion_paymentBank_header;
        private RelativeLayout pixButton;
        private LinearLayout accordion_body_codigoBarras;
        private LinearLayout accordion_body_paymentBank;
        private LinearLayout linear_pix_private;
        private TextView copyPaymentCodePixTextView;
        private TextView paymentCodePixCopy;

        /// <summary>
        /// NavigateToPix reuses this bundle, so keys from an earlier Pix navigation stay in it.
        /// </summary>
        Bundle bundle = new Bundle();

        /// <summary>
        /// Holds the barcode text from LoadCodes and is null until then. It is copied to the
        /// clipboard and sent with the payment-URL request.
        /// </summary>
        private string code;
        private string splitCode1;
        private string splitCode2;
        private string pdfLink;

        /// <summary>
        /// Comes from presenter.isCPFClient(clientID) and chooses between personal and business app
        /// packages in VerifyPaymentApp.
        /// </summary>
        private bool isCPF;
        /// <summary>
        /// Set by VerifyPaymentApp and read by OpenStore for the store link. It keeps its last
        /// value between Pay clicks.
        /// </summary>
        private string appPackage;
        private bool isPublic;
        private PrincipalSupplyComponent principalSupply;
        private string origin;
        private string originNav;
        private string supplyNumber;
        private string clientID;
        private List<GetHistoricalInvoicesListaFactura> items;
        private string system;
        /// <summary>
        /// Holds the Pix code from LoadCodes. A null value keeps the Pix row hidden.
        /// </summary>
        private string qrCodeText;


        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_payment_method;
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.fragmentpaymentmethod_state);
            finishProcess = view.FindViewById<FinishProcess>(Resource.Id.finishProcess);

            paymentMethodDropdown = view.FindViewById<AutoCompleteTextView>(Resource.Id.fragmentpaymentmethod_payment_method_dropdown);
            payButton = view.FindViewById<Button>(Resource.Id.fragmentpaymentmethod_pay);
            paymentCodeTextView = view.FindViewById<TextView>(Resource.Id.fragmentpaymentmethod_tv_payment_code);
            copyPaymentCodeTextView = view.FindViewById<TextView>(Resource.Id.fragmentpaymentmethod_tv_payment_code_copy);
            totalAmountTextView = view.FindViewById<TextView>(Resource.Id.fragmentpaymentmethod_total_amount);
            paymentMoreTextView = view.FindViewById<TextView>(Resource.Id.fragmentpaymentmethod_payment_tv_more);
            principalSupply = view?.FindViewById<PrincipalSupplyComponent>(Resource.Id.fragmentMethodPrincipalSupply);
            accordion_codigoBarras_header = view?.FindViewById<RelativeLayout>(Resource.Id.accordion_relative_codigoBarras_header);
            accordion_body_codigoBarras = view?.FindViewById<LinearLayout>(Resource.Id.accordion_linear_body_codigoBarras);
            accordion_paymentBank_header = view?.FindViewById<RelativeLayout>(Resource.Id.accordion_relative_paymentBank_header);
            pixButton = view?.FindViewById<RelativeLayout>(Resource.Id.accordion_relative_pix_private);
            accordion_body_paymentBank = view?.FindViewById<LinearLayout>(Resource.Id.accordion_linear_body_paymentBank);
            linear_pix_private = view?.FindViewById<LinearLayout>(Resource.Id.linear_pix_private);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The presenter is created before GetExtras because GetExtras calls
            // presenter.isCPFClient.
            presenter = new PaymentMethodPresenter(this);

            // Views are looked up here so every view field is set before the steps below use them.
            FindViews(view);

            SetNavController(view);
            // GetExtras must run before SetToolbar, SetUpAmount and GetPaymentCodes, which read
            // origin, supplyNumber and items.
            GetExtras();
            SetToolbar();
            SetUpDialog();
            SetUpAmount();
            HidePDFLink();

            // qrCodeText is still null at this point, so the Pix row starts hidden. LoadCodes
            // calls HidePixButton again once the codes arrive.
            HidePixButton();

            presenter.GetPaymentMethod();
            SetFieldEvents();
            GetPaymentCodes();

            new InAppReviewFragment().LaunchReviewTimer(15000L);
        }

        private void HidePDFLink()
        {
            // For public payments the PDF link starts hidden, and LoadCodes only revisits it for
            // private ones.
            paymentMoreTextView.Visibility = isPublic == true ? ViewStates.Gone : ViewStates.Visible;
        }

        private void HidePixButton()
        {
            if (qrCodeText != null)
            {
                linear_pix_private.Visibility = ViewStates.Visible;
            }
            else
            {
                linear_pix_private.Visibility = ViewStates.Gone;
            }
        }

        private void SetToolbar()
        {
            // A null or unknown origin falls to default and shows the literal title "DEFAULT".
            // Only PUBLIC_PAYMENT fills the supply header from supplyNumber, while PRIVATE_PAYMENT
            // lets the component show its own supply info.
            switch (origin)
            {
                case "PUBLIC_PAYMENT":
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.title_pay_my_bill_title));
                    principalSupply.SetCustomSupply(supplyNumber, "");
                    break;
                case "PRIVATE_PAYMENT":
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.title_pay_my_bill_title));
                    origin = "PRIVATE_PAYMENT";
                    principalSupply.ShowSupplyInfo();
                    break;
                case "HISTORICAL_INVOICE":
                    origin = "HISTORICAL_INVOICE";
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.invoice_search_toolbar_title));
                    break;
                default:
                    customtoolbar.SetTitle("DEFAULT");
                    break;
            }
        }

        private void GetExtras()
        {
            origin = Arguments?.GetString("ORIGIN");
            originNav = Arguments?.GetString("KEY_ORIGIN_NAV");

            // supplyNumber and clientID are read only for public payments. In private flows both
            // stay null, so isCPFClient is called with null.
            isPublic = origin == "PUBLIC_PAYMENT";
            if (isPublic)
            {
                supplyNumber = Arguments?.GetString("SUPPLY_NUMBER");
                clientID = Arguments?.GetString("CLIENT_ID");
            }
            isCPF = presenter.isCPFClient(clientID);
            // INVOICES_LIST must hold a JSON array of invoices, because SetUpAmount and
            // GetPaymentCodes both use the resulting items.
            items = Newtonsoft.Json.JsonConvert.DeserializeObject<List<GetHistoricalInvoicesListaFactura>>(Arguments?.GetString("INVOICES_LIST"));
            system = Arguments?.GetString("SYSTEM");
        }

        private void GetPaymentCodes()
        {
            // The presenter call runs inside the view-state component. LoadCodes or ShowError then
            // switches that component to its success or fail state.
            viewStateComponent.ExecuteMethod(() => presenter.GetPaymentCodes(origin, items, supplyNumber, system));
        }

        private void SetUpAmount()
        {
            // Each Cantidad is parsed with the invariant culture and the values are summed. For
            // example, "10.50" and "4.25" give 14.75, which is passed on as "14.75" for currency
            // formatting.
            totalAmountTextView.Text = CurrencyUtils.FormattedCurrency(items.Select(item =>
                double.Parse(item.Cantidad, NumberFormatInfo.InvariantInfo)).Sum().ToString(NumberFormatInfo.InvariantInfo));
        }

        private void SetUpDialog()
        {
            string title = Resources.GetString(Resource.String.dialog_generic_title);
            string body = Resources.GetString(Resource.String.dialog_generic_message);
            // OnPaymentClicked is the confirm callback, so the payment-URL request runs only after
            // the user accepts this dialog.
            paymentDialog = new GenericModalDialog(title, body, OnPaymentClicked);
            paymentDialog.SetDismissButton("");
        }

        private void NavigateToPix()
        {
            // Public flows fill the supply number and client id. In private flows both values are
            // null.
            bundle.PutString("codePix", qrCodeText);
            bundle.PutString("supplyNumber", supplyNumber);
            bundle.PutString("clientID", clientID);
            if (isPublic) 
            {
                bundle.PutString("ORIGIN", "PUBLIC_PAYMENT");
            }
            else
            {
                bundle.PutString("ORIGIN", "PRIVATE_PAYMENT");
            }
            Navigate(Resource.Id.action_paymentPaymentMethodFragment_to_paymentPixFragment)
                .SetAnimation(AnimType.DEFAULT).SetExtra(bundle).Execute();
        }

        private void SetFieldEvents()
        {
            payButton.Click += (s, e) =>
            {
                // The app check runs before the click is tracked. The tracked origin is originNav
                // when it equals FROM_PRIVATE_SUMMARY, and origin otherwise.
                VerifyPaymentApp();
                if ("FROM_PRIVATE_SUMMARY" == originNav)
                {
                    AdobeHelper.TrackEvent(true, "clickPaymentButton", originNav);
                }
                else
                {
                    AdobeHelper.TrackEvent(true, "clickPaymentButton", origin);
                }
            };

            pixButton.Click += (s, e) =>
            {
                NavigateToPix();
            };

            paymentMethodDropdown.ItemClick += (s, e) =>
            {
                // Pay is enabled here once an item is picked from the bank list.
                payButton.Enabled = true;
            };

            copyPaymentCodeTextView.Click += (s, e) =>
            {
                CopyCodeToClipBoard();
                new InAppReviewFragment().LaunchReview();
            };

            paymentMoreTextView.Click += (s, e) =>
            {
                ShowPDF();
                new InAppReviewFragment().LaunchReview();
            };

            accordion_codigoBarras_header.Click += (s, e) =>
            {
                ToggleAccordion(accordion_body_codigoBarras);
            };

            accordion_paymentBank_header.Click += (s, e) =>
            {
                ToggleAccordion(accordion_body_paymentBank);
            };
        }

        public void ShowPaymentAlert()
        {
            // The Pay flow reaches this dialog only when VerifyPaymentApp finds the chosen app
            // installed.
            paymentDialog.Show(Activity.SupportFragmentManager, "GenericModalDialog");
        }

        /// <summary>
        /// Copies the Pix code and records a new-request protocol for supplyNumber. Public and
        /// private flows make the same call here.
        /// </summary>
        public async void CopyCodePixToClipBoard()
        {
            CopyCodePix();
            Protocol protocolService = new Protocol();
            protocolService.CallServiceNewRequestProtocol(supplyNumber);
        }

        private void CopyCodePix()
        {
            Xamarin.Essentials.Clipboard.SetTextAsync(qrCodeText);
            ShowCodeCopiedToast();
        }

        /// <summary>
        /// Public flows tie the protocol to the supply number, while private flows pass true with
        /// an empty supply number.
        /// </summary>
        public async void CopyCodeToClipBoard()
        {
            CopyCode();
            if (isPublic)
            {
                Protocol protocolService = new Protocol();
                protocolService.CallServiceSetProtocol(false, "2", supplyNumber);
            }
            else
            {
                Protocol protocolService = new Protocol();
                protocolService.CallServiceSetProtocol(true, "2", "");
            }
        }

        private void CopyCode()
        {
            Xamarin.Essentials.Clipboard.SetTextAsync(code);
            ShowCodeCopiedToast();
        }

        private void ShowCodeCopiedToast()
        {
            string message = Resources.GetString(Resource.String.fragment_payment_barcode_text);

            // The snackbar is anchored to the activity's content view, so it appears over the
            // whole screen and not only over this fragment's layout.
            var snackBar = Google.Android.Material.Snackbar.Snackbar.Make(RequireActivity().FindViewById(Android.Resource.Id.Content), message,
                                Google.Android.Material.Snackbar.Snackbar.LengthShort);

            var view = snackBar.View;

            var snackBarLayout = (Google.Android.Material.Snackbar.Snackbar.SnackbarLayout)snackBar.View;

            //Text that will show foreach snackbar
            var txtv = (TextView)view.FindViewById(Resource.Id.snackbar_text);
            view.TextAlignment = TextAlignment.Center;
            // Both the snackbar container and its text view are centered so the message reads
            // centered.
            txtv.TextAlignment = TextAlignment.Center;
            snackBar.Show();
        }

        private void ShowPDF()
        {
            // The protocol is recorded before the confirmation dialog, and the download starts
            // only when that dialog is confirmed. Any exception here is tracked as downloadBillKO
            // and is not rethrown.
            try
            {
                if (isPublic)
                {
                    Protocol protocolService = new Protocol();
                    protocolService.CallServiceSetProtocol(false, "2", supplyNumber);
                }
                else
                {
                    Protocol protocolService = new Protocol();
                    protocolService.CallServiceSetProtocol(true, "1", "");
                }

                ShowAlertMessagePdfProtected(pdfLink);
            }
            catch(Exception ex)
            {
                var exception = DictionaryProcess.newCollectionToDictionary(ex, ex.Message, ex.HResult.ToString() );
                AdobeHelper.TrackEvent(true, "downloadBillKO", origin, "KO", LevelAction.action, "level1", exception);
            }

        }

        private void ShowAlertMessagePdfProtected(string pdfLink)
        {
            var title = Resources.GetString(Resource.String.pending_letter_download_information_modal_title);
            var body = Resources.GetString(Resource.String.pending_letter_download_information_modal_body);
            // The lambda captures the link passed to this method, not the field.
            var downloadDialog = new GenericModalDialog(title, body, () => DownloadsViewUrl(pdfLink));
            downloadDialog.Show(Activity.SupportFragmentManager, "");
        }

        private void OnPaymentClicked()
        {
            // The barcode is copied before the payment URL is requested, and the protocol is
            // recorded afterwards with code "4".
            CopyCode();
            // The dropdown's displayed text is sent as the payment method, together with the flag
            // as left by the last VerifyPaymentApp run.
            presenter.GetPaymentUrl(paymentMethodDropdown.Text, code, clientID, isTypeItauGeneral);
            if (isPublic)
            {
                Protocol protocolService = new Protocol();
                protocolService.CallServiceSetProtocol(false, "4", supplyNumber);
            }
            else
            {
                Protocol protocolService = new Protocol();
                protocolService.CallServiceSetProtocol(true, "4", "");
            }
            ShowPaymentPlatformMessage();
        }

        private void ShowPaymentPlatformMessage()
        {
            // The finish screen gets one exit button and is told whether the flow is public.
            finishProcess
                .SetTitle(GetString(Resource.String.fragment_payment_final_message_title))
                .AddText(GetString(Resource.String.fragment_payment_final_message_text), false)
                .AddExitButton()
                .Show(isPublic);
        }

        public void SetPaymentMethodDropdown(List<string> BANKS)
        {
            // Each bank name becomes one item. The dropdown rows use the platform's single-line
            // list item.
            var paymentMethodAdapter = new ArrayAdapter<string>(this.Context,
                Resource.Layout.simple_payment_method_dropdown_item,
                BANKS);

            paymentMethodAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleListItem1);
            paymentMethodDropdown.Adapter = paymentMethodAdapter;
            // With a threshold of 10, typed text filters the suggestions only after ten
            // characters.
            paymentMethodDropdown.Threshold = 10;
        }

        public void StartOpenApp()
        {

            var pm = Xamarin.Essentials.Platform.AppContext.PackageManager;

            // This always launches the business package, whatever the selection or isCPF.
            var intent = pm.GetLaunchIntentForPackage("com.itau.empresas");
            Activity.StartActivity(intent);
        }

        public void StartBrowserToPayment(string url)
        {
            BrowserUtils.OpenBrowser(Activity, url);
        }

        public void LoadCodes(string url, string barcode, string Qrcode)
        {
            code = barcode;
            qrCodeText = Qrcode;
            pdfLink = url;

            // The code is split at half its length, so a 47-character code gives 23 and then 24
            // characters on two lines. A null code leaves both halves null, and the text view
            // shows only the line break.
            splitCode1 = code?.Substring(0, code.Length / 2);
            splitCode2 = code?.Substring(code.Length / 2);
            paymentCodeTextView.Text = splitCode1 + "\n" + splitCode2;
            if (!isPublic)
            {
                // Private flows show the PDF link only when a URL arrived. Public flows keep the
                // hidden state set by HidePDFLink.
                paymentMoreTextView.Visibility = string.IsNullOrEmpty(pdfLink) ?
                    ViewStates.Gone : ViewStates.Visible;
            }
            HidePixButton();

            // Closes the loading state that GetPaymentCodes opened.
            viewStateComponent
                .ActivateBackButton()
                .ShowSuccessState();
        }

        public void ShowError()
        {
            viewStateComponent
                .ActivateBackButton()
                .ShowFailState();
        }

        public void VerifyPaymentApp()
        {
            string selectedPaymentMethod = paymentMethodDropdown.Text;

            // The dropdown text is matched exactly against two labels. Any other text leaves
            // appPackage as an earlier click set it, or null on the first click.
            // IsAppInstalled(null) finds no match, so the store dialog opens.
            if (selectedPaymentMethod == "Itaú")
            {
                // Personal clients get the general package unless the personal-account package is
                // installed. Business clients always get the business package.
                if (isCPF == true)
                {
                    appPackage = "com.itau";
                    if (IsAppInstalled("com.itau.pers"))
                    {
                        appPackage = "com.itau.pers";
                        isTypeItauGeneral = false;
                    }
                }
                else
                {
                    appPackage = "com.itau.empresas";
                }

            }
            else if (selectedPaymentMethod == "Santander")
            {
                // Personal and business clients map to different packages of this bank.
                appPackage = isCPF == true ?
                   "com.santander.app" :
                   "com.santandermovelempresarial.app";
            }

            if (IsAppInstalled(appPackage))
            {
                ShowPaymentAlert();
            }
            else
            {
                ShowAppMessage();
            }
        }

        private bool IsAppInstalled(string packageName)
        {
            PackageInfo packageInfo = null;

            try
            {
                // Every installed package is scanned for an exact name match. Only
                // NameNotFoundException is caught and logged; other exceptions propagate to the
                // caller.
                var installedPackages = Xamarin.Essentials.Platform.AppContext.PackageManager.GetInstalledPackages(PackageInfoFlags.Activities).ToList();
                packageInfo = installedPackages.Find(item => item.PackageName.ToString() == packageName);
            }
            catch (Android.Content.PM.PackageManager.NameNotFoundException ex)
            {
                Android.Util.Log.Error("PaymentMethodFragment::IsAppInstalled", "Catch" + ex.Message);
            }

            // Returns true only when a matching package was found.
            return packageInfo == null ? false : true;
        }

        private void ShowAppMessage()
        {
            string title = GetString(Resource.String.msg_title_payment_app);
            string body = GetString(Resource.String.msg_bodyPayment_app);
            // OpenStore runs on confirm and builds the store link from appPackage, the package
            // just found missing.
            appDialog = new GenericModalDialog(title, body, OpenStore);
            appDialog.SetDismissButton("");
            appDialog.Show(Activity.SupportFragmentManager, "GenericModalDialog");
        }

        public void OpenStore()
        {
            BrowserUtils.OpenBrowser(Activity, "market://details?id=" + appPackage);
        }

        private void DownloadsViewUrl(string pdfLink)
        {
            try
            {

                string fileName = "FaturaEvvanix";
                // The timestamp keeps each download's file name distinct, for example
                // FaturaEvvanix_311224153000.pdf. Two downloads in the same second get the same
                // name.
                string currentDateTime = DateTime.Now.ToString(@"ddMMyyHHmmss");
                string extension = "pdf";

                // The request goes to the system DownloadManager, which shows a notification when
                // the download completes.
                DownloadManager downloadManager = DownloadManager.FromContext(Application.Context);
                Android.Net.Uri uri = Android.Net.Uri.Parse(pdfLink);

                DownloadManager.Request request = new DownloadManager.Request(uri);

                request.SetNotificationVisibility(Android.App.DownloadVisibility.VisibleNotifyCompleted);

                request.SetMimeType("application/pdf");

                // The file is saved in the shared Downloads folder under the timestamped name
                // built above.
                request.SetDestinationInExternalPublicDir(Android.OS.Environment.DirectoryDownloads, fileName + "_" + currentDateTime + "." + extension);
                downloadManager.Enqueue(request);
                AdobeHelper.TrackEvent(true, "downloadBillOK", origin, "OK");
            }
            catch (Exception ex)
            {
                var exception = DictionaryProcess.newCollectionToDictionary(ex, ex.Message, ex.HResult.ToString());
                AdobeHelper.TrackEvent(true, "downloadBillKO", origin, "KO", LevelAction.action, "level1", exception);
            }
            finally
            {
                // This runs even after a failure, so the downloads list opens whether or not the
                // request was enqueued.
                Activity.StartActivity(new Intent(Android.App.DownloadManager.ActionViewDownloads));
            }
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException();
        }

        private void ToggleAccordion(LinearLayout content)
        {
            // Only Gone counts as closed. A body that is Invisible is treated as open and becomes
            // Gone on the first tap.
            if (content.Visibility == ViewStates.Gone)
            {
                content.Visibility = ViewStates.Visible;
            }
            else
            {
                content.Visibility = ViewStates.Gone;
            }
        }
    }
}
