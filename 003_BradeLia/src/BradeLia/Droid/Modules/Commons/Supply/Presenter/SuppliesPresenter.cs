/*
 * Loads a user's supply list, either by username or by a document number, and tells the view to
 * show an error, auto-select the single entry, or show the list. Both lookups go through
 * SupplyBusinessFacade, pass the response to SSLExceptionManagerCore first, and drop entries with
 * a repeated CodigoSuministro. OnSupplySelected then replaces the stored principal supply with the
 * chosen one and sets DataManager.LoadSupply before notifying the view. OnDestroy clears the view,
 * so every view call uses view?. and is skipped after destroy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bussines.Base;
using Bussines.Facade;
using Bussines.Facade.SupplyPrincipalFacade;
using Common.functions;
using Data.services.Result;
using BradeLia.Droid.Modules.Commons.Supply.IView;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.SSLExceptionManager;
using Xamarin.Essentials;
using Data.models.Home;
using Data.models.Response.Supply.Retrive;

namespace BradeLia.Droid.Modules.Commons.Supply.Presenter
{
    public class SuppliesPresenter : BasePresenter
    {
        ISuppliesFragmentView view;
        /// <summary>
        /// Blocks a second selection while the awaits in OnSupplySelected are still running, for
        /// example after a double tap.
        /// </summary>
        bool supplySelected = false;

        public SuppliesPresenter(ISuppliesFragmentView suppliesView) {
            this.view = suppliesView;
        }

        public override void OnDestroy()
        {
            this.view = null;
        }

        public override void ShowSslExceptionAlert() => view?.NavigateToSslAlert();

        public async void FindSupplies(string username, bool autoSelect)
        {
            // The second argument is false here and true in FindPublicSupplies; this is the only
            // difference between the two facade calls.
            ServiceResponse response = await SupplyBusinessFacade.Instance.Supply(username, false);

            // When the SSL check returns true, the lookup ends with ShowError and the response
            // body is not read.
            if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result) {
                view?.ShowError();
                return;
            }

            List<ListaSuministro> suppliesList = null;
            if (response.Success) {
                SuppliesResponse suppliesResponse = (SuppliesResponse)response.ResponseBody;
                // If the call failed, suppliesList stays null, and the empty-list branch below
                // then shows the error.
                suppliesList = HandleSuppliesDuplicate(suppliesResponse?.Body?.ListaSuministro);
            }

            // Caso a lista esteja vazia, solicita que o usuário adicione 1
            if (suppliesList == null || suppliesList.Count == 0)
                view?.ShowError();

            // Caso lista tenha apenas 1 e autoSelect esteja ativo, seleciona o primeiro por default
            else if (suppliesList.Count == 1 && autoSelect == true)
                view?.SetSelectedSupply(suppliesList.FirstOrDefault(), true);

            else
                view?.ShowSuppliesList(suppliesList);
        }

        public async void FindPublicSupplies(string documentNumber, bool autoSelect)
        {
            // Remove os charactes de cpf e cnpj dos números inseridos
            var cpfCleaned = documentNumber.Replace(".", "").Replace("-", "").Replace("/", "");
            // For example, "12.345.678/0001-90" becomes "12345678000190" before it is sent.
            var response = await SupplyBusinessFacade.Instance.Supply(cpfCleaned, true);
            
            // Unlike FindSupplies, a true result here returns without calling ShowError.
            if (SSLExceptionManagerCore.RetrieveResponse(response, this).Result)
                return;

            if (response.Success) {
                var suppliesResponse = (SuppliesResponse)response.ResponseBody;
                var suppliesList = HandleSuppliesDuplicate(suppliesResponse?.Body?.ListaSuministro);
                //Verifica se está vazio
                if (suppliesList == null || suppliesList.Count == 0) {
                    view?.ShowError();
                    return;
                }

                // Caso lista tenha apenas 1 e autoSelect esteja ativo, seleciona o primeiro por default
                if (suppliesList.Count == 1 && autoSelect == true)
                    view?.SetSelectedSupply(suppliesList.FirstOrDefault(), true);
                else
                    view?.ShowSuppliesList(suppliesList);
            }
            else
                view?.ShowError();
        }

        public async void OnSupplySelected(ListaSuministro supply)
        {
            // The flag is reset only after the view callback, so repeated taps during the awaits
            // are ignored.
            if (supplySelected)
                return;

            supplySelected = true;

            // The old principal supply is deleted before the new one is assigned, so the two
            // awaits must stay in this order.
            await ValidationUtility.DeleteSupplyPrincipal();
            await ValidationSupplyPrincipalBusinessFacade.Instance.AssignSupplyPrincipal(supply.CodigoSuministro);
            DataManager.LoadSupply = true;

            view?.OnSupplySelectedCallBack();

            supplySelected = false;
        }

        /// <summary>
        /// Keeps the first entry for each CodigoSuministro, in order of first appearance. For
        /// example, codes A, B, A become A (the first one), B. A null or empty input is returned as
        /// is.
        /// </summary>
        private List<ListaSuministro> HandleSuppliesDuplicate(List<ListaSuministro> listSupplies)
        {
            if (listSupplies == null || listSupplies.Count == 0) return listSupplies;


            return listSupplies
                       .GroupBy(x => x.CodigoSuministro)
                       .Select(x => x.FirstOrDefault())
                       .ToList();
        }
    }
}
