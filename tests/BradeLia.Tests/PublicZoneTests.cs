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
        public void AccessFormWithSeededDocumentAndSupplyReachesTheOutageReport()
        {
            device.Execute("tap ReportNoLightBottomMenuLayout");
            device.Execute("type documentSelector_documentNumber 11144477735");
            device.Execute("type supplyNumberEditText 63011290");
            var screen = device.Execute("tap publicAccessFormNextButton");
            Assert.Equal("publicAccessFormFragment", device.Destination);
            Assert.Contains("#txtContent \"CPF não identificado", screen);
            Assert.Contains("error: Confira o número da instalação.", screen);

            device.Execute("tap btnCancelar");
            device.Execute("type documentSelector_documentNumber 71460325826");
            screen = device.Execute("tap publicAccessFormNextButton");
            Assert.Equal("publicNoLightHomeFragment", device.Destination);
            Assert.Contains("\"Instalação 63011290\"", screen);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void FindMyInstallationSendsAndChecksACode()
        {
            device.Execute("tap ReportNoLightBottomMenuLayout");
            device.Execute("type documentSelector_documentNumber 24358190642");
            device.Execute("tap supplySearchButton");
            device.Execute("type searchInstallationUserNameEditText Rafael");
            var screen = device.Execute("tap searchInstallationUserNextButton");
            Assert.Equal("reg_step2", device.Destination);
            Assert.Contains("#contactTextView \"raxxx@example.com\"", screen);

            screen = device.Execute("item searchInstallationUserDataRecyclerView 0");
            Assert.Contains("#searchInstallationUserDataRadioButton [checked]", screen);
            device.Execute("tap searchInstallationUserSendButton");
            Assert.Equal("reg_step3", device.Destination);

            string code;
            lock (Backend.Db.Gate)
                code = Backend.Db.Codes["cliente:24358190642"]["code"].ToString();
            device.Execute("type searchInstallationSecurityCodeEditText " + (code == "000000" ? "111111" : "000000"));
            screen = device.Execute("tap searchInstallationSecurityCodeSendButton");
            Assert.Equal("reg_step3", device.Destination);
            Assert.Contains("Código de segurança inválido.", screen);

            device.Execute("type searchInstallationSecurityCodeEditText " + code);
            device.Execute("tap searchInstallationSecurityCodeSendButton");
            Assert.Equal("publicAccessFormFragment", device.Destination);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void PublicOutageReportCreatesACaseWithProtocolNumber()
        {
            device.Execute("tap ReportNoLightBottomMenuLayout");
            device.Execute("type documentSelector_documentNumber 52998224725");
            device.Execute("type supplyNumberEditText 41087345");
            device.Execute("tap publicAccessFormNextButton");
            device.Execute("tap ok_button");
            device.Execute("type reportNoLightNameEditText Ana");
            device.Execute("type reportNoLightLastNameEditText Souza");
            device.Execute("type reportNoLightPhoneEditText 21987654321");
            device.Execute("tap nextButton");
            device.Execute("tap primaryActionTextButton");
            device.Execute("select report_no_light_reason 0");
            device.Execute("type report_no_light_input_reference Em frente à padaria");
            var screen = device.Execute("tap report_no_light_send_submit_button");

            Assert.Equal("reportNoLightMap", device.Destination);
            var protocol = System.Text.RegularExpressions.Regex.Match(screen, "\"Protocolo: (\\d+)\"").Groups[1].Value;
            Assert.NotEmpty(protocol);
            lock (Backend.Db.Gate)
                Assert.Contains(Backend.Db.Cases, c => c["NumeroCaso"].ToString() == protocol && c["NumeroSuministro"].ToString() == "41087345");
            Assert.Empty(Looper.MainLooper.Errors);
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
