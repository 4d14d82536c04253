/*
 * Consumption history view. The caller reads and sets the selected HistoricalTab, pushes the
 * consumption list, hides the tabs, or shows a no-data or retry error.
 */
using System.Collections.Generic;
using Data.models.Response.Consumption.Retrieve;
using JallaRix.Droid.Modules.Commons.HistoricalTab;

namespace JallaRix.Droid.Modules.PrivateZone.HistoricalConsumption.IView
{
    public interface IHistoricalConsumptionView
    {
        void ShowNoDataError();
        void ShowRetryError();
        void HideTabsLayout();
        void ShowHistoricalConsumption(List<GetHistoricalConsumptionsListaBR_TORNERO> historicalConsumptionList);
        HistoricalTab GetCurrentTab();
        void SetTabSelected(HistoricalTab tabSelected);
        void NavigateToSslAlert();
    }
}
