using System.Linq;
using Android.OS;
using AndroidHost;
using Com.Adobe.Marketing.Mobile;
using Common.functions;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// The analytics calls AdobeHelper makes from the app's own start: init and lifecycle from the
    /// launcher activity, the action tracked from the public home, and the pause when it closes.
    /// </summary>
    public class AnalyticsTests
    {
        [Fact]
        public void StartRecordsInitLifecycleAndTrackedAction()
        {
            Preferences.Clear();
            ValidationUtility.DeleteUserSession();
            Looper.MainLooper.Errors.Clear();
            ACPCore.Calls.Clear();
            using var device = new Device();

            device.Start();
            Assert.Equal(new[]
            {
                "SetWrapperType null", "Application",
                "ACPIdentity.RegisterExtension", "ACPSignal.RegisterExtension", "ACPUserProfile.RegisterExtension",
                "ACPLifecycle.RegisterExtension", "ACPAnalytics.RegisterExtension", "ACPAnalytics.GetTrackingIdentifier",
                "SetPrivacyStatus OptIn", "Start", "Application", "LifecycleStart",
            }, ACPCore.Calls);

            device.Execute("tap startButton");
            device.Execute("tap paymentBottomMenuLayout");
            Assert.Equal("TrackAction payment-start {page_lang=pt, layout=mobile, country_state=rio de janeiro, "
                         + "app_enviroment=prod, app_version=1.0.0, user_login_status=not logged}", ACPCore.Calls.Last());

            device.Dispose();
            Assert.Equal("LifecyclePause", ACPCore.Calls.Last());
            Assert.Empty(Looper.MainLooper.Errors);
        }
    }
}
