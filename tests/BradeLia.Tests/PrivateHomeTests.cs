/*
 * Logs in on a Device and checks the private home text, the switch to another supply, and the
 * supply nickname screen. The constructor resets preferences (keeping the onboarding flag), the
 * session and the supplies, clears looper errors, starts the device and types the credentials. It
 * leaves the login tap to each test, so one test can capture the screen that the login itself
 * returns. Dispose closes the device and removes the session, the account info and the supplies.
 */
using System;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using AndroidHost;
using Common.functions;
using Data.models.Home;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// The private home after a login on the Android stand-in against the backend: its content, the
    /// choice of another supply, and a supply's nickname.
    /// </summary>
    public class PrivateHomeTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own device.
        /// </summary>
        private readonly Device device = new Device();

        public PrivateHomeTests()
        {
            Preferences.Clear();
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.CleanupDataManager();
            Looper.MainLooper.Errors.Clear();
            device.Start();
            device.Execute("tap loginPersonButton");
            device.Execute("type emailEditText ana.souza@example.com");
            device.Execute("type passwordEditText Bradelia@2024");
        }

        public void Dispose()
        {
            device.Dispose();
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.CleanupDataManager();
        }

        [Fact]
        public void LoginShowsThePrincipalSupplyTheNameAndTheOpenDebts()
        {
            // The tap returns the screen right after the login, before the modal is closed.
            var screen = device.Execute("tap loginButton");

            Assert.Equal("resumeFragment", device.Destination);
            Assert.Contains("\"Olá Ana Paula, este é o resumo da sua instalação.\"", screen);
            Assert.Contains("#principalsupply_address \"Rua Voluntários Da Pátria, 190 - Apto 502 - Botafogo\"", screen);
            Assert.Contains("#principalsupply_clientcode_textview \"Instalação 41087345\"", screen);
            Assert.Contains("#resume_debts_multi_debts_amount_text_view \"R$425,96\"", screen);
            Assert.Contains("#resume_debts_multi_debts_quantity_text_view \"2 contas em aberto\"", screen);
            Assert.Contains("BottomNavigationView #bottomNavigationView", screen);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void ChoosingAnotherSupplyShowsItOnTheHome()
        {
            device.Execute("tap loginButton");
            // The modal shown after the login covers the home, so it is closed before the contract
            // container is tapped.
            device.Execute("tap closeModalLayout");

            device.Execute("tap component_contract_data_container");
            Assert.Equal("suppliesFragment", device.Destination);
            // Choosing row 1 makes that supply the principal one and returns to the home.
            var screen = device.Execute("item supplies_rv 1");

            Assert.Equal("resumeFragment", device.Destination);
            Assert.Contains("#principalsupply_clientcode_textview \"Instalação 41099812\"", screen);
            Assert.Contains("#resume_debts_multi_debts_quantity_text_view \"4 contas em aberto\"", screen);
            // Single also checks that exactly one SupplyPrincipal is stored, so switching replaced
            // the old record instead of adding a second one.
            Assert.Equal("41099812", DataManager.RealmInstance.All<SupplyPrincipal>().Single().CodigoSuministro);
            Assert.Empty(device.NavController.Unreached);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void RenamingASupplyShowsTheNewNameInTheList()
        {
            device.Execute("tap loginButton");
            device.Execute("tap closeModalLayout");

            // Nothing in the app opens the nickname screen: the test sets the selected supply and opens it as that entry would.
            Preferences.Set("CodigoSuministroSelecionado", "41087345");
            // The navigation is posted to the main looper rather than called directly, so it runs
            // in the loop's order. The "screen" command that follows reads its result.
            Looper.MainLooper.Post(() => device.NavController.Navigate(ResourceTable.IdOf("Id", "renameSuppliesFragment")));
            Assert.Contains("#supply_component_client \"N° de cliente 41087345\"", device.Execute("screen"));
            device.Execute("type renameSupplie Casa principal");
            var screen = device.Execute("tap renameButton");

            Assert.Equal("suppliesFragment", device.Destination);
            Assert.Contains("#supplyAddressTextViewTitulo \"Casa principal\"", screen);
            // The nickname is saved in preferences with the supply code as its key.
            Assert.Equal("Casa principal", Preferences.Get("41087345", ""));
            Assert.Empty(Looper.MainLooper.Errors);
        }
    }
}
