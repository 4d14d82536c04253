/*
 * Runs the private zone's emergency and service flows through the app's screens, and checks the
 * cases, readings and mail that the in-process backend records. Each test starts the app logged
 * out and logs in through Login, which also checks that the home screen is reached. Helpers pull
 * the protocol out of the screen text and look it up among the backend cases. Dispose clears the
 * local session, supplies, municipalities and data manager, then drops every case added after the
 * count taken when the instance was built.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content.Res;
using Android.OS;
using AndroidHost;
using Common.functions;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// The private zone's emergencies and services on the Android stand-in against the backend: the
    /// outage report, reconnection, meter reading and the fraud report, from the bottom navigation
    /// (meter reading has no entry).
    /// Paulo's supply 52058830 and Ana's supply cut for debt (41099812) are theirs alone; the cases a
    /// test opens are removed afterwards.
    /// </summary>
    public class EmergencyServicesTests : IDisposable
    {
        private readonly Device device = new Device();
        /// <summary>
        /// The count is taken as the instance is built, before the device starts, so Dispose can
        /// cut Db.Cases back to it.
        /// </summary>
        private readonly int cases = Backend.Db.Cases.Count;

        public EmergencyServicesTests()
        {
            Preferences.Clear();
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.CleanupDataManager();
            Looper.MainLooper.Errors.Clear();
            // Only the app is started here; each test logs in as the customer its data needs.
            device.Start();
        }

        public void Dispose()
        {
            device.Dispose();
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            ValidationUtility.DeleteListSupply();
            // The municipalities delete is asynchronous; waiting on it keeps it from running into
            // the next test's start.
            ValidationUtility.DeleteMunicipalitiesList().Wait();
            ValidationUtility.CleanupDataManager();
            lock (Backend.Db.Gate)
                while (Backend.Db.Cases.Count > cases)
                    Backend.Db.Cases.RemoveAt(cases);
        }

        private void Login(string user, string password)
        {
            device.Execute("tap loginPersonButton");
            device.Execute("type emailEditText " + user);
            device.Execute("type passwordEditText " + password);
            device.Execute("tap loginButton");
            // Both accounts land on resumeFragment right after login, so a failed login stops the
            // test here.
            Assert.Equal("resumeFragment", device.Destination);
        }

        /// <summary>
        /// Takes the digits of the first "Protocolo: N" on the screen. With no such text it yields
        /// an empty string, which matches no case.
        /// </summary>
        private static string Protocol(string screen) => Regex.Match(screen, "\"Protocolo: (\\d+)\"").Groups[1].Value;

        /// <summary>
        /// A case counts only when protocol, supply and sub-cause all match, so a protocol shown
        /// for another supply or kind fails the check.
        /// </summary>
        private static bool CaseExists(string protocol, string supply, string kind)
        {
            lock (Backend.Db.Gate)
                return Backend.Db.Cases.Any(c => c["NumeroCaso"].ToString() == protocol && c["NumeroSuministro"].ToString() == supply && c["SubCausaBR"].ToString() == kind);
        }

        [Fact]
        public void OutageReportCreatesAnEmergencyCaseAndShowsItsProtocol()
        {
            Login("paulo.mendes@example.com", "Paulo@2024");
            device.Execute("tap emergencyMenuFragment");
            device.Execute("tap btnEmergencyReportLackLightMenu");
            Assert.Equal("reportNoLightMap", device.Destination);

            // Reason 1 and a free-text reference are the report's inputs; sending them opens a
            // "Falta de energia" case on supply 52058830.
            device.Execute("select report_no_light_reason 1");
            device.Execute("type report_no_light_input_reference Perto da praça");
            var screen = device.Execute("tap report_no_light_send_submit_button");

            Assert.Contains("\"Falta de luz registrada\"", screen);
            Assert.True(CaseExists(Protocol(screen), "52058830", "Falta de energia"));
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void ReconnectionOfACutSupplyCreatesItsCaseAndASupplyWithNoCutIsAlreadyInProgress()
        {
            Login("ana.souza@example.com", "Bradelia@2024");
            // This account's login opens a modal that must be closed before the menu can be
            // reached.
            device.Execute("tap closeModalLayout");
            device.Execute("tap emergencyMenuFragment");
            device.Execute("tap btnEmergencyReportRewiringMenu");
            // Item 1 is 41099812, the supply cut for debt, so the reconnection form opens.
            device.Execute("item supplies_rv 1");
            Assert.Equal("reconnectionFragment", device.Destination);
            device.Execute("select reconnection_type_dropdown 0");
            // The date field opens a picker dialog: its Edit field takes the date and Button1
            // confirms it.
            device.Execute("tap reconnection_date");
            device.Execute("type Edit 12/12/2026");
            device.Execute("tap Button1");
            device.Execute("type comment_text_view Portão azul");
            var screen = device.Execute("tap reconnection_send_button");

            Assert.Contains("\"Pedido realizado\"", screen);
            Assert.True(CaseExists(Protocol(screen), "41099812", "Religação"));

            device.Execute("tap finishProcess_primaryButton");
            device.Execute("tap emergencyMenuFragment");
            device.Execute("tap btnEmergencyReportRewiringMenu");
            // Supply 0 has no cut, so the screen says a request is already in progress instead of
            // opening the form.
            screen = device.Execute("item supplies_rv 0");
            Assert.Contains("\"Pedido em andamento\"", screen);
            Assert.Contains("\"Esta instalação não está cortada ou a religação já foi encaminhada.\"", screen);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        /// <summary>Meter reading is opened as its missing entry (ResumeFragment.NavigateToMeterReading) would.</summary>
        [Fact]
        public void MeterReadingIsSentAndAccepted()
        {
            Login("paulo.mendes@example.com", "Paulo@2024");
            // Navigation is posted to the main looper, and the following screen command lets that
            // turn run before the reading is typed.
            Looper.MainLooper.Post(() => device.NavController.Navigate(ResourceTable.IdOf("Id", "itemMeterReadingFragment")));
            device.Execute("screen");
            device.Execute("type meterReadingReport1EditText 12345678");
            device.Execute("tap meterReadingNextButton");
            var screen = device.Execute("tap primaryActionTextButton");

            Assert.Contains("\"Leitura enviada\"", screen);
            Assert.True(CaseExists(Protocol(screen), "52058830", "Autoleitura"));
            lock (Backend.Db.Gate)
                Assert.Equal(DateTime.Now.ToString("d/M/yyyy", CultureInfo.InvariantCulture), Backend.Db.Supply("52058830").supply["readings"][DateTime.Today.ToString("yyyyMM")]["FechaLectura"].ToString());
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void DeadlineQueryShowsTheOpenOutageProtocolAndItsDeadline()
        {
            Login("paulo.mendes@example.com", "Paulo@2024");
            device.Execute("tap emergencyMenuFragment");
            var screen = device.Execute("tap btnEmergencyDeadlineLackLineQuery");
            Assert.Equal("deadlineLackLightQueryFragment", device.Destination);
            Assert.Contains("\"Não identificamos falta de luz nem reclamação aberta para esta instalação.\"", screen);

            System.Text.Json.Nodes.JsonObject open;
            lock (Backend.Db.Gate)
                open = Backend.Db.NewCase("52058830", "Falta de energia", "Sem luz na rua", hoursToSolve: 4);
            // Closing the first result and opening the query again makes it ask the backend anew.
            device.Execute("tap finishProcess_primaryButton");
            device.Execute("tap emergencyMenuFragment");
            screen = device.Execute("tap btnEmergencyDeadlineLackLineQuery");

            Assert.Contains("Protocolo: " + open["NumeroCaso"] + ". Previsão de volta da energia: " + open["FechaEsperadaResolucion"] + ".", screen);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void DeadlineQueryOfASupplyCutForDebtShowsTheSuspension()
        {
            Login("ana.souza@example.com", "Bradelia@2024");
            device.Execute("tap closeModalLayout");
            device.Execute("tap emergencyMenuFragment");
            device.Execute("tap btnEmergencyDeadlineLackLineQuery");
            // Supply 1 is the one cut for debt, so the query shows the suspension instead of an
            // outage deadline.
            var screen = device.Execute("item supplies_rv 1");

            Assert.Equal("deadlineLackLightQueryFragment", device.Destination);
            Assert.Contains("\"O fornecimento desta instalação está suspenso. Pague as contas em aberto para pedir a religação.\"", screen);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void MeterReadingTellsEachRejectedReadingItsOwnText()
        {
            Login("paulo.mendes@example.com", "Paulo@2024");
            // The code opens meter reading from no screen: the test opens its destination.
            Looper.MainLooper.Post(() => device.NavController.Navigate(ResourceTable.IdOf("Id", "itemMeterReadingFragment")));
            device.Execute("screen");
            // Each bad reading shows its own field error as it is typed. "0123" is also short of
            // eight digits, yet it gets the leading-zero text, so that rule is checked first.
            foreach (var (reading, text) in new[] { ("1", "A leitura deve ter 8 dígitos."), ("", "Informe a leitura."), ("0123", "A leitura não pode começar com 0.") })
                Assert.Contains("[error: " + text + "]", device.Execute("type meterReadingReport1EditText " + reading));

            // Readings outside the range the backend expects open a message, and the secondary
            // action closes it so the next value can be tried. The primary action sends the
            // reading anyway, as the accepted-reading test does with 12345678.
            foreach (var (reading, text) in new[] { ("10000000", "abaixo"), ("12345678", "acima") })
            {
                device.Execute("type meterReadingReport1EditText " + reading);
                Assert.Contains("#messageTextView \"A leitura está " + text + " do esperado para esta instalação. Confira o número no medidor.\"", device.Execute("tap meterReadingNextButton"));
                device.Execute("tap secondaryActionTextButton");
            }
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void FraudInformationOpensFromTheReportAndBackReturnsToIt()
        {
            Login("paulo.mendes@example.com", "Paulo@2024");
            device.Execute("tap moreServicesFragment");
            device.Execute("tap reportBadPraticeRelativeLayout");
            // Option 0 leads to the fraud report. Its info link opens the explanation, and back
            // must return to the report, not to the options.
            device.Execute("select report_informations_await_text_view 0");
            device.Execute("tap report_options_next_app_compat_button");
            var screen = device.Execute("tap report_fraud_info_linear_layout");

            Assert.Equal("reportBadPraticeInfoFragment", device.Destination);
            Assert.Contains("\"Fraude de energia é mexer na rede ou no medidor para usar energia sem pagar por ela.\"", screen);
            device.Execute("back");
            Assert.Equal("reportFraudFragment", device.Destination);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void FraudReportIsSentByMail()
        {
            Login("paulo.mendes@example.com", "Paulo@2024");
            device.Execute("tap moreServicesFragment");
            device.Execute("tap reportBadPraticeRelativeLayout");
            device.Execute("select report_informations_await_text_view 0");
            device.Execute("tap report_options_next_app_compat_button");
            device.Execute("type report_fraud_address_edit_text Rua das Flores");
            device.Execute("type report_fraud_district_edit_text Centro");
            // The town is picked by its index in the autocomplete list.
            device.Execute("select report_fraud_town_autocomplete_text_view 1");
            device.Execute("tap report_fraud_app_compat_button");
            device.Execute("type report_fraud_more_info_edit_text Ligação direta no poste");
            device.Execute("check report_fraud_is_residence_yes");
            device.Execute("check report_fraud_summer_no");
            // The mail count is taken just before submitting, so the one new mail can be picked
            // out with Skip.
            int mails;
            lock (Backend.Db.Gate)
                mails = Backend.Db.Mails.Count;
            var screen = device.Execute("tap report_fraud_submit_app_compat_button");

            Assert.Contains("\"Denúncia enviada\"", screen);
            lock (Backend.Db.Gate)
            {
                var mail = Assert.Single(Backend.Db.Mails.Skip(mails));
                // The subject starts with the [RIO] prefix, and the body carries the address typed
                // earlier.
                Assert.StartsWith("[RIO] Denúncia de fraude de energia", mail["AsuntoCorreo"].ToString());
                Assert.Contains("Rua das Flores", mail["CuerpoCorreo"].ToString());
            }
            Assert.Empty(Looper.MainLooper.Errors);
        }
    }
}
