/*
 * Consumption chart view contract that switches among loading, content and retry-error states and
 * takes the historical consumption list to display.
 */
using System.Collections.Generic;
using Data.models.Response.Consumption.Retrieve;

namespace BradeLia.Droid.Modules.PrivateZone.Chart.IView
{
    public interface IResumeChartView
    {
        void ShowChartContent();

        void ShowLoading();

        void ShowRetryError();

        void SetHistoricalConsumptionList(
            List<GetHistoricalConsumptionsListaBR_RIO> historicalConsumptionList);

        void NavigateToSslAlert();
    }
}
