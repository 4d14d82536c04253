/*
 * Shows the payment code for the invoices chosen on the previous screen and sends the user to a
 * bank app, the store or a PDF download. OnViewCreated builds the presenter first, because reading
 * the arguments calls it. It then sets the toolbar, confirm dialog and total, asks for the method
 * list, wires the events and runs the code load through the view-state component last.
 * SetPaymentMethodDropdown, LoadCodes, StartOpenApp, StartBrowserToPayment and ShowError are the
 * view side of IPaymentMethodView. A payment runs from the pay button to VerifyPaymentApp, and
 * then to either the confirm dialog, whose action is OnPaymentClicked, or the store dialog, whose
 * action is OpenStore. code and pdfLink are set only in LoadCodes, and the copy, pay and PDF
 * actions all read them.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Text.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Data.models.Response.Invoice.Retrieve;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.FinishProcess;
using JallaRix.Droid.Modules.Commons.GenericModalDialog;
using JallaRix.Droid.Modules.Commons.InAppReview.Fragment;
using JallaRix.Droid.Modules.Commons.Supply.Component;
using JallaRix.Droid.Modules.Commons.ViewStateComponent;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Payment.IView;
using JallaRix.Droid.Modules.PrivateZone.Payment.Presenter;
using JallaRix.Droid.Modules.Utils;
using Google.Android.Material.Snackbar;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using RelativeLayout = Android.Widget.RelativeLayout;
using View = Android.Views.View;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.Fragment
{
    public class PaymentMethodFragment : BaseFragment, IPaymentMethodView
    {
        private PaymentMethodPresenter presenter;
        private CustomToolbar customtoolbar;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcess;
        private AutoCompleteTextView paymentMethodDropdown;
        private Button payButton;
        private TextView totalAmountTextView, paymentCodeTextView, copyPaymentCodeTextView, paymentMoreTextView;
        /// <summary>
        /// paymentDialog is built once in SetUpDialog. appDialog is rebuilt for each store or PDF
        /// prompt.
        /// </summary>
        private JallaRix.Droid.Modules.Commons.GenericModalDialog.GenericModalDialog paymentDialog, appDialog;

        /// <summary>
        /// Barcode received in LoadCodes. It is copied to the clipboard and shown split at half its
        /// length.
        /// </summary>
        private string code;
        private string splitCode1;
        private string splitCode2;
        private string pdfLink;

        /// <summary>
        /// Comes from the presenter's check on clientID. It picks between the personal and
        /// corporate bank packages.
        /// </summary>
        private bool isCPF;
        /// <summary>
        /// Set by VerifyPaymentApp. OpenStore builds its store link from this value.
        /// </summary>
        private string appPackage;
        /// <summary>
        /// Starts true and becomes false only when the CPF branch finds PACKAGE_BANK_ITAU
        /// installed. The value is passed to GetPaymentUrl.
        /// </summary>
        private bool isTypeItauGeneral = true;
        /// <summary>
        /// True for the public-payment origin. It decides the Protocol arguments, whether the PDF
        /// link shows and the finish-screen flag.
        /// </summary>
        private bool isPublic;
        private string appsList = "";

        PrincipalSupplyComponent principalSupply;

        private string origin;
        private string originNav;
        private string supplyNumber;
        private string clientID;
        /// <summary>
        /// Invoices deserialised from the INVOICES_LIST JSON that PaymentFragment put in the
        /// bundle.
        /// </summary>
        List<GetHistoricalInvoicesListaFactura> items;
        /// <summary>
        /// The SYSTEM value that PaymentFragment sent, which is its SERVER_TYPE.
        /// </summary>
        string system;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_payment_method;
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            finishProcess = view.FindViewById<FinishProcess>(Resource.Id.finish_process);

            paymentMethodDropdown = view.FindViewById<AutoCompleteTextView>(Resource.Id.paymentMethodDropdown);
            payButton = view.FindViewById<Button>(Resource.Id.payButton);
            paymentCodeTextView = view.FindViewById<TextView>(Resource.Id.paymentCodeTextView);
            copyPaymentCodeTextView = view.FindViewById<TextView>(Resource.Id.copyPaymentCodeTextView);
            totalAmountTextView = view.FindViewById<TextView>(Resource.Id.totalAmountTextView);
            paymentMoreTextView = view.FindViewById<TextView>(Resource.Id.paymentMoreTextView);
            principalSupply = view?.FindViewById<PrincipalSupplyComponent>(Resource.Id.principalSupplyComponent);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The presenter must exist before GetExtras, which calls isCPFClient on it.
            presenter = new PaymentMethodPresenter(this);

            FindViews(view);
            SetNavController(view);
            GetExtras();
            SetToolbar();
            SetUpDialog();
            // SetUpAmount needs the items that GetExtras deserialised.
            SetUpAmount();
            HidePDFLink();            

            presenter.GetPaymentMethod();

            SetFieldEvents();

            // The code load comes last. Until LoadCodes runs, code and pdfLink stay null.
            GetPaymentCodes();

            // Starts the in-app review timer as the screen opens.
            new InAppReviewFragment().LaunchReviewTimer(15000L);
        }

        private void HidePDFLink()
        {
            // The public flow hides the link but keeps its space, because Invisible is used here.
            // For the private flow, LoadCodes later sets Gone when there is no link.
            paymentMoreTextView.Visibility = isPublic ? ViewStates.Invisible : ViewStates.Visible;
        }
        private void SetToolbar()
        {
            // The public flow shows the supply number it was given. The private flow shows the
            // user's own supply info. The historical-invoice flow only sets a different title. Any
            // other origin gets the literal title "DEFAULT".
            switch (origin)
            {
                case Constants.ORIGEM_PUBLIC_PAYMENT:
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.PAYMENT));                    
                    principalSupply.SetCustomSupply(supplyNumber, "");
                    break;
                case Constants.ORIGEM_PRIVATE_PAYMENT:
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.PAYMENT));                    
                    principalSupply.ShowSupplyInfo();
                    break;
                case Constants.ORIGEM_HISTORICAL_INVOICE:
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.payment_pix_month_payment));
                    break;
                default:
                    customtoolbar.SetTitle("DEFAULT");
                    break;
            }
        }

        private void GetExtras()
        {
            origin = Arguments?.GetString(Constants.ORIGIN);
            originNav = Arguments?.GetString(Constants.ORIGIN_NAV);
            isPublic = origin == Constants.ORIGEM_PUBLIC_PAYMENT;

            if (isPublic)
            {
                supplyNumber = Arguments?.GetString(Constants.SUPPLY_NUMBER);
                clientID = Arguments?.GetString(Constants.CLIENT_ID);
            }
            // clientID is only read in the public flow, so outside it isCPFClient receives null.
            isCPF = presenter.isCPFClient(clientID);
            items = JsonConvert.DeserializeObject<List<GetHistoricalInvoicesListaFactura>>(Arguments?.GetString(Constants.INVOICES_LIST));
            system = Arguments?.GetString(Constants.SYSTEM);
        }

        private void GetPaymentCodes()
        {
            // The presenter gets the origin, the invoices, the supply number and the system value.
            viewStateComponent.ExecuteMethod(() => { presenter.GetPaymentCodes(origin, items, supplyNumber, system); });
        }

        private void SetUpAmount()
        {
            // Sums the amounts the same way as the list screen. For example, "10.00" and "5.50"
            // give "15.5" before currency formatting.
            totalAmountTextView.Text = CurrencyUtils.FormattedCurrency(items.Select(item => double.Parse(item.Cantidad, System.Globalization.CultureInfo.InvariantCulture.NumberFormat)).Sum().ToString(System.Globalization.CultureInfo.InvariantCulture)); ;
        }

        private void SetUpDialog()
        {
            var title = Resources.GetString(Resource.String.payment_progress_title);
            var message = Resources.GetString(Resource.String.payment_progress_message);

            // Confirming this dialog runs OnPaymentClicked.
            paymentDialog = new GenericModalDialog(title, message, OnPaymentClicked);
            paymentDialog.SetDismissButton("");
        }

        private void SetFieldEvents()
        {
            payButton.Click += (c, e) =>
            {
                // The app check runs first, then the click is tracked. originNav is the label when
                // it equals FROM_PRIVATE_SUMMARY; otherwise origin is.
                VerifyPaymentApp();

                if (Constants.FROM_PRIVATE_SUMMARY == originNav)
                {
                    AdobeHelper.TrackEvent(true, "clickPaymentButton", originNav, "", LevelAction.action, "level1", null);
                }
                else
                {
                    AdobeHelper.TrackEvent(true, "clickPaymentButton", origin, "", LevelAction.action, "level1", null);
                }
            };

            paymentMethodDropdown.ItemClick += (c, e) =>
            {
                // The pay button is enabled once a method is picked from the list.
                payButton.Enabled = true;
            };

            copyPaymentCodeTextView.Click += (c, e) =>
            {
                CopyCodeToClipBoard();

                new InAppReviewFragment().LaunchReview();
            };

            paymentMoreTextView.Click += (c, e) =>
            {
                ShowPDF();

                new InAppReviewFragment().LaunchReview();
            };
        }

        public void ShowPaymentAlert()
        {
            paymentDialog.Show(Activity.SupportFragmentManager, "GenericModalDialog");
        }

        /// <summary>
        /// After copying, it calls the protocol service. The public flow passes false with its
        /// supply number; the private flow passes true with an empty string.
        /// </summary>
        public async void CopyCodeToClipBoard()
        {
            CopyCode();
            if (isPublic)
                new Protocol().CallServiceSetProtocol(false, "2", supplyNumber);
            else
                new Protocol().CallServiceSetProtocol(true, "2", "");

        }

        private void CopyCode()
        {
            // The copy is started and the snackbar shown straight after, without waiting for the
            // copy to finish.
            Clipboard.SetTextAsync(code);
            ShowCodeCopiedToast();
        }

        private void ShowCodeCopiedToast()
        {
            var title = Resources.GetString(Resource.String.payment_method_code_copied);

            // The snackbar is anchored to the activity's content view, and both its container and
            // its text view are centred.
            View baseLayout = RequireActivity().FindViewById(Android.Resource.Id.Content);
            Snackbar snackbar = Snackbar.Make(baseLayout, title, Snackbar.LengthLong);
            View v = snackbar.View;
            Snackbar.SnackbarLayout snackbarLayout = (Snackbar.SnackbarLayout)snackbar.View;

            TextView tv = (TextView)v.FindViewById(Resource.Id.snackbar_text);
            v.TextAlignment = TextAlignment.Center;
            tv.TextAlignment = TextAlignment.Center;

            snackbar.Show();
        }

        private void ShowPDF()
        {
            // The public flow calls the protocol service with "2" and its supply number, the
            // private flow with "1". Any exception from the protocol call or the dialog is sent as
            // a downloadBillKO analytics event.
            try
            {                
                if (isPublic)
                    new Protocol().CallServiceSetProtocol(false, "2", supplyNumber);
                else
                    new Protocol().CallServiceSetProtocol(true, "1", "");

                ShowAlertMessagePdfProtected(pdfLink);                
            }
            catch (Exception ex){
                Dictionary<string, string> context = DictionaryProcess.newCollectionToDictionary(ex, ex.Message, ex.HResult.ToString());
                AdobeHelper.TrackEvent(true, "downloadBillKO", origin, "KO", LevelAction.action, "level1", context);
            }
        }


        private void ShowAlertMessagePdfProtected(string pdfLink)
        {
            // Confirming this dialog starts the download of the given link.
            appDialog = new JallaRix.Droid.Modules.Commons.GenericModalDialog.GenericModalDialog(Resources.GetString(Resource.String.modal_download), Resources.GetString(Resource.String.alert_download), delegate { DownloadsViewUrl(pdfLink); });
            appDialog.Show(Activity.SupportFragmentManager, "");
        }

       

        /// <summary>
        /// Copies the code, then asks the presenter for a payment URL using the method text, the
        /// code, the client ID and the package flag from VerifyPaymentApp. It then records protocol
        /// "4" and shows the redirect finish screen, passing isPublic to Show.
        /// </summary>
        private void OnPaymentClicked()
        {
            CopyCode();
            presenter.GetPaymentUrl(paymentMethodDropdown.Text, code, clientID, isTypeItauGeneral);
            if (isPublic)
                new Protocol().CallServiceSetProtocol(false, "4", supplyNumber);
            else new Protocol().CallServiceSetProtocol(true, "4", "");

            ShowPaymentPlatformMessage();
        }

        private void ShowPaymentPlatformMessage()
        {
            finishProcess
                .SetTitle(GetString(Resource.String.payment_redirect_title))
                .AddText(GetString(Resource.String.payment_redirect_subtitle), false)
                .AddExitButton()
                .Show(isPublic);
        }


        public void SetPaymentMethodDropdown(List<string> BANKS)
        {
            // Each string in the list becomes one dropdown row, using the exposed-item layout for
            // the field and the spinner layout for the open list.
            var adapter = new ArrayAdapter<string>(Context, Resource.Layout.exposed_item_dropdown, BANKS);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

            paymentMethodDropdown.Adapter = adapter;
            // AutoCompleteTextView starts filtering only after 10 typed characters.
            paymentMethodDropdown.Threshold = 10;
        }

        public void StartOpenApp()
        {
            var context = Xamarin.Essentials.Platform.AppContext;
            Intent intent = context.PackageManager.GetLaunchIntentForPackage("com.itau.empresas");
#pragma warning disable XA0206
            Activity.StartActivity(intent);
#pragma warning restore XA0206
        }

        public void StartBrowserToPayment(string url)
        {
            BrowserUtils.OpenBrowser(Activity, url);
        }

        public void LoadCodes(string url, string barcode)
        {
            code = barcode;
            pdfLink = url;

            // Splits the code at half its length. For example, 47 characters gives 23 and 24. A
            // null code leaves both parts null, which shows as an empty line break.
            splitCode1 = code?.Substring(0, code.Length / 2);
            splitCode2 = code?.Substring(code.Length / 2);

            paymentCodeTextView.Text = $"{splitCode1}\n{splitCode2}";

            if (!isPublic)
            {
                // For the private flow, the PDF link shows only when a link came back.
                paymentMoreTextView.Visibility = string.IsNullOrEmpty(pdfLink) ? ViewStates.Gone : ViewStates.Visible;
            }
            viewStateComponent.ActivateBackButton().ShowSuccessState();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }

        public void ShowError()
        {
            viewStateComponent.ActivateBackButton().ShowFailState();
        }

        public void VerifyPaymentApp()
        {
            var selectedApp = paymentMethodDropdown.Text;

            // For BANK_ITAU, a CPF client gets the general package, or PACKAGE_BANK_ITAU if that
            // one is installed; other clients get the corporate package. For BANK_SANTANDER, isCPF
            // picks PF or PJ. For any other text, appPackage keeps its earlier value.
            if (selectedApp == Constants.BANK_ITAU)
            {
                if (isCPF)
                {
                    appPackage = Constants.PACKAGE_BANK_ITAU_GENERAL;

                    if (IsAppInstalled(Constants.PACKAGE_BANK_ITAU))
                    {
                        appPackage = Constants.PACKAGE_BANK_ITAU;
                        isTypeItauGeneral = false;
                    }
                }
                else
                {
                    appPackage = Constants.PACKAGE_BANK_ITAU_CORPORATE;
                }
            }
            else if (selectedApp == Constants.BANK_SANTANDER)
            {
                appPackage = isCPF ? Constants.PACKAGE_BANK_SANTANDER_PF : Constants.PACKAGE_BANK_SANTANDER_PJ;
            }

            // An installed app leads to the confirm dialog. Otherwise a dialog offers the store.
            if (IsAppInstalled(appPackage))
            {
                ShowPaymentAlert();
            }
            else
            {
                ShowAppMessage(selectedApp);
            }
        }

        private bool IsAppInstalled(string packageName)
        {
            PackageInfo info = null;

            try
            {
                // Scans the whole installed-package list for an exact name match. No match, or a
                // caught NameNotFoundException, returns false.
                info = Xamarin.Essentials.Platform.AppContext.PackageManager.GetInstalledPackages(PackageInfoFlags.Activities).ToList().Find(item => item.PackageName.ToString() == packageName);
            }
            catch (PackageManager.NameNotFoundException e)
            {
                Android.Util.Log.Error("PaymentMethodFragment::IsAppInstalled", "Catch" + e.Message);
            }

            if (info == null)
            {
                return false;
            }
            return true;
        }

        private void ShowAppMessage(String selectedApp)
        {
            var title = GetString(Resource.String.payment_method_one, selectedApp);
            var message = GetString(Resource.String.payment_method_two);

            // Confirming this dialog opens the store page for appPackage.
            appDialog = new GenericModalDialog(title, message, OpenStore);
            appDialog.SetDismissButton("");
            appDialog.Show(Activity.SupportFragmentManager, "GenericModalDialog");

        }

        public void OpenStore()
        {
            // Builds a market: link with appPackage as the id.
            BrowserUtils.OpenBrowser(Activity, "market://details?id=" + appPackage);
        }
 
        private void DownloadsViewUrl(string pdfLink)
        {
            try
            {
                string nameFile = "FaturaEvvanix";
                // Timestamp as two-digit day, month and year followed by hours, minutes and
                // seconds on a 24-hour clock, so repeated downloads get distinct names.
                string dateTimeFormat = DateTime.Now.ToString("ddMMyyHHmmss");
                string fileExtension = "pdf";

                DownloadManager downloadManager = DownloadManager.FromContext(Android.App.Application.Context);

                DownloadManager.Request downloadUri = new DownloadManager.Request(Android.Net.Uri.Parse(pdfLink));
                downloadUri.SetNotificationVisibility(Android.App.DownloadVisibility.VisibleNotifyCompleted);
                downloadUri.SetMimeType("application/pdf");
                // Saves to the public Downloads folder as the name, an underscore, the timestamp
                // and ".pdf". Completion shows a notification.
                downloadUri.SetDestinationInExternalPublicDir(Android.OS.Environment.DirectoryDownloads, nameFile + "_" + dateTimeFormat + "." + fileExtension);
                downloadManager.Enqueue(downloadUri);
                AdobeHelper.TrackEvent(true, "downloadBillOK", origin, "OK", LevelAction.action, "level1", null);

            }
            catch (Exception ex)
            {
                Dictionary<string, string> context = DictionaryProcess.newCollectionToDictionary(ex, ex.Message, ex.HResult.ToString());
                AdobeHelper.TrackEvent(true, "downloadBillKO", origin, "KO", LevelAction.action, "level1", context);
            }
            finally
            {
                // Runs in finally, so the downloads view opens whether the enqueue succeeded or
                // failed.
                Activity.StartActivity(new Intent("android.intent.action.VIEW_DOWNLOADS"));
            }
        }
    }
}
