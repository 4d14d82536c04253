/*
 * Callbacks the options card uses to open invoice, payment and consumption history, the no-light
 * report and meter reading.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Resume.MainView.IView
{
    public interface IResumeOptionsContainer
    {
        void NavigateToHistoricalInvoice();
        void NavigateToHistoricalPayment();
        void NavigateToReportNoLight();
        void NavigateToMeterReading();
        void NavigateToHistoricalConsumption();
    }
}
