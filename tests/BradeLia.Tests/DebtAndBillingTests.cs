/*
 * Drives a logged-in customer's debt installments, automatic debit and e-bill through the app's
 * screens, and checks both the rendered text and what the in-process backend stored. The
 * constructor clears local state, records the backend's case count and logs in. Dispose undoes the
 * backend changes: it removes the agreement, invoice-state and debit entries of both supplies,
 * resets the e-bill and drops the cases added since. Each device command returns the screen as
 * text. Backend data is read under Db.Gate and cloned before the assertions run.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Android.OS;
using AndroidHost;
using Common.functions;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// The debt installments, the automatic debit and the e-bill of a logged-in customer, on the
    /// Android stand-in against the backend; each puts back the backend data it changed.
    /// </summary>
    public class DebtAndBillingTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test has its own device, started in the
        /// constructor and disposed in Dispose.
        /// </summary>
        private readonly Device device = new Device();
        /// <summary>
        /// Dispose removes every case at or past this index, so only the cases present before the
        /// test remain.
        /// </summary>
        private readonly int cases;

        public DebtAndBillingTests()
        {
            Preferences.Clear();
            // The onboarding flag is set again right after the clear, which drops it, before the
            // login sequence below.
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.CleanupDataManager();
            Looper.MainLooper.Errors.Clear();
            lock (Backend.Db.Gate)
                cases = Backend.Db.Cases.Count;
            device.Start();
            device.Execute("tap loginPersonButton");
            device.Execute("type emailEditText ana.souza@example.com");
            device.Execute("type passwordEditText Bradelia@2024");
            device.Execute("tap loginButton");
            // Logging in this customer opens a modal, closed here so each test starts from the
            // home screen behind it.
            device.Execute("tap closeModalLayout");
        }

        public void Dispose()
        {
            device.Dispose();
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.CleanupDataManager();
            lock (Backend.Db.Gate)
            {
                foreach (var number in new[] { "41087345", "41099812" })
                {
                    // Only the supply part of the returned tuple is edited. Removing a key that a
                    // test never added does nothing.
                    var supply = Backend.Db.Supply(number).supply;
                    supply.Remove("agreement");
                    supply.Remove("invoiceStates");
                    supply.Remove("automaticDebit");
                }
                // The e-bill goes back to unsubscribed with an empty main e-mail, the state the
                // subscription test changes.
                Backend.Db.Supply("41099812").supply["eBill"] = new JsonObject { ["EstadoSuscripcion"] = false, ["EmailPrincipal"] = "" };
                // RemoveAt at the recorded count drops the tail one entry at a time until the list
                // is back to its size before the test.
                while (Backend.Db.Cases.Count > cases)
                    Backend.Db.Cases.RemoveAt(cases);
            }
        }

        /// <summary>
        /// The screen once it shows the text: some presenters start their request as a task the UI
        /// loop does not wait for, so the answer comes in a later turn.
        /// </summary>
        private string ScreenWith(string text)
        {
            var screen = device.Execute("screen");
            // Polls up to 100 times, 100 ms apart, which is about ten seconds. If the text never
            // appears, the last screen is returned and the caller's assertion fails with it.
            for (int i = 0; i < 100 && !screen.Contains(text); i++)
            {
                System.Threading.Thread.Sleep(100);
                screen = device.Execute("screen");
            }
            return screen;
        }

        private static JsonObject Supply(string number)
        {
            // The clone is taken under the lock, so the test checks a copy that backend requests
            // cannot change while the assertions run.
            lock (Backend.Db.Gate)
                return (JsonObject)Backend.Db.Supply(number).supply.DeepClone();
        }

        [Fact]
        public void InstallmentsOfTheOpenDebtsAreAgreedWithTheChosenOption()
        {
            var screen = device.Execute("tap debtsFeesCardView");
            // Two open invoices add up to R$425,96, the total that the entry and installment
            // figures below are derived from.
            Assert.Contains("#debtDivisionTotalAmountTextView \"R$425,96\"", screen);
            Assert.Contains("#stepOneDebtDivisionCounts \"2 faturas em aberto\"", screen);

            device.Execute("tap stepOneDebtDivisionNextButton");
            device.Execute("check firstPaymentWayCheckbox");
            screen = device.Execute("tap nextAppCompatButton");
            Assert.Contains("#minMaxValueTextView \"Entre R$42,60 e R$425,96\"", screen);
            Assert.Contains("#quotesSelectorTextView \"De 1 a 10 parcelas\"", screen);

            // The field reads its digits as cents: 10000 is an entry of R$100,00, later stored as
            // ValorEntrada "100.00".
            device.Execute("type quoteValueTextInputEditText 10000");
            // Index 5 of the list that starts at one installment is six, as CantidadCuotas
            // confirms. The remaining R$325,96 split into six is R$54,33.
            device.Execute("item quotesSelectorRecyclerView 5");
            screen = device.Execute("tap nextAppCompatButton");
            Assert.Contains("#debtDivisionSummaryOtherQuotesTextView \"Mais 6 parcelas de R$54,33\"", screen);
            // Going back and then forward shows the same summary, so the chosen entry and count
            // are kept across the step.
            device.Execute("back");
            Assert.Contains("\"Mais 6 parcelas de R$54,33\"", device.Execute("tap nextAppCompatButton"));

            // This first accept comes before the terms box is checked. Only the accept after
            // checking is followed by the stored agreement.
            device.Execute("tap debtDivisionAcceptAppCompatButton");
            device.Execute("check acceptTemsCheckbox");
            screen = device.Execute("tap debtDivisionAcceptAppCompatButton");
            var agreement = Supply("41087345")["agreement"];
            Assert.Equal(6, (int)agreement["CantidadCuotas"]);
            Assert.Equal("100.00", agreement["ValorEntrada"].ToString());
            Assert.Contains("\"Protocolo " + agreement["NumeroProtocolo"] + "\"", screen);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void AnEntryOfTheWholeDebtIsRefusedWithTheBackendsMessage()
        {
            device.Execute("tap debtsFeesCardView");
            device.Execute("tap stepOneDebtDivisionNextButton");
            device.Execute("check firstPaymentWayCheckbox");
            device.Execute("tap nextAppCompatButton");
            // 42596 is R$425,96, the whole debt, so the backend refuses the entry and its message
            // is shown.
            device.Execute("type quoteValueTextInputEditText 42596");
            device.Execute("item quotesSelectorRecyclerView 5");
            Assert.Contains("Valor de entrada não permitido", device.Execute("tap nextAppCompatButton"));
            Assert.Empty(Looper.MainLooper.Errors);
        }

        /// <summary>Automatic debit from the payment menu: its info screen, then the form's first step.</summary>
        private string AutomaticDebitFirstStep(int supply)
        {
            device.Execute("tap paymentMenuFragment");
            device.Execute("tap fragmentpayment_relativelayout_automatic_debit");
            device.Execute("item supplies_rv " + supply);
            return device.Execute("tap automaticDebitRegistrationInfoAppCompatButton");
        }

        [Fact]
        public void AutomaticDebitWithABankAgencyAndAccountCreatesACase()
        {
            AutomaticDebitFirstStep(1);
            device.Execute("type automaticDebitRegistrationCellPhoneEditText 1");
            // A field's error shows once the next control is used: the bad area code appears when
            // the e-mail is typed, and the bad e-mail appears when the radio button is checked.
            Assert.Contains("[hint: Celular, error: DDD inválido]", device.Execute("type automaticDebitRegistrationEmailEditText ana.souza@example"));
            device.Execute("type automaticDebitRegistrationCellPhoneEditText 21987654321");
            var screen = device.Execute("check automaticDebitRegistrationIsAccountHolderYesRadioButton");
            Assert.Contains("[hint: E-mail, error: E-mail inválido]", screen);
            device.Execute("type automaticDebitRegistrationEmailEditText ana.souza@example.com");
            device.Execute("type automaticDebitRegistrationCellPhoneEditText 21987654321");
            device.Execute("tap automaticDebitRegistrationNextCompatButton");
            // The third bank is tapped through its imageViewBank child and is stored as bank 237.
            device.Execute("item automaticDebitRegistrationBanksRecyclerView 2 imageViewBank");
            device.Execute("type automaticDebitRegistrationAgencyEditText 1520");
            // The account number keeps its leading zeros because it is sent and stored as text.
            device.Execute("type automaticDebitRegistrationCheckingAccountEditText 0098765");
            device.Execute("type automaticDebitRegistrationCheckingAccountDigitEditText 1");
            device.Execute("check automaticDebtRegistrationRegisterAccountByEmailNoRadioButton");
            device.Execute("tap automaticDebitRegistrationSubmitCompatButton");
            // The submit's answer arrives in a later loop turn, so the test waits for the protocol
            // to appear.
            screen = ScreenWith("Protocolo:");

            var request = Supply("41099812")["automaticDebit"]["InformacionCargaAutomatica"];
            Assert.Equal("237", request["Banco"].ToString());
            Assert.Equal("1520", request["Agencia"].ToString());
            Assert.Equal("0098765", request["NumeroCuentaBanco"].ToString());
            Assert.Equal("ANA PAULA SOUZA MARTINS", request["TitularCuentaBancaria"].ToString());
            JsonNode item;
            lock (Backend.Db.Gate)
                item = Backend.Db.Cases.Last(c => c["NumeroSuministro"].ToString() == "41099812").DeepClone();
            Assert.Equal("Débito automático", item["SubCausaBR"].ToString());
            Assert.Contains("\"Protocolo: " + item["NumeroCaso"] + "\"", screen);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void AutomaticDebitOfASupplyThatAlreadyPaysByDebitSaysSo()
        {
            AutomaticDebitFirstStep(0);
            device.Execute("check automaticDebitRegistrationIsAccountHolderYesRadioButton");
            device.Execute("tap automaticDebitRegistrationNextCompatButton");
            device.Execute("item automaticDebitRegistrationBanksRecyclerView 0 imageViewBank");
            device.Execute("type automaticDebitRegistrationAgencyEditText 0457");
            device.Execute("type automaticDebitRegistrationCheckingAccountEditText 12345");
            device.Execute("type automaticDebitRegistrationCheckingAccountDigitEditText 6");
            device.Execute("tap automaticDebitRegistrationSubmitCompatButton");

            Assert.Contains("\"Débito automático já cadastrado\"", ScreenWith("já cadastrado"));
            // The refusal leaves the supply without an automaticDebit entry.
            Assert.Null(Supply("41087345")["automaticDebit"]);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void SubscribingTheEBillWithAnEmailChangesTheSupplyState()
        {
            device.Execute("tap component_contract_data_container");
            // Supply 1 is 41099812, whose e-bill Dispose resets afterwards.
            device.Execute("item supplies_rv 1");
            device.Execute("tap invoiceSuscribeCardView");
            device.Execute("type emailEdittext ana.casa@example.com");
            device.Execute("check termsAndConditionsCheckbox");
            var screen = device.Execute("tap actionButton");

            Assert.Contains("\"Fatura digital cadastrada\"", screen);
            var eBill = Supply("41099812")["eBill"];
            Assert.True((bool)eBill["EstadoSuscripcion"]);
            Assert.Equal("ana.casa@example.com", eBill["EmailPrincipal"].ToString());
            Assert.Empty(Looper.MainLooper.Errors);
        }
    }
}
