/*
 * Outage view contract showing errors, suspension, unidentified outages, interruption or
 * scheduled-shutdown notices with date and time, or a message with protocol.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Emergency.DeadlineLackLight.IView
{
    public interface IDeadlineLackLightView
    {
        void ShowError();

        void ShowSuspension();

        void ShowLackLightNoIdentified();

        void ShowInterruptionMessage(string date, string time);

        void ShowScheduleShutdownMessage(string date, string time);

        void NavigateToSslAlert();
        void ShowMessage(string message, string protocol);
    }
}
