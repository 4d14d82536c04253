/*
 * Gives a payment-method view its bank options, payment URLs and payment codes. The constructor
 * caches the first stored supply and user session, and the SAP request uses that cached session.
 * GetPaymentUrl either asks the view to open an app or builds a bank URL for the browser.
 * GetPaymentCodes works out the supply number, then gets codes by a path that depends on the
 * billing system: one SAP boleta request, two grouped SYN requests, or values read straight from a
 * single invoice. Results reach the view through LoadCodes or ShowError, and when an SSL check
 * reports true the flow stops and the SSL alert path takes over.
 */
using System.Collections.Generic;
using System.Linq;
using Bussines.Base;
using Bussines.Facade;
using Bussines.Properties;
using Common.functions;
using Data.models.Home;
using Data.models.Request.Invoice.Retrieve;
using Data.models.Response.Invoice.Retrieve;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.Presenter
{
    public class PaymentMethodPresenter: BasePresenter
    {
        IPaymentMethodView view;
        SupplyPrincipal supply;
        UserSession userSession;

        public PaymentMethodPresenter(IPaymentMethodView view)
        {
            this.view = view;
            // Supply and session are read once here; the SAP request uses the session even if
            // Realm changes later.
            supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }
        public override void OnDestroy()
        {
            this.view = null;
        }
        public void GetPaymentMethod()
        {
            // The banks are a fixed list in this order; the dropdown shows exactly these two
            // entries.
            List<string> paymentMethods = new List<string>();
            paymentMethods.Add("Itaú");
            paymentMethods.Add("Santander");
            view?.SetPaymentMethodDropdown(paymentMethods);
        }

        public void GetPaymentUrl(string bankName, string barCode, string clientID = null, bool isTypeItauGeneral = false)
        {
            // The match on "Itaú" is exact and includes the accent. For example, a client ID of 14
            // characters is not a CPF, so the view opens the app; an 11-character ID falls through
            // to build a URL.
            if (bankName == "Itaú" && !isCPFClient(clientID))
            {
                view.StartOpenApp();
                return;
            }

            BankManagerUtils bankManager = new BankManagerUtils();
            string urlPayment = bankManager.GetUrlBank(bankName, barCode, clientID, isTypeItauGeneral, false, "UNDEFINED");

            view?.StartBrowserToPayment(urlPayment);
        }

        /// <summary>
        /// Declared async void, so callers cannot await it; every result is delivered through the
        /// view.
        /// </summary>
        public async void GetPaymentCodes(string origin, List<GetHistoricalInvoicesListaFactura> items, string supplyNumber,
            string system)
        {
            string pdf = string.Empty;
            string code = string.Empty;
            string Qrcode = string.Empty;

            // For private and historical origins the supplyNumber argument is replaced by the
            // stored principal supply's code, and with no stored supply the method shows an error
            // and stops.
            if (origin == "PRIVATE_PAYMENT" || origin == "HISTORICAL_INVOICE")
            {
                var supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
                if (supplyPrincipal == null)
                {
                    view.ShowError();
                    return;
                }
                supplyNumber = supplyPrincipal?.CodigoSuministro;
            }

            // The system names are compared case-sensitively; a value other than "SAP" or "SYN"
            // leaves the view without any update.
            if (system.Equals("SAP")) {
                
                List<ListaFacturas> groupItemsInvoiceSAP = new List<ListaFacturas>();

                // Each invoice number becomes one ListaFacturas entry in the same order, so the
                // boleta covers every selected invoice.
                var invoiceCodeList = items.Select(item => item.NumeroFactura).ToList();
                invoiceCodeList.ForEach(invoiceCode =>
                {
                    ListaFacturas listaFacturas = new ListaFacturas();
                    listaFacturas.NumeroFactura = invoiceCode;
                    groupItemsInvoiceSAP.Add(listaFacturas);
                });
                
                // A missing client ID or supply number is sent as an empty string and not as null.
                var groupItemsFactureResponseSAP = await BusinessBase<InvoiceBusinessFacade>.Instance.GetBoleta(groupItemsInvoiceSAP, userSession?.userData?.IdCliente ?? "", supplyNumber ?? "", BusinessConstants.CODE_COMPANY);
                var responseGetBoletaSAP = SSLExceptionManagerCore.RetrieveResponse(groupItemsFactureResponseSAP, this).Result;
                
                // A true result from the SSL check ends the method before any code or error
                // reaches the view.
                if(responseGetBoletaSAP)
                    return;

                // A successful call with a nonzero status code reaches neither LoadCodes nor
                // ShowError.
                if (groupItemsFactureResponseSAP.Success) {
                    if (groupItemsFactureResponseSAP.StatusCode == 0) {
                        var responseBody = (GetBoletaResponse)groupItemsFactureResponseSAP.ResponseBody;
                        // Both the PDF URL and the barcode must be non-blank before codes are
                        // loaded; the QR code is passed on even when it is blank.
                        if (!string.IsNullOrWhiteSpace(responseBody.Body.URL)) {
                            if (!string.IsNullOrWhiteSpace(responseBody.Body.CodBarras)) {
                                pdf = responseBody.Body.URL;
                                code = responseBody.Body.CodBarras;
                                Qrcode = responseBody.Body.Qrcode;
                                view?.LoadCodes(pdf, code, Qrcode);
                            }
                            else {
                                view.ShowError();
                            }
                        } else {
                            view.ShowError();
                        }
                    }
                }
                else {
                    view.ShowError();
                }
            }

            if (system.Equals("SYN")) {
                
                // Several invoices need one grouped PDF and one grouped barcode from the service.
                // With one invoice, or none, values are read from the first item, and an empty
                // list passes nulls to LoadCodes.
                if (items.Count > 1)
                {
                    List<ListaFacturasAAgrupar> groupItemsInvoice = new List<ListaFacturasAAgrupar>();

                    var listInvoiceCodeList = items.Select(item => item.NumeroFactura).ToList();
                    listInvoiceCodeList.ForEach(invoiceCode =>
                    {
                        ListaFacturasAAgrupar facturasAAgrupar = new ListaFacturasAAgrupar();
                        facturasAAgrupar.NumeroFactura = invoiceCode;
                        groupItemsInvoice.Add(facturasAAgrupar);
                    });

                    // The PDF request runs first, so its link is ready when the barcode request
                    // succeeds and LoadCodes is called.
                    var groupItemsFactureResponse = await BusinessBase<InvoiceBusinessFacade>.Instance.getBarcodeGroup("PDF", supplyNumber, groupItemsInvoice, BusinessConstants.CODE_COMPANY);

                    var isSslError = SSLExceptionManagerCore.RetrieveResponse(groupItemsFactureResponse, this).Result;

                    if(isSslError)
                        return;

                    // The BAR request is made whatever the PDF outcome, so a PDF failure can be
                    // followed by LoadCodes with an empty pdf.
                    if (groupItemsFactureResponse.Success)
                    {
                        ServiceResponse response = groupItemsFactureResponse;
                        if (response.StatusCode == 0)
                        {
                            var responseBody = (GetBarcodeGroupResponse)response.ResponseBody;
                            if (!string.IsNullOrWhiteSpace(responseBody.Body.GrupoEnlacePdf))
                            {
                                pdf = responseBody.Body.GrupoEnlacePdf;
                            }   
                        }
                    }
                    else
                    {
                        view.ShowError();
                    }
                    
                    
                    var groupItemsFactureResponseBar = await BusinessBase<InvoiceBusinessFacade>.Instance.getBarcodeGroup("BAR", supplyNumber, groupItemsInvoice, BusinessConstants.CODE_COMPANY);

                    var isSslErrorBar = SSLExceptionManagerCore.RetrieveResponse(groupItemsFactureResponseBar, this).Result;

                    if(isSslErrorBar)
                        return;
                    
                    if (groupItemsFactureResponseBar.Success)
                    {
                        ServiceResponse response = groupItemsFactureResponseBar;
                        if (response.StatusCode == 0)
                        {
                            var responseBody = (GetBarcodeGroupResponse)response.ResponseBody;
                            if (!string.IsNullOrWhiteSpace(responseBody.Body.GrupoCodigoBarras))
                            {
                                code = responseBody.Body.GrupoCodigoBarras;
                                // On the grouped path no QR code is requested, so Qrcode stays
                                // empty.
                                view.LoadCodes(pdf, code, Qrcode);
                            }
                            else
                            {
                                view.ShowError();
                            }
                        }
                    }
                    else
                    {
                        view.ShowError();
                    }
                }
                else
                {
                    // A single invoice already carries its own PDF link, barcode and QR code, so
                    // no service call is needed.
                    pdf = items?.FirstOrDefault()?.EnlacePDF;
                    code = items?.FirstOrDefault()?.CodigoBarras;
                    Qrcode = items?.FirstOrDefault()?.Qrcode;
                    view.LoadCodes(pdf, code, Qrcode);
                }
            }                        
        }
        /// <summary>
        /// Treats an 11-character client ID as a CPF. When the ID is null or empty, the ID from the
        /// stored session is used instead; for example, an ID of 11 characters gives true and one
        /// of 14 gives false.
        /// </summary>
        public bool isCPFClient(string clientID)
        {
            if (string.IsNullOrEmpty(clientID)) {
                    var userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
                    clientID = userSession.userData.IdCliente;
            }

            return clientID.Count() == 11;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
