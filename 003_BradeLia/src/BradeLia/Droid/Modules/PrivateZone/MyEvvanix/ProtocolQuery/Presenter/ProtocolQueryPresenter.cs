/*
 * Fetches the protocols for the first stored supply with an empty case number, caches them in a
 * static list and filters that list for the view. The cache is static, so every instance of this
 * presenter shares it. It is replaced on each successful fetch and emptied only by ClearList.
 */
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.models.Home;
using Data.models.Response.Case.Retrieve;
using Data.models.Response.Document;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.IView;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using System.Collections.Generic;
using System.Linq;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.ProtocolQuery.Presenter
{
    public class ProtocolQueryPresenter : BasePresenter
    {
        private IProtocolQuery view;
        /// <summary>
        /// Shared across instances: a new presenter filters whatever list the last successful
        /// GetProtocolList stored.
        /// </summary>
        private static List<CaseRetrieveListaBR_RIO> protocolList;

        public ProtocolQueryPresenter(IProtocolQuery view)
        {
            this.view = view;
        }

        public async void GetProtocolList()
        {
            // With no stored supply, the request is never sent and the view shows its error state.
            var supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            if (supply == null)
            {
                view?.Error();
                return;
            }

            // The empty third argument is where SearchByProtocolPresenter passes a case number.
            ServiceResponse serviceResponse = await BusinessBase<CaseBusinessFacade>.Instance.GetRequests(GetSupplyCode(), supply.Username, "");

            // When the SSL manager reports true, it returns without calling Success or Error on
            // the view.
            if (SSLExceptionManagerCore.RetrieveResponse(serviceResponse, this).Result)
            {
                return;
            };

            if (serviceResponse.Success)
            {
                var response = (CaseRetrieveResponseBR_RIO)serviceResponse.ResponseBody;
                protocolList = new List<CaseRetrieveListaBR_RIO>();
                // The cache is set to the response's Resultado list, replacing the empty list made
                // just above.
                protocolList = response.Body.Resultado;
                // The list is handed over before Success switches the view-state component to its
                // success state.
                view?.SetProtocolList(protocolList);
                view?.Success();
            }
            else
            {
                view?.Error();
            }
        }

        private string GetSupplyCode()
        {
            return DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault().CodigoSuministro;
        }

        public override void OnDestroy()
        {
        }

        /// <summary>
        /// Filters the cached list. Slashes become dashes so a date typed as 01/02 also matches
        /// 01-02. Only the status and reason are upper-cased on both sides; the date and case
        /// number are matched as they are.
        /// </summary>
        public List<CaseRetrieveListaBR_RIO> FilterProtocols(string input)
        {
            // Trim is applied at each comparison rather than here. For example, " pend" becomes "
            // PEND" and is compared as "PEND". The case number is compared against this
            // upper-cased input, so a lower-case letter in a stored case number never matches.
            input = input.Replace('/', '-').ToUpper();

            var result = protocolList.Where(protocol =>
            (protocol.Estado != null && protocol.Estado.ToUpper().Contains(input.Trim()))
            || (protocol.FechaCreacion != null && protocol.FechaCreacion.Contains(input.Trim()))
            || (protocol.NumeroCaso != null && protocol.NumeroCaso.Contains(input.Trim()))
            || (protocol.SubCausaBR != null && protocol.SubCausaBR.ToUpper().Contains(input.Trim()))).ToList();
            // An empty result switches the screen to its no-results panel before the list is
            // returned.
            view?.OnOffNoResultsFoundView(result.Count.Equals(0));
            return result;
        }

        public void ClearList()
        {
            // Because the field is static, this empties the cache for every instance.
            protocolList = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
