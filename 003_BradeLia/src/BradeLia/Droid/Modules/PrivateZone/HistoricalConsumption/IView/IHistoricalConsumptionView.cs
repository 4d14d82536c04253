/*
 * Consumption history view contract: it shows a GetHistoricalConsumptionsListaBR_RIO list or
 * no-data and retry errors, can hide the tabs, and reads or sets the current HistoricalTab.
 */
using System.Collections.Generic;
using Data.models.Response.Consumption.Retrieve;
using BradeLia.Droid.Modules.Commons.HistoricalTab;

namespace BradeLia.Droid.Modules.PrivateZone.HistoricalConsumption.IView
{
    public interface IHistoricalConsumptionView
    {
        void ShowNoDataError();
        void ShowRetryError();
        void HideTabsLayout();
        void ShowHistoricalConsumption(List<GetHistoricalConsumptionsListaBR_RIO> historicalConsumptionList);
        HistoricalTab GetCurrentTab();
        void SetTabSelected(HistoricalTab tabSelected);
        void NavigateToSslAlert();
    }
}
