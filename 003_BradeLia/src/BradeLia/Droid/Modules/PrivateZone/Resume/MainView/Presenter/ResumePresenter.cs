/*
 * Presenter for a summary screen. At construction it reads the first stored supply and user
 * session from the Realm store. It then fills the view either from remote services (GetResumeData)
 * or from stored data (GetResumeDataLocal). Both paths show the supply code, the subscription
 * toggle and the debt-fees toggle, and then set DataManager.LoadResume. The remote path saves the
 * loaded general data into DataManager.CacheResume_RIO through ChargeCache, and the local path
 * copies that cache back onto the stored supply through ChargeSupplyCache.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Util;
using Bussines.Base;
using Bussines.Facade;
using Bussines.Facade.SupplyPrincipalFacade;
using Common;
using Common.functions;
using Data.models;
using Data.models.Home;
using Data.models.Response.Debt.Retrieve;
using Data.models.Response.Document;
using Data.models.Session;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Resume.MainView.IView;
using Realms;
using BradeLia.Droid.Modules.SSLExceptionManager;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.MainView.Presenter
{
    public class ResumePresenter : BasePresenter
    {
        /// <summary>
        /// Set to null in OnDestroy, which is why every later call on the view is guarded.
        /// </summary>
        private IResumeView view;
        private SupplyPrincipal supplyPrincipal;
        private UserSession userSession;
        public ResumePresenter(IResumeView view){
            this.view = view;
            // FirstOrDefault yields null when the store holds no supply, so the loaders below
            // retry this lookup before they use it.
            this.supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            this.userSession = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
        }
        private async Task<ServiceResponse> SetDataConfirmationService(String modalDataConfirmation) {
            // With no supply the code is sent as an empty string, while a missing client id is
            // passed on as null.
            return await UserBusinessFacade.Instance.SetDataConfirmation(supplyPrincipal?.CodigoSuministro ?? String.Empty, userSession?.userData?.IdCliente, modalDataConfirmation);
        }

        private async Task<ServiceResponse> GetContractService() {
            return await UserBusinessFacade.Instance.GetContract(userSession?.userData?.IdCliente ?? String.Empty, supplyPrincipal.CodigoSuministro ?? String.Empty);
        }

        internal async Task CallSetDataConfirmationService(string modalDataConfirmation)
        {
            var res = await SetDataConfirmationService(modalDataConfirmation);
            // The view receives only the success flag, not the response body.
            view.OpenModalOne(res.Success);
        }

        /// <summary>
        /// Reload Resume data
        /// </summary>
        private async Task ResumeData()
        {
            var getListSupplies = await SupplyPrincipalBusinessFacade.Instance.ChargeListSupplies();
            // The response is handed to the SSL manager together with this presenter, whose
            // ShowSslExceptionAlert sends the view to the SSL alert; a true result ends loading
            // here.
            if (SSLExceptionManagerCore.RetrieveResponse(getListSupplies, this).Result) return;

            if (!getListSupplies.Success)
            {
                if (view != null) view.ShowServiceError();
                return;
            }

            // Looks the supply up again when the constructor found none, and caches it in the
            // field for later calls.
            if ((supplyPrincipal ?? (supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault())) == null)
            {
                if (view != null) view.ShowServiceError();
                return;
            }

            if (view != null) view.SetSupplyCode(supplyPrincipal.CodigoSuministro);

            try
            {
                // Clears the stored ticket statuses inside a write transaction before new status
                // data is requested.
                DataManager.RealmInstance.Write(() => DataManager.RealmInstance.RemoveAll<DigitalTicketStatus>());
                var getDigitalTicketStatus = await SupplyPrincipalBusinessFacade.Instance.GetListSupplyStatus();
                if (SSLExceptionManagerCore.RetrieveResponse(getListSupplies, this).Result) return;
                if (view != null) view.OnOffSuscribeInvoice(!supplyPrincipal.suscriptionStatus);
                // The content stays hidden until the general data below is confirmed present, and
                // is shown again only on that branch.
                if (view != null) view.ShowResumeContent(false);
                if (view != null) view.ShowSuccess();
                await SupplyPrincipalBusinessFacade.Instance.ChargeDataGeneralData(supplyPrincipal.CodigoSuministro);

                // The check reads the general data from the same supply object right after
                // ChargeDataGeneralData runs for its code.
                if (supplyPrincipal != null && supplyPrincipal.SupplyGeneralDataBR_RIO != null)
                {
                    if (view != null) view.ShowResumeContent(true);
                    ValidateDebts(supplyPrincipal);
                }
                else
                {
                    if (view != null) view.ShowErrorDebts();
                }
                // Saves the freshly loaded general data so that the local path can reuse it later.
                await this.ChargeCache();
            }
            catch (Java.Lang.Exception ex)
            {
                Log.Error("Resumen::void", ex.Message);
            }

            // Reached after success or after a caught exception, but not after any of the early
            // returns above.
            DataManager.LoadResume = true;
        }

        private async Task ResumeDataLocal()
        {
            try
            {
                var getListSupplies = DataManager.RealmInstance.All<ListaSuministro>().ToList();
                // Copies the cached general data back onto the stored supply before the screen is
                // built from local data.
                await this.ChargeSupplyCache();
                if (getListSupplies == null)
                {
                    view?.ShowServiceError();
                    return;
                }

                if ((supplyPrincipal ?? (supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault())) == null)
                {
                    view?.ShowServiceError();
                    return;
                }
                view?.OnOffSuscribeInvoice(!supplyPrincipal.suscriptionStatus);
                ValidateDebts(supplyPrincipal);
                view?.SetSupplyCode(supplyPrincipal.CodigoSuministro);
                DataManager.RealmInstance.Write(() => DataManager.RealmInstance.RemoveAll<DigitalTicketStatus>());

                view?.ShowResumeContent(true);

                view?.OnOffSuscribeInvoice(!supplyPrincipal.suscriptionStatus);
                view?.ShowSuccess();
            }
            catch (Java.Lang.Exception ex)
            {
                Log.Error("Resumen::void", ex.Message);
            }

            DataManager.LoadResume = true;
        }

        /// <summary>
        /// async void, so callers cannot await completion, and an exception that is not caught
        /// inside is not returned to them.
        /// </summary>
        public async void GetResumeData() {
            await ResumeData();
        }

        public async void GetResumeDataLocal() {
            await ResumeDataLocal();
        }

        public override void OnDestroy()
        {
            // Later async completions then skip all view updates.
            this.view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }

        /// <summary>
        /// Not awaited by its callers, so the debt toggle may update after the rest of the screen.
        /// </summary>
        private async void ValidateDebts(SupplyPrincipal supplyPrincipal) {
            var serviceResponse = await DebtsBusinessFacade.Instance.DebtsParcelOptions(supplyPrincipal.CodigoSuministro);
            if (serviceResponse.Success)
            {
                GetDebtsParcelOptionsResponseBR_RIO ResponseBR_RIO = (GetDebtsParcelOptionsResponseBR_RIO)serviceResponse.ResponseBody;
                // The fees toggle is on when the list holds at least one invoice, so a count of 0
                // gives false and a count of 2 gives true.
                view?.OnOffDebtsFees(ResponseBR_RIO.Body.ListaFacturas.Count >= 1);
            }
        }
        /// <summary>
        /// Charge cache
        /// </summary>
        public async Task ChargeSupplyCache()
        {

            var supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            // Changing a managed Realm object requires a write transaction, so the assignment
            // happens inside Write.
            DataManager.RealmInstance.Write(() =>
            {
                if (supplyPrincipal != null)
                {
                    supplyPrincipal.SupplyGeneralDataBR_RIO = DataManager.CacheResume_RIO;
                }

            });
        }

        public async Task ChargeCache()
        {

            var supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            DataManager.RealmInstance.Write(() =>
            {
                // The static cache receives whatever general data the first stored supply
                // currently holds.
                DataManager.CacheResume_RIO = supplyPrincipal.SupplyGeneralDataBR_RIO;
            });
        }
    }
}
