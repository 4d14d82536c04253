/*
 * Requests protocols for the first stored supply with the typed case number. It reports the
 * outcome to the search view: the first result when there is one, and the no-results panel when
 * there is none. A missing supply or a failed response is also shown as no results rather than as
 * an error.
 */
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.Response.Case.Retrieve;
using Data.models.Response.Document;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.SearchByProtocol.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using System.Collections.Generic;
using System.Linq;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.SearchByProtocol.Presenter
{
    public class SearchByProtocolPresenter : BasePresenter
    {
        private ISearchByProtocolView view;
        /// <summary>
        /// Private and static; it is written and read only inside SearchProtocol.
        /// </summary>
        private static List<CaseRetrieveListaBR_RIO> protocolList;

        public SearchByProtocolPresenter(ISearchByProtocolView view)
        {
            this.view = view;
        }

        public async void SearchProtocol(string caseNumber)
        {
            var supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            if (supply == null)
            {
                // A missing supply is shown as no results, not as an error.
                view?.OnOffNoResultsFoundView(true);
                return;

            }

            ServiceResponse serviceResponse = await BusinessBase<CaseBusinessFacade>.Instance.GetRequests(GetSupplyCode(), supply.Username, caseNumber);

            // When the SSL manager reports true, it returns without updating the view.
            if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
            {
                return;
            };

            if (serviceResponse.Success)
            {
                var response = (CaseRetrieveResponseBR_RIO)serviceResponse.ResponseBody;
                protocolList = new List<CaseRetrieveListaBR_RIO>();
                protocolList = response.Body.Resultado;
                // For example, zero results shows the no-results panel. Two results shows only the
                // first one's details.
                view?.OnOffNoResultsFoundView(protocolList.Count.Equals(0));
                if (protocolList.Count > 0)
                {
                    view?.ShowProtocolDetail(protocolList.FirstOrDefault());
                }
            }
            else
            {
                view?.OnOffNoResultsFoundView(true);
            }
        }

        private string GetSupplyCode()
        {
           return DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault().CodigoSuministro;
        }

        public override void OnDestroy()
        {
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
