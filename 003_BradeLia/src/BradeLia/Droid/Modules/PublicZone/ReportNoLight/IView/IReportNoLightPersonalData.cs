/*
 * Contract between the no-light personal-data screen and its logic. It has getters for name, last
 * name and phone, a button state with an optional error message, and outcome messages and
 * navigation.
 */
namespace BradeLia.Droid.Modules.PublicZone.ReportNoLight.IView
{
    public interface IReportNoLightPersonalData
    {
        string GetName();
        string GetLastName();
        string GetPhone();
        void ChangeStatusButton(bool enableButton, string errorMessage = null);
        void ShowFinishProcess(string title, string firstMessage, string secondMessage);
        void ShowSuccessState();
        void ShowInfoDialog();
        void ShowSuspension();
        void ShowLackLightNoIdentified();
        void ShowInterruptionMessage(string date, string time);
        void ShowScheduleShutdownMessage(string date, string time);
        void NavigateToSslAlert();
    }
}
