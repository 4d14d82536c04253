using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android.OS;
using AndroidHost;
using BradeLia.Droid.Modules.PrivateZone.Reading.MeterReading.Fragment;
using Common.functions;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// The private zone's emergencies and services on the Android stand-in against the backend: the
    /// outage report, reconnection, meter reading and the fraud report, from the bottom navigation
    /// (meter reading has no entry).
    /// Paulo's supply 52058830 and Ana's supply cut for debt (41099812) are theirs alone.
    /// </summary>
    public class EmergencyServicesTests : IDisposable
    {
        private readonly Device device = new Device();

        public EmergencyServicesTests()
        {
            Preferences.Clear();
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.CleanupDataManager();
            Looper.MainLooper.Errors.Clear();
            device.Start();
        }

        public void Dispose()
        {
            device.Dispose();
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.DeleteMunicipalitiesList().Wait();
            ValidationUtility.CleanupDataManager();
        }

        private void Login(string user, string password)
        {
            device.Execute("tap loginPersonButton");
            device.Execute("type emailEditText " + user);
            device.Execute("type passwordEditText " + password);
            device.Execute("tap loginButton");
            Assert.Equal("resumeFragment", device.Destination);
        }

        private static string Protocol(string screen) => Regex.Match(screen, "\"Protocolo: (\\d+)\"").Groups[1].Value;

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
            device.Execute("tap closeModalLayout");
            device.Execute("tap emergencyMenuFragment");
            device.Execute("tap btnEmergencyReportRewiringMenu");
            device.Execute("item supplies_rv 1");
            Assert.Equal("reconnectionFragment", device.Destination);
            device.Execute("select reconnection_type_dropdown 0");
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
            screen = device.Execute("item supplies_rv 0");
            Assert.Contains("\"Pedido em andamento\"", screen);
            Assert.Contains("\"Esta instalação não está cortada ou a religação já foi encaminhada.\"", screen);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        /// <summary>Meter reading is opened as its missing entry (ResumeFragment.NavigateToMeterReading) would.</summary>
        [Fact]
        public void MeterReadingIsSentAndAcceptedAndARejectedValueShowsItsMessage()
        {
            Login("paulo.mendes@example.com", "Paulo@2024");
            Looper.MainLooper.Post(() => device.NavController.Navigate(Android.Content.Res.ResourceTable.IdOf("Id", "itemMeterReadingFragment")));
            device.Execute("screen");
            var screen = device.Execute("type meterReadingReport1EditText 01234567");
            Assert.Contains("error: " + Platform.AppContext.GetString((int)StatusInputs.START_WITH_0) + "]", screen);
            Assert.Contains("#meterReadingNextButton \"Enviar leitura\" [disabled]", screen);

            device.Execute("type meterReadingReport1EditText 12345678");
            device.Execute("tap meterReadingNextButton");
            screen = device.Execute("tap primaryActionTextButton");

            Assert.Contains("\"Leitura enviada\"", screen);
            Assert.True(CaseExists(Protocol(screen), "52058830", "Autoleitura"));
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
            device.Execute("select report_fraud_town_autocomplete_text_view 1");
            device.Execute("tap report_fraud_app_compat_button");
            device.Execute("type report_fraud_more_info_edit_text Ligação direta no poste");
            device.Execute("check report_fraud_is_residence_yes");
            device.Execute("check report_fraud_summer_no");
            int mails;
            lock (Backend.Db.Gate)
                mails = Backend.Db.Mails.Count;
            var screen = device.Execute("tap report_fraud_submit_app_compat_button");

            Assert.Contains("\"Denúncia enviada\"", screen);
            lock (Backend.Db.Gate)
            {
                var mail = Assert.Single(Backend.Db.Mails.Skip(mails));
                Assert.StartsWith("[RIO] Denúncia de fraude de energia", mail["AsuntoCorreo"].ToString());
                Assert.Contains("Rua das Flores", mail["CuerpoCorreo"].ToString());
            }
            Assert.Empty(Looper.MainLooper.Errors);
        }
    }
}
