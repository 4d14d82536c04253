/*
 * Drives the payment method screen: it offers a fixed bank list, builds a payment link or opens
 * the bank app for the chosen bank, and fetches a PDF link and bar code for the selected invoices.
 * GetPaymentCodes picks its path by the system value. For "SAP", one GetBoleta call covers all
 * invoices. For "SYN" with several invoices, two grouped calls fetch the PDF link and then the bar
 * code, while a single invoice reuses the codes already on the list item. Results and errors go
 * back through the view, which OnDestroy clears, and the supply and session records are read from
 * DataManager.RealmInstance when the presenter is built.
 */
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.Request.Invoice.Retrieve;
using Data.models.Response.Invoice.Retrieve;
using Data.models.Session;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Payment.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using System;
using System.Collections.Generic;
using System.Linq;
using static JallaRix.Droid.Modules.SSLExceptionManager.SSLExceptionManagerCore;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.Presenter
{
    public class PaymentMethodPresenter : BasePresenter
    {
        /// <summary>
        /// Set to null by OnDestroy; callbacks written with ?. are then skipped, while the direct
        /// calls still dereference it.
        /// </summary>
        private IPaymentMethodView view;
        private SupplyPrincipal supply;
        /// <summary>
        /// Supplies IdCliente for the SAP request; with no stored session an empty client id is
        /// sent.
        /// </summary>
        private UserSession userSession;

        public PaymentMethodPresenter(IPaymentMethodView view) : base()
        {
            this.view = view;
            // Read once when the presenter is built.
            this.supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            this.userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }

        public void GetPaymentMethod()
        {
            // GetPaymentUrl compares bankName against "Itaú", so this entry's spelling must stay
            // identical to that check.
            List<string> paymentMethodList = new List<string>
            {
                "Itaú",
                "Santander"
            };

            view?.SetPaymentMethodDropdown(paymentMethodList);
        }


        public void GetPaymentUrl(string bankName, string barCode, string clientID = null, bool isTypeItauGeneral = false)
        {
            // An "Itaú" choice whose client id is not 11 characters long opens the bank app
            // instead of a URL. Other banks, and 11-character ids, go on to build a browser link.
            // Example: a 14-character id with "Itaú" calls StartOpenApp and returns.
            if (bankName == "Itaú" && !isCPFClient(clientID))
            {
                view.StartOpenApp();
                return; 
            }
            BankManagerUtils BankManagerUtils = new BankManagerUtils();
            // The last two arguments are fixed at false and "UNDEFINED" for every bank.
            var uri = BankManagerUtils.GetUrlBank(bankName, barCode, clientID, isTypeItauGeneral, false, "UNDEFINED");
            view?.StartBrowserToPayment(uri);
        }

        public async void GetPaymentCodes(string origin, List<GetHistoricalInvoicesListaFactura> items, string supplyNumber, string system)
        {
            var invoicePdf = string.Empty;
                var barCode = string.Empty;

            // For these two origins, the caller's supplyNumber is replaced by the stored supply's
            // CodigoSuministro. With no stored supply, the view shows an error and no request is
            // made. Other origins keep the passed value.
            if (origin == "PRIVATE_PAYMENT" || origin == "HISTORICAL_INVOICE")
            {
                var supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

                if (supply == null)
                {
                    view.ShowError();
                    return;
                }

                supplyNumber = supply?.CodigoSuministro;

            }

            // Only "SAP" and "SYN" are handled; any other system value ends the method without a
            // view callback.
            if (system.Equals("SAP"))
            {
                List<ListaFacturas> groupItemsInvoiceSAP = new List<ListaFacturas>();

                // Each selected invoice's NumeroFactura becomes one entry, in list order, so three
                // invoices yield one request carrying three numbers.
                items.Select(item => item.NumeroFactura).ToList().ForEach(invoiceCode => {
                    var a = new ListaFacturas();
                    a.NumeroFactura = invoiceCode;
                    groupItemsInvoiceSAP.Add(a);
                });

                var responseBoleta = await BusinessBase<InvoiceBusinessFacade>.Instance
                   .GetBoleta(groupItemsInvoiceSAP, (userSession?.userData?.IdCliente ?? ""), (supplyNumber ?? ""), "2003");

                // When the SSL check returns true, the method stops here without further view
                // calls.
                if (SSLExceptionManagerCore.RetrieveResponse(responseBoleta, this).Result) return;

                if (responseBoleta.Success)
                {
                    // Only StatusCode 0 is read; a successful response with another code ends
                    // without a view call.
                    if (responseBoleta.StatusCode == 0)
                    {
                        var responseBoletaResponse = (GetBoletaResponse)responseBoleta.ResponseBody;

                        // Both URL and CodBarras must be non-blank; if either is blank, ShowError
                        // is shown instead of partial codes.
                        if (!string.IsNullOrWhiteSpace(responseBoletaResponse.Body.URL) && !string.IsNullOrWhiteSpace(responseBoletaResponse.Body.CodBarras))
                        {
                            invoicePdf = responseBoletaResponse.Body.URL;
                            barCode = responseBoletaResponse.Body.CodBarras;
                            view?.LoadCodes(invoicePdf, barCode);
                        }
                        else
                        {
                            view?.ShowError();
                        }
                    }
                }
                else
                {
                    view?.ShowError();
                }
            }
            else if (system.Equals("SYN"))
            {
                // Two or more invoices need the grouped service calls; otherwise the codes come
                // straight from the list item.
                if (items.Count > 1)
                {
                    var groupItemsInvoice = new List<ListaFacturasAAgrupar>();


                    items.Select(item => item.NumeroFactura).ToList().ForEach(invoiceCode => {
                        var a = new ListaFacturasAAgrupar();
                        a.NumeroFactura = invoiceCode;
                        groupItemsInvoice.Add(a);
                    });

                    // The "PDF" call fills invoicePdf from GrupoEnlacePdf. A blank link or nonzero
                    // status leaves it empty, and execution still moves on to the bar code call.
                    var responsePdf = await BusinessBase<InvoiceBusinessFacade>.Instance
                        .getBarcodeGroup("PDF", supplyNumber, groupItemsInvoice, "2003");

                    if (SSLExceptionManagerCore.RetrieveResponse(responsePdf, this).Result) return;

                    if (responsePdf.Success)
                    {
                        if (responsePdf.StatusCode == 0)
                        {
                            var response = (GetBarcodeGroupResponse)responsePdf.ResponseBody;
                            if (!string.IsNullOrWhiteSpace(response.Body.GrupoEnlacePdf))
                            {
                                invoicePdf = response.Body.GrupoEnlacePdf;
                            }
                        }
                    }
                    else
                    {
                        view.ShowError();
                    }

                    // This call runs whatever the PDF call returned. LoadCodes fires only when
                    // GrupoCodigoBarras is non-blank, and it passes invoicePdf even if that stayed
                    // empty.
                    var responseBar = await BusinessBase<InvoiceBusinessFacade>.Instance
                        .getBarcodeGroup("BAR", supplyNumber, groupItemsInvoice, "2003");

                    if (SSLExceptionManagerCore.RetrieveResponse(responseBar, this).Result) return;

                    if (responseBar.Success)
                    {
                        if (responseBar.StatusCode == 0)
                        {
                            var response = (GetBarcodeGroupResponse)responseBar.ResponseBody;
                            if (!string.IsNullOrWhiteSpace(response.Body.GrupoCodigoBarras))
                            {
                                barCode = response.Body.GrupoCodigoBarras;
                                view.LoadCodes(invoicePdf, barCode);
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
                    // A single invoice needs no service call; its own EnlacePDF and CodigoBarras
                    // are passed to the view.
                    invoicePdf = items?.FirstOrDefault().EnlacePDF;
                    barCode = items?.FirstOrDefault()?.CodigoBarras;
                    view.LoadCodes(invoicePdf, barCode);
                }
            }
        }

        /// <summary>
        /// Decides by length alone, falling back to the stored session's IdCliente when the
        /// argument is null or empty. Example: an 11-character id returns true, a 14-character id
        /// returns false.
        /// </summary>
        public bool isCPFClient(string clientID)
        {
            if (String.IsNullOrEmpty(clientID))
            {
                clientID = DataManager.RealmInstance.All<UserSession>().FirstOrDefault().userData.IdCliente;
            }
            // LINQ Count() on a string counts its characters, the same value as Length.
            return clientID.Count() == 11;
        }
    }
}
