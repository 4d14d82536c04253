/*
 * Loads the summary data for the supply selected in preferences. It calls the supply-principal
 * facade in a fixed order: supply list, general data, supply status, consumption history and
 * invoice history. Each response goes through SSLExceptionManagerCore together with this
 * presenter, and a flagged response stops the sequence with no further view call. Only the
 * supply-list response is checked for Success. After the last call, the view is told to show
 * content, set the subscription card and show success. OnDestroy clears the view, and every
 * callback goes through view?. afterwards.
 */
using Android.OS;
using Bussines;
using Bussines.Base;
using Bussines.Facade.SupplyPrincipalFacade;
using Common.functions;
using Data;
using Data.api.ENELCE.SupplyPrincipalAPI;
using Data.models.Home;
using Data.services.Environment;
using Data.services.Result;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Resume.Rename.IView;
using JallaRix.Droid.Modules.PrivateZone.SupplyList.Presenter;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.Utils;
using System;
using System.Threading.Tasks;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.Rename.Presenter
{
    public class RenameSuppliesPresenter : BasePresenter
    {
        private IRenameSuppliesView view;

        public RenameSuppliesPresenter(IRenameSuppliesView view)
        {
            this.view = view;
        }

        private async Task ResumeData()
        {



            ServiceResponse serviceResponse = await BusinessBase<SupplyPrincipalBusinessFacade>.Instance.ChargeListSupplies();
            // .Result waits on the SSL check before going on, so a flagged response returns before
            // any later request is sent.
            bool isSslException = SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result;
            if (isSslException)
                return;

            // A failed supply-list call shows the service error and skips every later request.
            if (!serviceResponse.Success)
            {
                view?.ShowServiceError();
                return;
            }

            SupplyPrincipal supplyPrincipal = new SupplyPrincipal();

            // The code and address come from the stored selection, not from the supply-list
            // response.
            supplyPrincipal.CodigoSuministro = Xamarin.Essentials.Preferences.Get("CodigoSuministroSelecionado", "");
            supplyPrincipal.Direccion = Xamarin.Essentials.Preferences.Get("EnderecoSuministroSelecionado", "");

            if (supplyPrincipal == null)
            {
                view?.ShowServiceError();
                return;
            }

            // Stored before the later requests, so GetSupplyCode already returns the code while
            // they run.
            view?.SetSupplyCode(supplyPrincipal.CodigoSuministro);

            bool isSslExceptionDataGeneralData = SSLExceptionManagerCore.RetrieveResponse(await BusinessBase<SupplyPrincipalBusinessFacade>.Instance.ChargeDataGeneralData(supplyPrincipal.CodigoSuministro), this).Result;
            if (isSslExceptionDataGeneralData)
                return;
            // All DigitalTicketStatus rows are deleted inside a Realm write transaction, between
            // the general-data and supply-status requests.
            DataManager.RealmInstance.Write(() =>
            {
                DataManager.RealmInstance.RemoveAll<DigitalTicketStatus>();
            });
            bool isSslExceptionGetSupplyStatus = SSLExceptionManagerCore.RetrieveResponse(await BusinessBase<SupplyPrincipalBusinessFacade>.Instance.GetListSupplyStatus(), this).Result;
            if (isSslExceptionGetSupplyStatus)
                return;

            bool isSslExceptionGetHistoricalConsumption = SSLExceptionManagerCore.RetrieveResponse(await BusinessBase<SupplyPrincipalBusinessFacade>.Instance.GetHistoricalConsumption(supplyPrincipal.CodigoSuministro), this).Result;
            if (isSslExceptionGetHistoricalConsumption)
                return;

            bool isSslExceptionGetHistoricalInvoices = SSLExceptionManagerCore.RetrieveResponse(await BusinessBase<SupplyPrincipalBusinessFacade>.Instance.GetHistoricalInvoices(supplyPrincipal.CodigoSuministro, "2003", "CONSUM"), this).Result;
            if (isSslExceptionGetHistoricalInvoices)
                return;
            view?.ShowResumeContent();
            // The subscribe card is shown when suscriptionStatus is false and hidden when it is
            // true.
            view?.OnOffSuscribeInvoice(!supplyPrincipal.suscriptionStatus);
            view?.ShowSuccess();
        }


        /// <summary>
        /// Lets a caller start the load without awaiting it; the result reaches the view only
        /// through its callbacks.
        /// </summary>
        public async void GetResumeData()
        {
            await ResumeData();
        }

        public override void OnDestroy()
        {
            view = null;
        }

        /// <summary>
        /// Forwards to the view's SSL alert navigation unless OnDestroy has already cleared the
        /// view.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
             view?.NavigateToSslAlert();
        }
    }
}
