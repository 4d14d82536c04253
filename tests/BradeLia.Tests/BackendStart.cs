using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BradeLia.Tests
{
    /// <summary>
    /// Starts the backend stand-in once for the whole test run, on a free loopback port, and points
    /// BRADELIA_BACKEND_URL at it before anything reads ServicesConstants.
    /// </summary>
    internal static class BackendStart
    {
        [ModuleInitializer]
        internal static void Start()
        {
            var backend = Backend.Program.Start(new[] { "--urls", "http://127.0.0.1:0" });
            Environment.SetEnvironmentVariable("BRADELIA_BACKEND_URL", backend.Urls.First());
        }
    }
}
