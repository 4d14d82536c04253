/*
 * Drives the owner change of the logged-in customer's supply. After login, the constructor posts
 * the supply step's presenter to the main looper with SupplyStep as its view. That presenter
 * checks the supply number, sets the supply detail, loads the towns, stores the view model and
 * navigates to the form's first step; the tests then fill the form with device commands. The
 * constructor also writes a small PDF to the temp folder for the document upload and records how
 * many backend cases exist. Dispose removes the supply's ownerChange request and any cases added
 * after that count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using AndroidHost;
using AndroidX.Lifecycle;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeSupply.IView;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeSupply.Presenter;
using BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel;
using Common.functions;
using Data.models.Request.Supply.Update;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// The owner change of a logged-in customer's supply on the Android stand-in against the
    /// backend. The program has no screen for its first part (the supply's data); it is played here
    /// through that part's presenter, as such a screen would, and the form steps follow.
    /// </summary>
    public class OwnerChangeTests : IDisposable
    {
        private readonly Device device = new Device();
        /// <summary>
        /// Backend case count before the test. Dispose trims the list back to it.
        /// </summary>
        private readonly int cases;
        /// <summary>
        /// A file name with spaces. The assertions expect it shortened to "...novo titular.pdf" on
        /// screen and written as "RG_rg_novo_titular.pdf" in the stored request.
        /// </summary>
        private readonly string document = Path.Combine(Path.GetTempPath(), "rg novo titular.pdf");
        /// <summary>
        /// Set inside the posted work. It stays null if the supply number is rejected, because the
        /// work returns before loading the towns.
        /// </summary>
        private string[] towns;

        public OwnerChangeTests()
        {
            Preferences.Clear();
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.CleanupDataManager();
            Looper.MainLooper.Errors.Clear();
            // Only a minimal PDF header, comment and end marker, enough to be picked as a
            // document.
            File.WriteAllText(document, "%PDF-1.4\n% RG do novo titular\n%%EOF\n");
            lock (Backend.Db.Gate)
                cases = Backend.Db.Cases.Count;
            device.Start();
            device.Execute("tap loginPersonButton");
            device.Execute("type emailEditText ana.souza@example.com");
            device.Execute("type passwordEditText Bradelia@2024");
            device.Execute("tap loginButton");
            device.Execute("tap closeModalLayout");
            var supplyStep = new SupplyStep(device);
            // The awaits inside make the rest of this work run in later turns of the main looper,
            // not inside Post.
            Looper.MainLooper.Post(async () =>
            {
                var presenter = new TitularityChangeSupplyPresenter(supplyStep);
                // On a rejected supply number nothing further runs, and the form's first step is
                // never reached.
                if (!await presenter.ValidSupplyNumber()) return;
                presenter.OnSetSupplyDetail();
                towns = await presenter.GetTowns();
                presenter.SetViewModel();
                presenter.Navigate();
            });
            // Gives the looper turns to run the posted work. The tests then expect the form's
            // first step to be the current destination.
            device.Execute("screen");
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
                // Removes the request the submit test stores on the supply. Nothing is removed if
                // the test stored none.
                Backend.Db.Supply("41087345").supply.Remove("ownerChange");
                // Removes entries at the old count until the list is back to its size. Only cases
                // appended during the test are dropped.
                while (Backend.Db.Cases.Count > cases)
                    Backend.Db.Cases.RemoveAt(cases);
            }
        }

        /// <summary>The first part's view: the supply number the customer typed.</summary>
        private class SupplyStep : ITitularityChangeSupplyView
        {
            private readonly Device device;

            public SupplyStep(Device device) => this.device = device;

            /// <summary>
            /// Always reports the principal supply. The address getters give null and the voucher
            /// list is empty, because the presenter's path here needs only the number.
            /// </summary>
            public string GetSupplyNumber() => "41087345";
            public string GetSupplyAddress() => null;
            public string GetSupplyAddressNumber() => null;
            public string GetSupplyDistrict() => null;
            public string GetSupplyComplement() => null;
            public string GetSupplyTown() => null;
            public IList<ChangeSupplyOwnerListaDocumento> GetPaymentVoucherBase64() => new List<ChangeSupplyOwnerListaDocumento>();
            /// <summary>
            /// Uses a ViewModelProvider scoped to the current activity, so any fragment of that
            /// activity asking for the same type gets the same view model instance.
            /// </summary>
            public TitularityChangeVM GetViewModel() =>
                new ViewModelProvider(device.Activity as AndroidX.Fragment.App.FragmentActivity).Get(Java.Lang.Class.FromType(typeof(TitularityChangeVM))) as TitularityChangeVM;
            public void NavigateToTitularityChangeFormFirstStep() =>
                device.NavController.Navigate(ResourceTable.IdOf("Id", "titularityChangeFormFirstStepFragment"));
            /// <summary>
            /// The presenter's remaining callbacks do nothing here. The test checks only the
            /// navigation and the loaded towns.
            /// </summary>
            public void ShowTitularityChangePopup() { }
            public void HideTitularityChangePopup() { }
            public void ShowError() { }
            public void ShowSupplyNumberError(bool v) { }
            public void SetButtonEnable(bool e) { }
            public void ShowLoading() { }
            public void StopLoading() { }
            public void SaveViewModel() { }
            public void GetTownSucess() { }
            public void NavigateToSslAlert() { }
        }

        /// <summary>
        /// The screen once it shows the text: the request starts as a task the UI loop does not
        /// wait for, so the answer comes in a later turn.
        /// </summary>
        private string ScreenWith(string text)
        {
            // Same polling as the account tests: at most 100 reads 100 ms apart, returning the
            // last screen even if the text never appears.
            var screen = device.Execute("screen");
            for (int i = 0; i < 100 && !screen.Contains(text); i++)
            {
                System.Threading.Thread.Sleep(100);
                screen = device.Execute("screen");
            }
            return screen;
        }

        private void PickDate(string field, string date)
        {
            // Sends a type command with no text to the date field, then types the date into the
            // view named Edit and confirms with Button1.
            device.Execute("type " + field);
            device.Execute("type Edit " + date);
            device.Execute("tap Button1");
        }

        [Fact]
        public void TheNewOwnersDataDocumentAndTermsMakeAChangeRequestWithAProtocol()
        {
            Assert.Equal("titularityChangeFormFirstStepFragment", device.Destination);
            // Shows that the presenter's town request completed before navigating.
            Assert.Contains("Rio de Janeiro", towns);
            device.Execute("check titularityChangeIsAdultYesRadioButton");
            device.Execute("type titularityChangeNameNewHolderEditText Bruno Costa Almeida");
            device.Execute("type titularityChangeCPFEditText 11144477735");
            device.Execute("select titularityChangeTypeDocumentAutoCompleteTextView 0");
            device.Execute("type titularityChangeNumberDocumentEditText 123456789");
            PickDate("titularityChangeExpeditionDateDocumentEditText", "10/05/2015");
            PickDate("titularityChangeBirthDateEditText", "15/03/1990");
            device.Execute("type titularityChangeMotherNameEditText Helena Costa");
            device.Execute("type titularityChangeEmailEditText bruno.almeida@example.com");
            device.Execute("type titularityChangeCellPhoneEditText 21987654321");
            // Picking the document: the tap opens a list, item 1 leads to a path entry typed into
            // Edit, and Button1 confirms. The returned screen shows the chosen file's shortened
            // name.
            device.Execute("tap titularityChangeImageDocumentImageView");
            device.Execute("item List 1");
            device.Execute("type Edit " + document);
            var screen = device.Execute("tap Button1");
            Assert.Contains("#titularityChangeDocumentInfoTextView \"...novo titular.pdf\"", screen);

            device.Execute("tap titularityChangeNextAppCompatButton");
            device.Execute("check changeHolderPhysicalIsLegalNoRadioButton");
            device.Execute("tap changeHolderButton");
            device.Execute("tap titularityChangeNextAppCompatButton");
            device.Execute("tap termsAndConditionsAgree");
            device.Execute("type titularityChangeNotRegistrationEditText 18950");
            PickDate("titularityChangeEntryDateEditText", "01/11/2026");
            device.Execute("check titularityChangeIsSocialNoRadioButton");
            device.Execute("select titularityChangeActivityAutoCompleteTextView 0");
            device.Execute("tap titularityChangeSubmitAppCompatButton");
            // The protocol number arrives after the submit request returns, so the test waits for
            // its label.
            screen = ScreenWith("Protocolo:");

            lock (Backend.Db.Gate)
            {
                var request = Backend.Db.Supply("41087345").supply["ownerChange"];
                Assert.Equal("Bruno Costa Almeida", request["DatosPropietarioNuevo"]["Nombre"].ToString());
                Assert.Equal("RG_rg_novo_titular.pdf", request["DatosPropietarioNuevo"]["ListaDocumento"][0]["Descripcion"].ToString());
                Assert.Equal("18950", request["DatosComplementarios"]["LecturaMetro"].ToString());
                // The last case recorded for this supply is the one this submission created, and
                // its number must match the one on screen.
                var protocol = Backend.Db.Cases.Last(c => c["NumeroSuministro"].ToString() == "41087345")["NumeroCaso"].ToString();
                Assert.Contains("\"Protocolo: " + protocol + "\"", screen);
            }
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void AWrongCpfKeepsTheFirstStepWithItsError()
        {
            device.Execute("check titularityChangeIsAdultYesRadioButton");
            device.Execute("type titularityChangeNameNewHolderEditText Bruno Costa Almeida");
            // This CPF differs from the one the other test accepts only in its last two digits,
            // and the field rejects it at once.
            var screen = device.Execute("type titularityChangeCPFEditText 11144477700");

            Assert.Contains("[hint: CPF, error: CPF inválido]", screen);
            Assert.Contains("#titularityChangeNextAppCompatButton \"Continuar\" [disabled]", screen);
            // Tapping the disabled button leaves the app on the first step.
            device.Execute("tap titularityChangeNextAppCompatButton");
            Assert.Equal("titularityChangeFormFirstStepFragment", device.Destination);
        }
    }
}
