/*
 * Single callback that lets the chart open the historical consumption screen.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Resume.MainView.IView
{
    public interface IResumeChart
    {
        void NavigateToHistoricalConsumption();
    }
}
