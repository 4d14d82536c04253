/*
 * Callbacks that open payment, with or without the supplies list, or the payment history.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Resume.MainView.IView
{
    public interface IResumeInfoDebtsContainer
    {
        void NavigateToPayment(bool showSuppliesList);
        void NavigateToHistoricalPayment();
    }
}
