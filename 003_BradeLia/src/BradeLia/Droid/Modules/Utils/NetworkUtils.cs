using Plugin.Connectivity;

namespace BradeLia.Droid.Modules.Utils
{
    /// <summary>
    /// The device's network state.
    /// </summary>
    public static class NetworkUtils
    {
        public static bool IsConnected() => CrossConnectivity.Current.IsConnected;
    }
}
