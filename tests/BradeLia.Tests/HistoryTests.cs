/*
 * Checks the consumption, bill and payment history screens of one supply by logging in through the
 * UI, opening each history and comparing what the screen dump shows with the backend's bill
 * records for that supply. The constructor clears preferences and stored session data, then starts
 * the device and logs in. Dispose closes the device and clears the same stores, so each test
 * begins with a fresh login. Year picks one year's bills in the newest-first order the lists use,
 * and Values pulls every text of one view id out of a dump in screen order, so the assertions
 * compare whole ordered sequences.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Android.App;
using Android.OS;
using AndroidHost;
using Backend;
using Common.functions;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// The consumption, bill and payment histories of the principal supply (41087345), opened from
    /// the private home on the Android stand-in; the rows are checked against the backend's bills.
    /// </summary>
    public class HistoryTests : IDisposable
    {
        private readonly Device device = new Device();
        /// <summary>
        /// Field initializers run before the constructor, and xUnit builds a new instance for each
        /// test, so each test reads the bills again. Year's Reverse and the tests' use of Last rely
        /// on this list running from the oldest reading to the newest.
        /// </summary>
        private readonly List<JsonObject> bills = Db.Invoices(Db.Supply("41087345").supply);

        public HistoryTests()
        {
            // Clear runs first because it would otherwise erase the flag set on the next line.
            Preferences.Clear();
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.CleanupDataManager();
            // Emptying the error list here means the Assert.Empty at the end of each test sees
            // only errors raised during that test.
            Looper.MainLooper.Errors.Clear();
            device.Start();
            device.Execute("tap loginPersonButton");
            device.Execute("type emailEditText ana.souza@example.com");
            device.Execute("type passwordEditText Bradelia@2024");
            device.Execute("tap loginButton");
            // Closes the layout shown after login, so the tests' first taps land on the home
            // screen's cards.
            device.Execute("tap closeModalLayout");
        }

        public void Dispose()
        {
            // The device is closed before the stored data is deleted.
            device.Dispose();
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            ValidationUtility.DeleteListSupply();
            // DeleteSupplyPrincipal returns a task, and Wait blocks until it has finished, so the
            // deletion is complete before the next test's constructor runs.
            ValidationUtility.DeleteSupplyPrincipal().Wait();
            ValidationUtility.CleanupDataManager();
        }

        /// <summary>
        /// Captures the quoted text after each "#id ", in screen order. For example, a dump holding
        /// #statusTextView "Paga" twice gives ["Paga", "Paga"]. The leading # and the trailing
        /// space make the pattern match only that exact id, never an id that merely ends or starts
        /// with it.
        /// </summary>
        private static string[] Values(string screen, string id) =>
            Regex.Matches(screen, "#" + id + " \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();

        /// <summary>
        /// Parsing with the invariant culture keeps the result from depending on the machine's
        /// culture settings.
        /// </summary>
        private static DateTime Read(JsonObject bill) => DateTime.Parse(bill.S("FechaLectura"), CultureInfo.InvariantCulture);

        /// <summary>The bills read in a year, newest first, as the histories list them.</summary>
        private List<JsonObject> Year(int year) => bills.Where(b => Read(b).Year == year).Reverse().ToList();

        /// <summary>
        /// Formats with the pt-BR culture, which groups thousands with a dot and uses a comma for
        /// decimals. An amount of 1234.5 therefore shows as "R$1.234,50".
        /// </summary>
        private static string Money(JsonObject bill) => "R$" + Text.Amount(bill.S("Cantidad")).ToString("#,##0.00", new CultureInfo("pt-BR"));

        /// <summary>Taps a history's tab of a year: 1 the current year, 0 the previous one.</summary>
        private string Tab(string tabs, int year) => device.Execute("item " + tabs + " " + (year == DateTime.Now.Year ? 1 : 0));

        [Fact]
        public void ConsumptionHistoryShowsTheMonthsAndKwhOfEachYearTab()
        {
            device.Execute("tap optionCosumptionCardView");

            // Pairs each tab index with the year it should show: tab 0 with last year and tab 1
            // with this year.
            foreach (var (tab, year) in new[] { (0, DateTime.Now.Year - 1), (1, DateTime.Now.Year) })
            {
                var screen = device.Execute("item historicalTabLayout " + tab);
                Assert.Contains("#historicalConsumptionTitleView \"Consumo mensal em " + year + "\"", screen);
                // Assert.Equal on sequences also compares the counts, so an extra or missing month
                // row fails the test as well as a wrong value.
                Assert.Equal(Year(year).Select(b => b.S("Consumo")), Values(screen, "item_consumption_text_view"));
                // "MM/yy" turns a reading of 14 March 2025 into "03/25".
                Assert.Equal(Year(year).Select(b => Read(b).ToString("MM/yy")), Values(screen, "item_consumption_reference_text_view"));
            }
            // Checked after both tabs, showing that switching tabs kept the app on the same
            // screen.
            Assert.Equal("consumptionHistorical_fragment", device.Destination);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void BillHistoryListsPaidAndOpenBillsAndAPaidBillsSecondCopyIsDownloaded()
        {
            device.Execute("tap receiptCardView");
            // Opens the tab of the year of the newest bill, which is the last one in the list.
            var screen = Tab("historicalInvoiceTabLayout", Read(bills.Last()).Year);
            var year = Year(Read(bills.Last()).Year);

            // A bill whose EstadoFactura is "PAGA" must show "Paga"; any other status must show
            // "Em aberto".
            Assert.Equal(year.Select(b => b.S("EstadoFactura") == "PAGA" ? "Paga" : "Em aberto"), Values(screen, "statusTextView"));
            Assert.Equal(year.Select(Money), Values(screen, "amountTextView"));
            // The test needs at least one paid bill in that year; with none, FindIndex gives -1.
            // The index works as a row index because the rows follow the same newest-first order
            // checked above.
            int paid = year.FindIndex(b => b.S("EstadoFactura") == "PAGA");
            screen = device.Execute("item historicalInvoiceRecyclerView " + paid + " seeTextView");

            Assert.Equal("historicalInvoiceDetailFragment", device.Destination);
            Assert.Contains("#totalToPayTextView \"" + Money(year[paid]) + "\"", screen);
            Assert.Contains("#amountTextView \"" + year[paid].S("Consumo") + " KWh\"", screen);
            device.Execute("tap seePDFButton");
            // The screen returned by confirming the dialog includes the intent the app started,
            // which the next assertion looks for.
            screen = device.Execute("tap primaryActionTextButton");

            Assert.Contains("intent: Intent { act=android.intent.action.VIEW_DOWNLOADS }", screen);
            // The newest entry in DownloadManager.Downloads is the copy just saved. It is read as
            // text and then deleted from disk.
            var pdf = File.ReadAllText(DownloadManager.Downloads.Last());
            Assert.Contains("Fatura " + year[paid].S("NumeroFactura"), pdf);
            File.Delete(DownloadManager.Downloads.Last());
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void PaymentHistoryListsThePaidBillsWithTheirDates()
        {
            device.Execute("tap optionPaymentCardView");
            // Last with a predicate throws if the backend holds no paid bill for the supply.
            int newest = Read(bills.Last(b => b.S("EstadoFactura") == "PAGA")).Year;
            var screen = Tab("historicalPaymentTabLayout", newest);
            var paid = Year(newest).Where(b => b.S("EstadoFactura") == "PAGA").ToList();

            Assert.Equal(paid.Select(Money), Values(screen, "historicalPaymentValue"));
            // Keeps the first five characters of the stored date text, so a value such as
            // "15/03/2025" is compared as "15/03". A text shorter than five characters makes
            // Substring throw.
            Assert.Equal(paid.Select(b => b.S("FechaVencimiento").Substring(0, 5)), Values(screen, "historicalPaymentExpire"));
            Assert.Equal(paid.Select(b => b.S("FechaPago").Substring(0, 5)), Values(screen, "historicalPaymentValuePay"));
            Assert.Empty(Looper.MainLooper.Errors);
        }
    }
}
