/*
 * Backs the invoice detail screen. On construction it reads the first stored supply and user
 * session from Realm, later formats the supply address and client number, and requests PDF links
 * for invoices. Results go back through IHistoricalInvoiceDetailView. After OnDestroy the view is
 * null and the null-conditional calls drop late callbacks.
 */
using System;
using Common.functions;
using Data.models.Home;
using Data.models.Request.Invoice.Retrieve;
using Data.models.Session;
using BradeLia.Droid.Modules.Core;
using Data.services.Result;
using Bussines.Facade;
using Bussines.Base;
using Bussines.Properties;
using Data.models.Response.Invoice.Retrieve;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Realms;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalInvoice.Presenter
{
    public class HistoricalInvoiceDetailPresenter : BasePresenter
    {
        private IHistoricalInvoiceDetailView view;
        private SupplyPrincipal supply;
		private UserSession userSession;

        public HistoricalInvoiceDetailPresenter(IHistoricalInvoiceDetailView view)
        {
            this.view = view;
            // Read once here for GetLinkPDF, which sends "" for the client id or supply code when
            // either object or value is missing.
            supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }

        public void GetSupplyInfo()
        {
            // Re-reads the store instead of using the field, so the values shown reflect Realm at
            // call time.
            SupplyPrincipal supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            if (supply == null)
            {
                view.ShowRetryError();
            }
            else
            {
                // The address text, a comma and the municipality code are joined, then lower-cased
                // and title-cased, so "RUA X, ABC" becomes "Rua X, Abc".
                string userAdress = ValidationUtility.GetUserAddress(supply.Direccion) + ", " + supply.CodigoMunicipio;
                string clientNumber = "Nº Cliente " + (supply.CodigoSuministro ?? "-");
                view?.SetSupplyInfo(CultureInfo.CurrentCulture.TextInfo.ToTitleCase(userAdress.ToLower()), clientNumber);
		    }
		}

        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// A non-empty URL in the response body goes to StartBrowserPayment; a blank URL or a
        /// failed response goes to ShowRetryError.
        /// </summary>
        public async void GetLinkPDF(List<ListaFacturas> list)
        {
            ServiceResponse serviceResponse = await BusinessBase<InvoiceBusinessFacade>.Instance.GetBoleta(list, userSession?.userData?.IdCliente ?? "", supply?.CodigoSuministro ?? "", BusinessConstants.CODE_COMPANY);
            // Stops here when the SSL exception manager reports that it handled the response.
            if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result) return;

            if (serviceResponse.Success)
            {
                if (serviceResponse.StatusCode == 0)
                {
                    GetBoletaResponse boleta = (GetBoletaResponse)serviceResponse.ResponseBody;
                    if (!string.IsNullOrWhiteSpace(boleta.Body.URL))
                    {
                        view?.StartBrowserPayment(boleta.Body.URL);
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


        /// <summary>
        /// Forwards the base presenter's SSL hook to the view's SSL alert navigation while the view
        /// is still attached.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
