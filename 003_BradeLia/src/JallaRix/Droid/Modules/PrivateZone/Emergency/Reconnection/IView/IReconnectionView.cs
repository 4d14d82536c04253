/*
 * Reconnection view with a nested Request enum whose states run from Ok = 0 through Active and
 * Existing to Failure = 3.
 */
namespace JallaRix.Droid.Modules.PrivateZone.Emergency.Reconnection.IView
{
    public interface IReconnectionView
    {
        void NavigateToFinishProcess(ReconnectionConfig config);
        void ShowError();
        void ShowServiceOtherCode();
        void ShowReconnectionData();

        public enum Request
        {
            Ok,
            Active,
            Existing,
            Failure,
        }
    }
}
