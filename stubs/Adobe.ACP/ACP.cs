// Stand-in for the Adobe Experience Platform (ACP) Android SDK facades the app's AdobeHelper calls
// (ACPCore, ACPAnalytics, ACPIdentity, ACPLifecycle, ACPSignal, ACPUserProfile). Nothing is sent:
// each call is recorded in ACPCore.Calls and written to the log (tag ACPCore), and callbacks are
// never called back.
using System.Collections.Generic;
using System.Linq;

namespace Com.Adobe.Marketing.Mobile
{
    public enum LoggingMode { Error, Warning, Debug, Verbose }

    public enum MobilePrivacyStatus { OptIn, OptOut, Unknown }

    public static class ACPCore
    {
        /// <summary>The calls the app made, in order ("TrackAction login {key=value, ...}").</summary>
        public static List<string> Calls { get; } = new List<string>();

        private static LoggingMode logLevel;
        private static Android.App.Application application;

        internal static void Record(string call, IDictionary<string, string> data = null)
        {
            var line = data == null ? call : call + " {" + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)) + "}";
            Calls.Add(line);
            Android.Util.Log.Debug("ACPCore", line);
        }

        public static LoggingMode LogLevel
        {
            get => logLevel;
            // The level is only stored and recorded here; in the SDK it sets how much the SDK
            // logs, while this stub filters nothing and logs each call at Debug.
            set { logLevel = value; Record("LogLevel " + value); }
        }

        public static Android.App.Application Application
        {
            get => application;
            set { application = value; Record("Application"); }
        }

        public static void SetWrapperType(WrapperType wrapperType) => Record("SetWrapperType " + (wrapperType?.ToString() ?? "null"));
        public static void SetPrivacyStatus(MobilePrivacyStatus privacyStatus) => Record("SetPrivacyStatus " + privacyStatus);
        public static void Start(IAdobeCallback callback) => Record("Start");
        public static void ConfigureWithAppID(string appId) => Record("ConfigureWithAppID " + appId);
        public static void TrackState(string state, IDictionary<string, string> contextData) => Record("TrackState " + state, contextData);
        public static void TrackAction(string action, IDictionary<string, string> contextData) => Record("TrackAction " + action, contextData);
        public static void LifecycleStart(IDictionary<string, string> additionalContextData) => Record("LifecycleStart", additionalContextData);
        public static void LifecyclePause() => Record("LifecyclePause");
    }

    public static class ACPAnalytics
    {
        public static void RegisterExtension() => ACPCore.Record("ACPAnalytics.RegisterExtension");
        /// <summary>
        /// Returns a fixed string, whereas the SDK reports the version of the extension in the
        /// build.
        /// </summary>
        public static string ExtensionVersion() => "1.2.9";
        public static void GetTrackingIdentifier(IAdobeCallback callback) => ACPCore.Record("ACPAnalytics.GetTrackingIdentifier");
    }

    public static class ACPIdentity
    {
        public static void RegisterExtension() => ACPCore.Record("ACPIdentity.RegisterExtension");
        public static void GetIdentifiers(IAdobeCallback callback) => ACPCore.Record("ACPIdentity.GetIdentifiers");
    }

    public static class ACPLifecycle
    {
        public static void RegisterExtension() => ACPCore.Record("ACPLifecycle.RegisterExtension");
    }

    public static class ACPSignal
    {
        public static void RegisterExtension() => ACPCore.Record("ACPSignal.RegisterExtension");
    }

    public static class ACPUserProfile
    {
        public static void RegisterExtension() => ACPCore.Record("ACPUserProfile.RegisterExtension");
    }
}
