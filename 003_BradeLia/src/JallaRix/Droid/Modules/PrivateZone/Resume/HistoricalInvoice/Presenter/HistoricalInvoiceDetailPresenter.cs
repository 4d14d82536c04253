/*
 * Backs the historical invoice detail screen. The constructor caches the first stored supply and
 * user session, and GetLinkPDF later sends their ids with the chosen invoices to
 * InvoiceBusinessFacade.GetBoleta. A usable URL in the reply is handed to the view's browser; a
 * failed call or a blank URL shows the retry state. GetSupplyInfo instead reads the supply afresh
 * and formats its address and client number for the header. OnDestroy drops the view, so any later
 * view?. call does nothing.
 */
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.Request.Invoice.Retrieve;
using Data.models.Response.Invoice.Retrieve;
using Data.models.Session;
using Data.services.Result;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.Presenter
{
    public class HistoricalInvoiceDetailPresenter : BasePresenter
    {
        private IHistoricalInvoiceDetailView view;
        private SupplyPrincipal supply;
        private UserSession userSession;

        public HistoricalInvoiceDetailPresenter(IHistoricalInvoiceDetailView view)
        {
            this.view = view;
            // These two values are read once, here; GetLinkPDF uses these cached copies, while
            // GetSupplyInfo queries the store again. An empty store leaves them null.
            this.supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            this.userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }

        public void GetSupplyInfo()
        {
            var supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            if (supply == null)
            {
                view.ShowRetryError();
                return;
            }

            string userAddress = ValidationUtility.GetUserAddress(supply.Direccion) + ", " + supply.CodigoMunicipio;
            // A null supply code is shown as "-".
            string numeroCliente = "Nº de Cliente " + (supply.CodigoSuministro ?? "-");
            view?.SetSupplyInfo(CultureInfo.CurrentCulture.TextInfo.ToTitleCase(userAddress.ToLower()), numeroCliente);
        }
        public override void OnDestroy()
        {
            // With the view cleared, every later view?. call is a no-op, so an async reply
            // arriving after teardown touches no UI.
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
        }

        public async void GetLinkPDF(List<ListaFacturas> list)
        {
            // A null session, client id or supply is sent as an empty string, not as null.
            ServiceResponse response = await InvoiceBusinessFacade.Instance.GetBoleta(list, userSession?.userData?.IdCliente ?? "", supply?.CodigoSuministro ?? "", "2003");

            // When RetrieveResponse reports true, the method stops here without updating the view.
            if (response.RetrieveResponse(this).Result)
            {
                return;
            }

            if (response.Success)
            {
                // Only a status code of 0 leads to the URL check below.
                if (response.StatusCode == 0)
                {
                    var responseDetail = (GetBoletaResponse)response.ResponseBody;
                    // A null, empty or whitespace URL counts as a failure and shows the retry
                    // state.
                    if (!String.IsNullOrWhiteSpace(responseDetail.Body.URL))
                    {
                        string url = responseDetail.Body.URL;
                        view?.StartBrowserPayment(url);
                    }
                    else
                    {
                        view?.ShowRetryError();
                    }
                }
            }
            else
            {
                view?.ShowRetryError();
            }
        }
    }
}
