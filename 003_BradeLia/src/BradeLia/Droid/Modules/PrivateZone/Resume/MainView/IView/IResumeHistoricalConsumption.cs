/*
 * Single callback that opens the historical consumption screen from this card.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Resume.MainView.IView
{
    public interface IResumeHistoricalConsumption
    {
        void NavigateToHistoricalConsumption();
    }
}
