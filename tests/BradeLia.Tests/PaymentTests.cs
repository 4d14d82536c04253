/*
 * Drives the payment screens through text commands on a Device after a login, and checks the
 * screen text against the backend's seeded data in Db. The constructor resets preferences, the
 * session and the stored supplies, clears the main looper's errors, starts the device, logs in and
 * closes the modal, so each test begins on the private home. At construction the open bills of
 * supply 41087345 and the size of Db.Cases are captured. Dispose removes every case added after
 * that size, so protocols a test registers do not reach later tests. Each test ends by asserting
 * that no error reached the main looper.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Android.App;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using AndroidHost;
using Backend;
using Common.functions;
using Xamarin.Essentials;
using Xunit;
using ZXing;

namespace BradeLia.Tests
{
    /// <summary>
    /// Paying the principal supply's (41087345) open bills from the private home on the Android
    /// stand-in: by PIX and by bar code; the payment menu; and the private payment locations. The
    /// protocols the payment screens register are removed afterwards.
    /// </summary>
    public class PaymentTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own device, and
        /// Dispose closes it first.
        /// </summary>
        private readonly Device device = new Device();
        /// <summary>
        /// Field initializers run before the constructor body, so this reads Db before the session
        /// reset. ChooseNewestOpenBill treats the last entry of this list as the newest bill.
        /// </summary>
        private readonly List<JsonObject> open = Db.OpenInvoices(Db.Supply("41087345").supply);
        /// <summary>
        /// This is the baseline size of Db.Cases: tests use Skip(cases) to see only the cases they
        /// added, and Dispose trims the list back to this size.
        /// </summary>
        private readonly int cases = Db.Cases.Count;

        public PaymentTests()
        {
            Preferences.Clear();
            // Preferences are cleared and then the onboarding flag is set again, so Start skips
            // the onboarding and opens on the public home.
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.CleanupDataManager();
            // Errors are cleared before Start, so the final Assert.Empty sees only errors raised
            // during this test.
            Looper.MainLooper.Errors.Clear();
            device.Start();
            device.Execute("tap loginPersonButton");
            device.Execute("type emailEditText ana.souza@example.com");
            device.Execute("type passwordEditText Bradelia@2024");
            device.Execute("tap loginButton");
            device.Execute("tap closeModalLayout");
        }

        public void Dispose()
        {
            device.Dispose();
            // Repeated RemoveAt(cases) deletes the appended tail. For example, with 5 cases at
            // construction and 7 now, two calls bring the list back to 5. Db.Gate is held while
            // trimming.
            lock (Db.Gate)
                while (Db.Cases.Count > cases) Db.Cases.RemoveAt(cases);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            ValidationUtility.DeleteListSupply();
            // Wait blocks until the asynchronous deletion ends, so the next test does not start
            // with this principal supply still stored.
            ValidationUtility.DeleteSupplyPrincipal().Wait();
            ValidationUtility.CleanupDataManager();
        }

        /// <summary>The newest open bill, chosen in the bill list of the home's pay button.</summary>
        private JsonObject ChooseNewestOpenBill()
        {
            // The bill list lists every open bill. Amounts are formatted with pt-BR grouping and a
            // decimal comma, so 1234.5 must appear as "R$1.234,50".
            var screen = device.Execute("tap resume_info_debts_pay_button");
            // Enumerable.Reverse makes a reversed copy and leaves the shared field as it is.
            // List.Reverse would reorder it in place. The loop only checks that each amount is
            // present, whatever the order.
            var newestFirst = Enumerable.Reverse(open).ToList();
            foreach (var bill in newestFirst)
                Assert.Contains("#amountTextView \"R$" + Text.Amount(bill.S("Cantidad")).ToString("#,##0.00", new CultureInfo("pt-BR")) + "\"", screen);
            // Only row 0 is ticked, and the test expects that row to be newestFirst[0], which it
            // returns.
            device.Execute("item fragment_payment_list_recycler_view 0 selectInvoiceItemCheckbox");
            device.Execute("tap fragment_payment_list_calculator_buttom");
            Assert.Equal("paymentMethodFragment", device.Destination);
            return newestFirst[0];
        }

        [Fact]
        public void PixShowsTheBillsCodeAndItsQrCodeAndRegistersAProtocol()
        {
            var bill = ChooseNewestOpenBill();
            var screen = device.Execute("tap accordion_relative_pix_private");

            Assert.Equal("paymentPixFragment", device.Destination);
            Assert.Contains("#paymentCodePixCopy \"" + bill.S("Qrcode") + "\"", screen);
            device.Execute("tap paymentCodePixCopy");
            Assert.Equal(bill.S("Qrcode"), Clipboard.GetTextAsync().Result);
            // Single fails if opening PIX registered no case since construction, or more than one.
            var protocol = Db.Cases.Skip(cases).OfType<JsonObject>().Single();
            Assert.Equal(("41087345", "Pagamento via PIX", "Geração protocolo Pix"), (protocol.S("NumeroSuministro"), protocol.S("SubCausaBR"), protocol.S("Detalle")));

            device.Execute("tap buttonQrCodePix");
            // The QR image is looked up by resource id in the content view of the most recently
            // opened dialog.
            var image = (ImageView)ActivityThread.Dialogs.Last().ContentView.FindViewById(ResourceTable.IdOf("Id", "qrCodeImageView"));
            var bitmap = ((BitmapDrawable)image.Drawable).Bitmap;
            // Each pixel takes four bytes. GetPixel returns an ARGB int, and on a little-endian
            // machine BitConverter writes it as B, G, R, A, which is the BGRA32 layout passed
            // below.
            var pixels = new byte[bitmap.Width * bitmap.Height * 4];
            // Index i runs in row-major order: x = i % Width, y = i / Width. For example, with
            // width 200, i = 401 gives (1, 2).
            for (int i = 0; i < bitmap.Width * bitmap.Height; i++)
                BitConverter.GetBytes(bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width)).CopyTo(pixels, i * 4);
            var source = new RGBLuminanceSource(pixels, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
            // The ?. turns a failed decode into null, so the assertion fails instead of throwing.
            Assert.Equal(bill.S("Qrcode"), new BarcodeReaderGeneric().Decode(source)?.Text);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void BarCodeShowsTheBillsCodeLineToCopy()
        {
            var bill = ChooseNewestOpenBill();
            var screen = device.Execute("tap accordion_relative_codigoBarras_header");

            var code = bill.S("CodigoBarras");
            // The code is shown in two halves separated by a space. With an odd length, integer
            // division puts the extra character in the second half: length 47 splits into 23 and
            // 24.
            Assert.Contains("#fragmentpaymentmethod_tv_payment_code \"" + code.Substring(0, code.Length / 2) + " " + code.Substring(code.Length / 2) + "\"", screen);
            Assert.Contains("toast: Código de barras copiado", device.Execute("tap fragmentpaymentmethod_tv_payment_code_copy"));
            Assert.Equal(code, Clipboard.GetTextAsync().Result);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void PaymentMenuListsTheOpenBillsOfAChosenSupplyAndStartsTheInstallments()
        {
            // In the private payment tab no exit button is on screen.
            Assert.DoesNotContain("#exitButton", device.Execute("tap paymentMenuFragment"));
            device.Execute("tap fragmentpayment_relativelayout_payment_menu");
            // Row 1 of the supplies list is supply 41099812. The loop checks that each of its
            // open-bill amounts is listed.
            var screen = device.Execute("item supplies_rv 1");
            Assert.Equal("itemPayment_fragment", device.Destination);
            foreach (var bill in Db.OpenInvoices(Db.Supply("41099812").supply))
                Assert.Contains("#amountTextView \"R$" + Text.Amount(bill.S("Cantidad")).ToString("#,##0.00", new CultureInfo("pt-BR")) + "\"", screen);

            // Two backs return to the payment menu before its debt-division entry is chosen.
            device.Execute("back");
            device.Execute("back");
            device.Execute("tap fragmentpayment_relativelayout_debt_division_menu");
            screen = device.Execute("item supplies_rv 0");
            Assert.Equal("stepOneSelectDebtsFragment", device.Destination);
            // Row 0 is the principal supply, so the count must equal the open bills captured at
            // construction.
            Assert.Contains("#stepOneDebtDivisionCounts \"" + open.Count + " faturas em aberto\"", screen);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void PrivatePaymentLocationsListTheBackendsPoints()
        {
            device.Execute("tap moreServicesFragment");
            var screen = device.Execute("tap paymentLocationsLayout");
            var points = Db.Seed["servicePoints"]["locais-de-pagamento"].AsArray().OfType<JsonObject>().ToList();
            // Cities are made distinct and sorted, then numbered from 0 in the choices line that
            // is asserted below.
            var cities = points.Select(p => p.S("municipio")).Distinct().OrderBy(c => c).ToList();

            Assert.Contains("choices: " + string.Join(" | ", cities.Select((c, i) => i + " " + c)), screen);
            var point = points.First();
            // The first point's city is chosen by its position in the sorted list. Its first
            // neighbourhood and first address are then expected to show that point.
            device.Execute("select payment_autocomplete " + cities.IndexOf(point.S("municipio")));
            device.Execute("select payment_autocomplete_bairro 0");
            screen = device.Execute("select payment_autocomplete_endereco 0");

            Assert.Contains("#payment_item_nome_ponto \"" + point.S("nome") + " " + point.S("endereco") + " " + point.S("bairro") + " " + point.S("tipo") + "\"", screen);
            device.Execute("tap payment_exit_card_button");
            // The exit button leaves payment locations for myEvvanixFragment, the screen the test
            // started from.
            Assert.Equal("myEvvanixFragment", device.Destination);
            Assert.Empty(Looper.MainLooper.Errors);
        }
    }
}
