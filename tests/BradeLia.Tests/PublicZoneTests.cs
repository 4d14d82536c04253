/*
 * Exercises the entries of the public home without a login, against the backend seed: the access
 * form, finding an installation by document with a security code, paying a bill, outage notices
 * and reports, and payment locations. The constructor clears preferences, sets the onboarding
 * flag, deletes the session, clears looper errors and starts the device, so each test opens on the
 * public home. Dispose closes the device and clears preferences again. OutageNotice is the shared
 * path through the report entry's access form and returns the screen after its next button.
 */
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
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own device.
        /// </summary>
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
            // This document is not found: the form stays open with a notice and an error on the
            // installation field.
            var screen = device.Execute("tap publicAccessFormNextButton");
            Assert.Equal("publicAccessFormFragment", device.Destination);
            Assert.Contains("#txtContent \"CPF não identificado", screen);
            Assert.Contains("error: Confira o número da instalação.", screen);

            // Only the document is typed again after Cancel. The installation number typed earlier
            // is still expected to be in the form.
            device.Execute("tap btnCancelar");
            device.Execute("type documentSelector_documentNumber 71460325826");
            screen = device.Execute("tap publicAccessFormNextButton");
            Assert.Equal("publicNoLightHomeFragment", device.Destination);
            Assert.Contains("\"Instalação 63011290\"", screen);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void FindMyInstallationChecksACodeThenListsTheDocumentsInstallationsForTheReport()
        {
            device.Execute("tap ReportNoLightBottomMenuLayout");
            device.Execute("type documentSelector_documentNumber 52998224725");
            device.Execute("tap supplySearchButton");
            device.Execute("type searchInstallationUserNameEditText Ana");
            var screen = device.Execute("tap searchInstallationUserNextButton");
            // The contact that will receive the code is shown masked.
            Assert.Equal("reg_step2", device.Destination);
            Assert.Contains("#contactTextView \"anxxxxxxx@example.com\"", screen);

            // Choosing row 0 checks its radio button, and the send button needs that choice to
            // reach reg_step3.
            screen = device.Execute("item searchInstallationUserDataRecyclerView 0");
            Assert.Contains("#searchInstallationUserDataRadioButton [checked]", screen);
            device.Execute("tap searchInstallationUserSendButton");
            Assert.Equal("reg_step3", device.Destination);

            string code;
            // The backend stores the code under "cliente:" plus the document, and reading it under
            // Db.Gate keeps Db access inside its lock.
            lock (Backend.Db.Gate)
                code = Backend.Db.Codes["cliente:52998224725"]["code"].ToString();
            // The wrong code is chosen to differ from the real one for sure: 111111 when the real
            // code is 000000, otherwise 000000.
            device.Execute("type searchInstallationSecurityCodeEditText " + (code == "000000" ? "111111" : "000000"));
            screen = device.Execute("tap searchInstallationSecurityCodeSendButton");
            Assert.Equal("reg_step3", device.Destination);
            Assert.Contains("Código de segurança inválido.", screen);

            device.Execute("type searchInstallationSecurityCodeEditText " + code);
            screen = device.Execute("tap searchInstallationSecurityCodeSendButton");
            // With the right code the document's installations are listed.
            Assert.Equal("suppliesFragment", device.Destination);
            Assert.Contains("\"Instalação 41099812\"", screen);

            // Row 0 opens the outage map for 41087345, and back from the map leads to the public
            // home.
            screen = device.Execute("item supplies_rv 0");
            Assert.Equal("reportNoLightMap", device.Destination);
            Assert.Contains("\"Instalação 41087345\"", screen);
            device.Execute("back");
            Assert.Equal("publicHomeFragment", device.Destination);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void PublicPayBillListsTheSupplysOpenBillsAndGoesOnToThePaymentMethods()
        {
            device.Execute("tap paymentBottomMenuLayout");
            device.Execute("type documentSelector_documentNumber 52998224725");
            device.Execute("type supplyNumberEditText 41087345");
            var screen = device.Execute("tap publicAccessFormNextButton");
            Assert.Equal("itemPayment_fragment", device.Destination);
            // The label shows the sum of the supply's open bills.
            Assert.Contains("#fragment_payment_list_total_pendind_amount_label \"R$425,96\"", screen);

            // Only row 0 is ticked, so the payment methods total is that single bill's amount.
            device.Execute("item fragment_payment_list_recycler_view 0 selectInvoiceItemCheckbox");
            screen = device.Execute("tap fragment_payment_list_calculator_buttom");
            Assert.Equal("paymentMethodFragment", device.Destination);
            Assert.Contains("#fragmentpaymentmethod_total_amount \"R$216,20\"", screen);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        private string OutageNotice(string document, string supply)
        {
            device.Execute("tap ReportNoLightBottomMenuLayout");
            // Documents longer than 11 characters first pick document type 0 in the selector. For
            // example, the 14-digit document used below takes this branch and an 11-digit one does
            // not.
            if (document.Length > 11)
                device.Execute("select documentSelector_documentType 0");
            device.Execute("type documentSelector_documentNumber " + document);
            device.Execute("type supplyNumberEditText " + supply);
            return device.Execute("tap publicAccessFormNextButton");
        }

        [Fact]
        public void OutageNoticeOfAScheduledShutdownGoesHomeAndACompanysSuspendedSupplyToTheCompanyLogin()
        {
            // Both notices run in one test: the first ends on the public home, and the second
            // OutageNotice starts again from there.
            Assert.Contains("\"Desligamento programado\"", OutageNotice("39810546289", "52047736"));
            device.Execute("tap finishProcess_primaryButton");
            Assert.Equal("publicHomeFragment", device.Destination);

            // For this supply the primary button reads "Entrar e pagar" and leads to the company
            // login instead of the home.
            Assert.Contains("#finishProcess_primaryButton \"Entrar e pagar\"", OutageNotice("27481635000104", "41120456"));
            device.Execute("tap finishProcess_primaryButton");
            Assert.Equal("LoginCompanyFragment", device.Destination);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void OutageNoticeOfASuspendedSupplyLeadsToTheLoginAndToItsOpenBills()
        {
            // For a suspended supply the primary button leads to the login, and after going back
            // the secondary button reopens the access form for payment.
            OutageNotice("52998224725", "41099812");
            device.Execute("tap finishProcess_primaryButton");
            Assert.Equal("loginUserFragment", device.Destination);

            device.Execute("back");
            device.Execute("tap finishProcess_secondaryButton");
            device.Execute("type documentSelector_documentNumber 52998224725");
            device.Execute("type supplyNumberEditText 41099812");
            var screen = device.Execute("tap publicAccessFormNextButton");
            Assert.Equal("itemPayment_fragment", device.Destination);
            Assert.Contains("#fragment_payment_list_total_pendind_amount_label \"R$409,48\"", screen);

            // Back on the notice leaves for the public home, not the private one.
            device.Execute("back");
            device.Execute("back");
            device.Execute("back");
            Assert.Equal("publicHomeFragment", device.Destination);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void PublicOutageReportCreatesACaseWithProtocolNumber()
        {
            OutageNotice("52998224725", "41087345");
            // The report form takes a first name, a last name and a phone, then a confirmation,
            // reason 0 and a reference, and is then submitted.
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
            // Groups[1].Value is empty when the pattern does not match, so NotEmpty catches a
            // screen without a protocol.
            var protocol = System.Text.RegularExpressions.Regex.Match(screen, "\"Protocolo: (\\d+)\"").Groups[1].Value;
            Assert.NotEmpty(protocol);
            // The protocol on screen must match a backend case for the same supply, which shows
            // the case was created and not only displayed.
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
            // Cities are offered in sorted order, so index 1 below selects the second one listed.
            Assert.Contains("[choices: 0 Niterói | 1 Rio de Janeiro]", screen);

            device.Execute("select autoCompleteTextView2 1");
            device.Execute("select autoCompleteBairro 0");
            screen = device.Execute("select autoCompleteEndereco 0");
            Assert.Contains("#textPontoNome \"Lotérica Sorte Grande Rua São Clemente, 98 Botafogo Lotérica\"", screen);
            // The exit button is present in the public zone and leads back to the public home.
            device.Execute("tap exitButton");
            Assert.Equal("publicHomeFragment", device.Destination);
            Assert.Empty(Looper.MainLooper.Errors);
        }
    }
}
