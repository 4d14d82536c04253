/*
 * Supplies the town names for the first fraud report step. It reads them from the local Realm
 * store and, when the store is empty, first fetches them from the municipalities service and saves
 * them. A service failure ends in an empty list, with the view told to show an error. The view is
 * told of success only when at least one name is available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BradeLia.Droid.Modules.Core;
using Common.functions;
using Data.services.Result;
using Bussines.Facade;
using Data.models.Response.Client;
using Bussines.Base;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportFraud.Presenter
{
    public class ReportFraudPresenter : BasePresenter
    {
        private IReportFraudView _view;

        public ReportFraudPresenter(IReportFraudView view)
        {
            this._view = view;
        }

        /// <summary>
        /// Example: with 0 cached rows and a failing service, nothing is saved, an empty array is
        /// returned and GetTownSucess is not called.
        /// </summary>
        internal async Task<string[]> GetTowns()
        {
            string[] items = new string[0];
            items = DataManager.RealmInstance.All<MunicipalitiesList>().ToList().Select(x => x.Descripcion).ToArray();

            if (items.Count() == 0)
            {
                items = this.SaveDBListMunicipalities(await this.GetMunicipalitiesList());
            }

            if (items.Count() > 0)
            {
                _view.GetTownSucess();
            }

            return items;
        }

        private async Task<List<MunicipalitiesList>> GetMunicipalitiesList()
        {
            ServiceResponse serviceResponse = await BusinessBase<ClienteBusinessFacade>.Instance.GetMunicipalities();

            if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
                return new List<MunicipalitiesList>();


            // Returning an empty list lets GetTowns continue without writing anything to the
            // store.
            if (!serviceResponse.Success)
            {
                _view.ShowError();
                return new List<MunicipalitiesList>();
            }

            MunicipalitiesBody listaMunicipios =
                (serviceResponse.ResponseBody as MunicipalitiesResponse).Body;
            return listaMunicipios.ListaMunicipios;
        }

        /// <summary>
        /// Each item is added in its own write transaction, copying only the code and description.
        /// The returned names are re-read from the store, so they include any rows already there.
        /// </summary>
        private string[] SaveDBListMunicipalities(IList<MunicipalitiesList> listaMunicipios)
        {
            foreach (var item in listaMunicipios)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.RealmInstance.Add(new MunicipalitiesList()
                    {
                        Codigo = item.Codigo,
                        Descripcion = item.Descripcion
                    }, false);
                });
            }
            return DataManager.RealmInstance.All<MunicipalitiesList>().ToList().Select(x => x.Descripcion).ToArray();
        }

        public override void OnDestroy()
        {
            _view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            _view?.NavigateToSslAlert();
        }
    }
}
