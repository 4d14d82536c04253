/*
 * Shows one historical invoice, passed in as JSON in the fragment arguments, next to the supply
 * address and client number that the presenter loads, and lets the user fetch the invoice PDF. On
 * view creation the presenter is built first and its supply lookup runs through the view-state
 * component. The invoice is then deserialized and written to the text views. The PDF button
 * branches on the "SYSTEM" argument. "SYN" uses the link already on the invoice, while "SAP" asks
 * the presenter for one; both routes end in StartBrowserPayment. That method shows a protected-PDF
 * alert whose confirm action enqueues the download and opens the downloads screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Request.Invoice.Retrieve;
using Data.models.Response.Invoice.Retrieve;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.IView;
using BradeLia.Droid.Modules.Utils;
using Newtonsoft.Json;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.Presenter;
using NavigationId = BradeLia.Droid.Resource.Id;
using BradeLia.Droid.Modules.SSLExceptionManager;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.Fragment
{
    public class HistoricalInvoiceDetailFragment : BaseFragment, IHistoricalInvoiceDetailView
    {
        private ViewStateComponent viewStateComponent;
        private HistoricalInvoiceDetailPresenter presenter;
        /// <summary>
        /// Filled from the "HISTORICAL_INVOICE_ITEM" argument by GetHistoricalInvoiceItem, then
        /// read both when filling the fields and when building the PDF request.
        /// </summary>
        private GetHistoricalInvoicesListaFactura historicalInvoiceItem;
        private CustomToolbar customtoolbar;

        private TextView supplyClientNumberTextView;
        private TextView supplyUserAddressTextView;
        private TextView totalToPayTextView;
        private TextView amountTextView;
        private TextView referenceTextView;
        private TextView expirationDateTextView;
        private TextView paymentDateTextView;
        private AppCompatButton seePDFButton;

        public override int ProvideLayoutId() => Resource.Layout.historical_invoice_detail_fragment;

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            this.SetNavController(view);
            // The presenter must exist before the next line hands its GetSupplyInfo to the
            // view-state component; that call ends in SetSupplyInfo or ShowRetryError on this
            // fragment.
            this.presenter = new HistoricalInvoiceDetailPresenter(this);
            viewStateComponent.ExecuteMethod(this.presenter.GetSupplyInfo);
            this.ShowBottomNav(false);
            this.SetUpTitle();
            this.SetFieldEvents();
            // Must run before SetHistoricalInvoiceItem, which reads the field this call fills.
            this.GetHistoricalInvoiceItem();
            this.SetHistoricalInvoiceItem(historicalInvoiceItem);
        }

        /// <summary>
        /// For "SYN" the stored EnlacePDF goes straight to StartBrowserPayment. For "SAP" a
        /// one-element list holding only the invoice number is sent to the presenter, which calls
        /// back StartBrowserPayment with the returned URL or ShowRetryError. Any other value does
        /// nothing.
        /// </summary>
        public void GetPDFLink()
        {
            string system = this.Arguments?.GetString("SYSTEM");

            if (system.Equals("SYN"))
            {
                StartBrowserPayment(historicalInvoiceItem.EnlacePDF);
            }
            else if (system.Equals("SAP")){
                List<ListaFacturas> billList = new List<ListaFacturas>();
                ListaFacturas bill = new ListaFacturas{ NumeroFactura = historicalInvoiceItem.NumeroFactura };
                billList.Add(bill);
                presenter.GetLinkPDF(billList);
            }

        }

        /// <summary>
        /// The later methods use these fields without null checks, so each ID has to exist in the
        /// view passed in.
        /// </summary>
        public override void FindViews(View view)
        {
            this.viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.view_state_component);
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.layoutCustomToolbar);
            this.supplyClientNumberTextView = view.FindViewById<TextView>(Resource.Id.suppplyClientNumberTextView);
            this.supplyUserAddressTextView = view.FindViewById<TextView>(Resource.Id.supplyUserAddressTextView);
            this.totalToPayTextView = view.FindViewById<TextView>(Resource.Id.totalToPayTextView);
            this.amountTextView = view.FindViewById<TextView>(Resource.Id.amountTextView);
            this.referenceTextView = view.FindViewById<TextView>(Resource.Id.referenceTextView);
            this.expirationDateTextView = view.FindViewById<TextView>(Resource.Id.expirationDateTextView);
            this.paymentDateTextView = view.FindViewById<TextView>(Resource.Id.paymentDateTextView);
            this.seePDFButton = view.FindViewById<AppCompatButton>(Resource.Id.seePDFButton);
        }

        private void SetFieldEvents()
        {

            // The click goes through the view-state component's ExecuteMethod, the same way as the
            // initial supply load, rather than calling GetPDFLink directly.
            this.seePDFButton.Click += (sender, e) =>
            {
                viewStateComponent.ExecuteMethod(this.ShowPdfContent);
            };
        }

    private void SetUpTitle()
        {
            this.customtoolbar.SetTitle(Resources.GetString(Resource.String.detail_historical_invoice));
        }

        /// <summary>
        /// Called by the presenter with an address that is already title-cased and the "Nº Cliente"
        /// text; it also enables the back button and switches the component to its success state.
        /// </summary>
        public void SetSupplyInfo(string userAddress, string clientNumber)
        {
            this.supplyUserAddressTextView.Text = userAddress;
            this.supplyClientNumberTextView.Text = clientNumber;
            viewStateComponent.ActivateBackButton().ShowSuccessState();
        }

        private void GetHistoricalInvoiceItem()
        {
            // The argument holds the whole invoice serialized as JSON.
            this.historicalInvoiceItem = JsonConvert.DeserializeObject<GetHistoricalInvoicesListaFactura>(this.Arguments?.GetString("HISTORICAL_INVOICE_ITEM"));
        }

        private void SetHistoricalInvoiceItem(GetHistoricalInvoicesListaFactura historicalInvoice)
        {
            // Both dates are parsed and printed with pt-BR rules.
            CultureInfo cultureInfo = new CultureInfo("pt-BR");
            // Missing values fall back to "0", so a null Consumo shows "0 KWh".
            this.totalToPayTextView.Text = CurrencyUtils.FormattedCurrency(historicalInvoice.Cantidad ?? "0");
            this.amountTextView.Text = (historicalInvoice.Consumo ?? "0") + " KWh";

            // A null or empty date shows "-"; otherwise the string is parsed with pt-BR rules and
            // printed back with a two-digit year.
            if (String.IsNullOrEmpty(historicalInvoice.FechaVencimiento))
            {
                this.expirationDateTextView.Text = "-";
            }
            else
            {
                this.expirationDateTextView.Text = ValidationUtility.FormatDateToStringWithTwoYearDigits(ValidationUtility.FormatStringToDate(historicalInvoice.FechaVencimiento, cultureInfo), cultureInfo);
            }

            if (String.IsNullOrEmpty(historicalInvoice.FechaPago))
            {
                this.paymentDateTextView.Text = "-";
            }
            else
            {
                this.paymentDateTextView.Text = ValidationUtility.FormatDateToStringWithTwoYearDigits(ValidationUtility.FormatStringToDate(historicalInvoice.FechaPago, cultureInfo), cultureInfo);
            }

            if (String.IsNullOrEmpty(historicalInvoice.FechaReferencia))
            {
                this.referenceTextView.Text = "-";
            }
            else
            {
                // Drops the characters at positions 3 and 4; for example "ABCDEFGH" becomes "ABC"
                // + "FGH" = "ABCFGH".
                this.referenceTextView.Text = historicalInvoice.FechaReferencia.Substring(0, 3) + historicalInvoice.FechaReferencia.Substring(5);
            }
        }

        public void ShowPdfContent()
        {
            this.GetPDFLink();
        }

        /// <summary>
        /// Opens no browser itself: it clears any loading state and shows the protected-PDF alert,
        /// whose confirm action downloads the URL.
        /// </summary>
        public void StartBrowserPayment(string url)
        {
            viewStateComponent.ShowSuccessState();

            ShowAlertMessagePdfProtected(url);
        }

        /// <summary>
        /// An empty URL returns at once and leaves the view state unchanged; otherwise the browser
        /// opens and the success state is shown with the back button enabled.
        /// </summary>
        public void GetBrowserPayment(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            BrowserUtils.OpenBrowser(this.Activity, url);
            viewStateComponent.ActivateBackButton().ShowSuccessState();
        }

        private void ShowAlertMessagePdfProtected(string url)
        {
            GenericModalDialog alert = new GenericModalDialog(
                Resources.GetString(Resource.String.pdf_protected_alert_title),
                Resources.GetString(Resource.String.pdf_protected_alert_description),
                () => { DownloadsViewUrl(url); }
            );
            alert.Show(Activity.SupportFragmentManager, "");
        }

        public void ShowRetryError()
        {
            viewStateComponent.ActivateBackButton().ShowFailState();
        }

        /// <summary>
        /// The presenter nulls its view reference, so async callbacks that arrive after this point
        /// skip their view calls.
        /// </summary>
        public override void OnDestroy()
        {
            presenter?.OnDestroy();
            base.OnDestroy();
        }

        /// <summary>
        /// Queues the PDF with the system DownloadManager into the public Downloads folder and
        /// records success or failure as an analytics event. The finally block opens the downloads
        /// screen whether the enqueue worked or threw.
        /// </summary>
        private void DownloadsViewUrl(string pdfLink)
        {
            try
            {
                // A timestamp is appended so repeated downloads get distinct names, for example
                // FaturaEvvanix_310124153045.pdf.
                var fileName = "FaturaEvvanix";
                var dateCreated = DateTime.Now.ToString("ddMMyyHHmmss");
                var fileExtension = "pdf";
                DownloadManager downloadManager = DownloadManager.FromContext(Application.Context);
                Android.Net.Uri uri = Android.Net.Uri.Parse(pdfLink);
                DownloadManager.Request request = new DownloadManager.Request(uri);
                request.SetNotificationVisibility(DownloadVisibility.VisibleNotifyCompleted);
                request.SetMimeType("application/pdf");
                request.SetDestinationInExternalPublicDir(Android.OS.Environment.DirectoryDownloads,
                 fileName + "_" + dateCreated + "." + fileExtension);
                downloadManager.Enqueue(request);
                AdobeHelper.TrackEvent(true, "downloadBillOK", "HISTORICAL_INVOICE", "OK");
               
            }
            catch (Exception ex)
            {
                // The exception, its message and its HResult are packed into the dictionary sent
                // with the "downloadBillKO" event.
                var dictionary = DictionaryProcess.newCollectionToDictionary(ex, ex.Message, ex.HResult.ToString());

                AdobeHelper.TrackEvent(true, "downloadBillKO", "HISTORICAL_INVOICE", "KO", dictionary: dictionary);
                
            }
            finally {
                var intent = new Android.Content.Intent("android.intent.action.VIEW_DOWNLOADS");
                Activity.StartActivity(intent);
            }
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException(-1);
        }
    }
}
