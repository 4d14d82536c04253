// Stand-in for Xam.Plugin.Connectivity (not served here): IsConnected reads this machine's network state.
using System.Linq;
using System.Net.NetworkInformation;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
    }
}

namespace Plugin.Connectivity
{
    using Plugin.Connectivity.Abstractions;

    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new MachineConnectivity();

        private class MachineConnectivity : IConnectivity
        {
            // The loopback interface counts: the app's backend runs on this machine.
            public bool IsConnected => NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up);
        }
    }
}
