/*
 * Power loss deadline view. It shows a suspension, an unidentified loss, an interruption or a
 * planned shutdown with date and time as text, or a message with a protocol.
 */
namespace JallaRix.Droid.Modules.PrivateZone.Emergency.DeadlineLackLight.IView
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
