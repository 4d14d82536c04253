/*
 * Loads the data behind the resume screen for the supply chosen in preferences, as a chain of
 * SupplyPrincipalBusinessFacade calls: supply list, general data, supply status, historical
 * consumption and historical invoices. After each call it checks
 * SSLExceptionManagerCore.RetrieveResponse, and a true result ends the chain with no view update.
 * When the chain finishes, the view is told to show content and success. OnDestroy clears the
 * view, so any remaining steps of a running chain no longer reach it.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Util;
using Autofac;
using Bussines.Base;
using Bussines.Facade.SupplyPrincipalFacade;
using Bussines.Properties;
using Common.functions;
using Data.models.Home;
using Data.models.Response.Invoice.Retrieve;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Resume.Rename.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.Rename.Presenter
{
    public class RenameSuppliesPresenter : BasePresenter
    {
        IRenameSuppliesView view;

        public RenameSuppliesPresenter(IRenameSuppliesView view)
        {
            this.view = view;
        }
        async Task ResumeData()
        {
            ServiceResponse listResult = await SupplyPrincipalBusinessFacade.Instance.ChargeListSupplies();
            if (SSLExceptionManagerCore.RetrieveResponse(listResult, this).Result)
                return;

            // Only the supply-list response has its Success flag checked, and a failure there
            // shows a service error.
            if (!listResult.Success)
            {
                view?.ShowServiceError();
                return;
            }

            var supplyPrincipal = new SupplyPrincipal();
            
            // The SupplyPrincipal is built from the two preference values rather than read from
            // Realm.
            supplyPrincipal.CodigoSuministro = Xamarin.Essentials.Preferences.Get("CodigoSuministroSelecionado", "");
            supplyPrincipal.Direccion = Xamarin.Essentials.Preferences.Get("EnderecoSuministroSelecionado", "");

            if (supplyPrincipal == null)
            {
                view?.ShowServiceError();
                return;
            }

            view?.SetSupplyCode(supplyPrincipal.CodigoSuministro);

            ServiceResponse result = await SupplyPrincipalBusinessFacade.Instance.ChargeDataGeneralData(supplyPrincipal.CodigoSuministro);
            if (SSLExceptionManagerCore.RetrieveResponse(result, this).Result)
                return;

            // Realm allows deletions only inside a Write transaction. This removes all stored
            // DigitalTicketStatus objects before GetListSupplyStatus runs.
            DataManager.RealmInstance.Write(() =>
            {
                DataManager.RealmInstance.RemoveAll<DigitalTicketStatus>();
            });

            ServiceResponse resultStatus = await SupplyPrincipalBusinessFacade.Instance.GetListSupplyStatus();
            if (SSLExceptionManagerCore.RetrieveResponse(resultStatus, this).Result)
                return;

            ServiceResponse resultHistorical = await SupplyPrincipalBusinessFacade.Instance.GetHistoricalConsumption(supplyPrincipal.CodigoSuministro);
            if (SSLExceptionManagerCore.RetrieveResponse(resultHistorical, this).Result)
                return;

            // Passes "CONSUM" as the third argument, whereas the history presenter passes an empty
            // string.
            ServiceResponse resultHistoricalInvoices = await SupplyPrincipalBusinessFacade.Instance.GetHistoricalInvoices(supplyPrincipal.CodigoSuministro, BusinessConstants.CODE_COMPANY, "CONSUM");
            if (SSLExceptionManagerCore.RetrieveResponse(resultHistoricalInvoices, this).Result)
                return;

            view?.ShowResumeContent();
            // Passes the negation of suscriptionStatus taken from the locally built record.
            view?.OnOffSuscribeInvoice(!supplyPrincipal.suscriptionStatus);
            view?.ShowSuccess();
        }

        /// <summary>
        /// This async void wrapper lets callers start the load without awaiting it; ResumeData
        /// itself returns a Task.
        /// </summary>
        public async void GetResumeData()
        {
            await ResumeData();
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
