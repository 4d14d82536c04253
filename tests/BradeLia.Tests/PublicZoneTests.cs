using System;
using Android.OS;
using AndroidHost;
using Common.functions;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// The public zone on the Android stand-in, from the entries of the public home: access form,
    /// find my installation, payment locations and the outage report.
    /// </summary>
    public class PublicZoneTests : IDisposable
    {
        private readonly Device device = new Device();

        public PublicZoneTests()
        {
            Preferences.Clear();
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            Looper.MainLooper.Errors.Clear();
            device.Start();
        }

        public void Dispose()
        {
            device.Dispose();
            Preferences.Clear();
        }

        [Fact]
        public void PaymentLocationsListTheBackendPoints()
        {
            device.Execute("tap getPaymentLocationBottomMenuLayout");
            var screen = device.Execute("tap paymentLocationsLayout");
            Assert.Equal("paymentLocationsFragment", device.Destination);
            Assert.Contains("[choices: 0 Niterói | 1 Rio de Janeiro]", screen);

            device.Execute("select autoCompleteTextView2 1");
            device.Execute("select autoCompleteBairro 0");
            screen = device.Execute("select autoCompleteEndereco 0");
            Assert.Contains("#textPontoNome \"Lotérica Sorte Grande Rua São Clemente, 98 Botafogo Lotérica\"", screen);
            Assert.Empty(Looper.MainLooper.Errors);
        }
    }
}
