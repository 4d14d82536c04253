/*
 * Decides which year of historical consumption the view shows, reading the principal supply from
 * the Realm store through DataManager. CallServiceHistoricalConsumption refetches at most once
 * every 30 minutes and keeps a cached copy, which it puts back on the supply when the supply has
 * none. GetHistoricalConsumptionData then treats the first year group as the current year and the
 * second as one year ago. Tab clicks re-read the stored supply and push the chosen year's list, or
 * a no-data state, to the view.
 */
using System.Linq;
using Common.functions;
using Data.models.Response.Consumption.Retrieve;
using BradeLia.Droid.Modules.Commons.HistoricalTab;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.HistoricalConsumption.IView;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.HistoricalConsumption.Presenter
{
    public class HistoricalConsumptionPresenter : BasePresenter
    {
        private IHistoricalConsumptionView view;

        public HistoricalConsumptionPresenter(IHistoricalConsumptionView view)
        {
            this.view = view;
        }

        public async void CallServiceHistoricalConsumption()
        {
            var supplyPrincipal = DataManager.RealmInstance.All<Data.models.Home.SupplyPrincipal>().FirstOrDefault();
            if (supplyPrincipal == null)
            {
                this.view.ShowRetryError();
                return;
            }

            // A time throttle. After a refresh at 10:00, a call at 10:20 uses stored data and a
            // call at 10:31 fetches again. The timestamp is set before the await, so any call
            // within the next 30 minutes uses stored data whatever the fetch does.
            if (DataManager.RefreshHistoricalConsumption.AddMinutes(30d) < System.DateTime.Now)
            {
                DataManager.RefreshHistoricalConsumption = System.DateTime.Now;

                // The return value is ignored. The list is read back from the same supplyPrincipal
                // object afterward.
                await Bussines.Base.BusinessBase<Bussines.Facade.SupplyPrincipalFacade.SupplyPrincipalBusinessFacade>.Instance.GetHistoricalConsumption(supplyPrincipal.CodigoSuministro);

                // Realm only lets changes happen inside a Write transaction.
                DataManager.RealmInstance.Write(() =>
                {
                    DataManager.CacheConsumption_RIO = supplyPrincipal.ListHistoricalConsumptionsBR_RIO;
                });
            }
            else
            {
                // Inside the 30-minute window, puts the cached list back onto the supply if the
                // supply has none.
                if (supplyPrincipal.ListHistoricalConsumptionsBR_RIO == null)
                {
                    DataManager.RealmInstance.Write(() =>
                    {
                        supplyPrincipal.ListHistoricalConsumptionsBR_RIO = DataManager.CacheConsumption_RIO;
                    });
                }
            }

            // If there is still no list after the fetch or the restore, there is nothing to show.
            if (supplyPrincipal.ListHistoricalConsumptionsBR_RIO == null)
            {
                this.view?.ShowRetryError();
                return;
            }
          
            GetHistoricalConsumptionData();
        }

        public void GetHistoricalConsumptionData()
        {
            var supplyPrincipal = DataManager.RealmInstance.All<Data.models.Home.SupplyPrincipal>().FirstOrDefault();
            if (supplyPrincipal == null)
            {
                this.view.ShowRetryError();
                return;
            }
            var listSupply = DataManager.RealmInstance.All<Data.models.Home.ListaSuministro>().ToList();
            var filterSupply = listSupply.Find(item => item.CodigoSuministro == supplyPrincipal.CodigoSuministro);

            if (filterSupply == null)
            {
                this.view.ShowRetryError();
                return;
            }
                
            // HistoricalByYear is read by position: element 0 is the current year and element 1 is
            // one year ago.
            var currentYearConsumptions = supplyPrincipal.ListHistoricalConsumptionsBR_RIO?.HistoricalByYear?.FirstOrDefault()?.ListConsumption?.ToList();
            var oneYearAgoConsumptions = supplyPrincipal.ListHistoricalConsumptionsBR_RIO?.HistoricalByYear?.Skip(1).FirstOrDefault()?.ListConsumption?.ToList();

            // Retry is shown only when the current year is missing or empty and the previous year
            // is missing. For example, a current year with 0 items and a previous year present
            // falls through and selects ONE_YEAR_AGO.
            if ((currentYearConsumptions == null || currentYearConsumptions.Count == 0) && oneYearAgoConsumptions == null)
            {
                this.view.ShowRetryError();
                return;
            }
            
            var tabSelected = (currentYearConsumptions?.Count > 0) ? HistoricalTab.CURRENT_YEAR : HistoricalTab.ONE_YEAR_AGO;

            view.SetTabSelected(tabSelected);
            view.ShowHistoricalConsumption(currentYearConsumptions?.Count > 0 ? currentYearConsumptions : oneYearAgoConsumptions);
        }

        /// <summary>
        /// Ignores a click on the tab already shown. Otherwise it pushes that year's data and
        /// records the tab, and SetTabSelected also moves the tab layout.
        /// </summary>
        public void OnTabClicked(HistoricalTab tab)
        {
            if (view.GetCurrentTab().Equals(tab))
                return;

            if (tab.Equals(HistoricalTab.CURRENT_YEAR))
            {
                ShowCurrentYear();
                view.SetTabSelected(HistoricalTab.CURRENT_YEAR);
            }
            else
            {
                ShowOneYearAgo();
                view.SetTabSelected(HistoricalTab.ONE_YEAR_AGO);
            }
        }

        /// <summary>
        /// Re-reads the supply from Realm instead of keeping a reference. A missing or empty second
        /// year group shows the no-data state, not the retry state.
        /// </summary>
        private void ShowOneYearAgo()
        {
            var supplyPrincipal = DataManager.RealmInstance.All<Data.models.Home.SupplyPrincipal>().FirstOrDefault();
            var oneYearAgoConsumptions = supplyPrincipal.ListHistoricalConsumptionsBR_RIO?.HistoricalByYear?.Skip(1).FirstOrDefault()?.ListConsumption?.ToList();
            if (oneYearAgoConsumptions == null || oneYearAgoConsumptions.Count == 0)
            {
                this.view.ShowNoDataError();
                return;
            }
              
            this.view.ShowHistoricalConsumption(oneYearAgoConsumptions);

        }

        /// <summary>
        /// Same as ShowOneYearAgo but for the first year group, with null checks on the supply and
        /// the view.
        /// </summary>
        private void ShowCurrentYear()
        {
            var supplyPrincipal = DataManager.RealmInstance.All<Data.models.Home.SupplyPrincipal>().FirstOrDefault();
            var currentYearConsumptions = supplyPrincipal?.ListHistoricalConsumptionsBR_RIO?.HistoricalByYear?.FirstOrDefault()?.ListConsumption?.ToList();
            if (currentYearConsumptions == null || currentYearConsumptions.Count == 0)
            {
                this.view?.ShowNoDataError();
                return;
            }
             
            this.view?.ShowHistoricalConsumption(currentYearConsumptions);
        }

        public override void OnDestroy()
        {
        }

        /// <summary>
        /// Sends the view to its SSL alert screen.
        /// </summary>
        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
