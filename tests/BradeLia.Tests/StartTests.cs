/*
 * Checks how the app starts on a Device: a first start goes through onboarding to the public home,
 * and a start with a stored session reaches the private home without the login form. Unlike the
 * other test classes, the constructor leaves the onboarding flag unset and starts no device. Each
 * test creates its own Device with using, so it is disposed when the test ends. Dispose removes
 * the session, the supplies and the data manager state.
 */
using System;
using System.Linq;
using Android.OS;
using AndroidHost;
using Common.functions;
using Data.models.Session;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// The start of the app on the Android stand-in: splash, onboarding, public home and the
    /// stored-session check.
    /// </summary>
    public class StartTests : IDisposable
    {
        public StartTests()
        {
            // Preferences are cleared without setting flagOnboarding, so a new start shows the
            // onboarding.
            Preferences.Clear();
            ValidationUtility.DeleteUserSession();
            Looper.MainLooper.Errors.Clear();
        }

        public void Dispose()
        {
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.CleanupDataManager();
        }

        [Fact]
        public void FirstStartShowsOnboardingThenPublicHomeAndKeepsTheFlag()
        {
            using var device = new Device();

            var screen = device.Start();
            Assert.Equal("onBoardingFragment", device.Destination);
            Assert.Contains("\"Sua conta na mão\"", screen);

            screen = device.Execute("tap startButton");
            Assert.Equal("publicHomeFragment", device.Destination);
            Assert.Contains("#loginPersonButton", screen);
            Assert.Contains("\"Pagar conta\"", screen);
            // Tapping start stores the flag, and the second Start below relies on it to skip the
            // onboarding.
            Assert.True(Preferences.Get("flagOnboarding", false));

            // Back on the public home leaves the app; the next start skips the onboarding.
            Assert.Equal("(app closed)", device.Execute("back"));
            // The same device is started again after the app closed, so the flag saved above
            // decides where it lands.
            device.Start();
            Assert.Equal("publicHomeFragment", device.Destination);
            device.Execute("back");
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void StartWithStoredValidSessionGoesThroughValidateSessionToThePrivateHome()
        {
            // The session is written before the device starts, with an automatic logoff one hour
            // ahead, so the start-up check finds a valid stored session.
            DataManager.RealmInstance.Write(() => DataManager.RealmInstance.Add(new UserSession
            {
                Username = "ana.souza@example.com",
                Password = "Senha@123",
                AutomaticLogoff = DateTimeOffset.Now.AddHours(1),
            }));
            using var device = new Device();

            device.Start();

            Assert.Equal("resumeFragment", device.Destination);
            // Reaching the home sets DataManager.LoginSilent, which shows that the login ran
            // without the form.
            Assert.True(DataManager.LoginSilent);
            Assert.Empty(Looper.MainLooper.Errors);
        }
    }
}
