/*
 * Reconnection view contract; its nested Request enum lists Ok, Active, Existing and Failure,
 * numbered 0 to 3, and finishing passes a ReconnectionConfig.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Emergency.Reconnection.IView
{
    public interface IReconnectionView
    {
        void NavigateToFinishProcess(ReconnectionConfig config);
        void ShowError();
        void ShowServiceOtherCode();
        void ShowReconnectionData();
        void NavigateToSslAlert();

        public enum Request
        {
            Ok,
            Active,
            Existing,
            Failure
        }
    }
}
