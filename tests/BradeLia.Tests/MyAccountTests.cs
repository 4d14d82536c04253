/*
 * Checks the account screens: notifications, protocol search, the my-data sections and consents,
 * contact changes, username change and password change. Each test logs in through the UI, drives
 * the app with device commands, and checks both the screen dump and the backend's customer and
 * user records. The constructor snapshots the customer's contract, notifications, email and
 * secondary phone under Db.Gate before any test runs. Dispose writes those snapshots back and
 * resets the user's login email and password, so a test that changes data leaves the same starting
 * state for the next test. Until polls the screen for results of calls the app finishes after a
 * command returns.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using Android.Content.Res;
using Android.OS;
using AndroidHost;
using Backend;
using Common.functions;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// My account on the Android stand-in against the backend, logged in as Ana: notifications,
    /// protocols, my data with the consents, and the username change. What a test changes in the
    /// backend is put back afterwards.
    /// </summary>
    public class MyAccountTests : IDisposable
    {
        private readonly Device device = new Device();
        /// <summary>
        /// The tests read these after the app's requests and expect to see the app's changes, so
        /// they are treated as the backend's live records. The assignments in Dispose therefore
        /// change the backend itself.
        /// </summary>
        private readonly JsonObject customer = Backend.Db.CustomerByLogin("ana.souza@example.com");
        private readonly JsonObject user = Backend.Db.UserByLogin("ana.souza@example.com");
        /// <summary>
        /// Snapshots taken with DeepClone, so later in-place changes to the customer's nodes leave
        /// them as they were.
        /// </summary>
        private readonly JsonNode savedContract, savedNotifications, savedEmail, savedPhone;

        public MyAccountTests()
        {
            // Reads and writes of backend records in this class happen under Db.Gate.
            lock (Backend.Db.Gate)
            {
                savedContract = customer["contract"].DeepClone();
                savedNotifications = customer["notifications"].DeepClone();
                savedEmail = customer["Email"].DeepClone();
                savedPhone = customer["TelefonoSecundario"].DeepClone();
            }
            Preferences.Clear();
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.CleanupDataManager();
            Looper.MainLooper.Errors.Clear();
            device.Start();
            device.Execute("tap loginPersonButton");
            // Uses the helper's default password.
            Login("ana.souza@example.com");
            device.Execute("tap closeModalLayout");
        }

        public void Dispose()
        {
            device.Dispose();
            lock (Backend.Db.Gate)
            {
                customer["contract"] = savedContract;
                customer["notifications"] = savedNotifications;
                // The login email and password are reset to fixed values instead of snapshots.
                // This undoes the username-change and password-change tests.
                user["email"] = "ana.souza@example.com";
                user["password"] = "Bradelia@2024";
                customer["Email"] = savedEmail;
                customer["TelefonoSecundario"] = savedPhone;
            }
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.DeleteListNotification();
            ValidationUtility.CleanupDataManager();
        }

        /// <summary>
        /// Types both fields and returns the screen after the login tap, so callers can inspect the
        /// result or check the destination.
        /// </summary>
        private string Login(string username, string password = "Bradelia@2024")
        {
            device.Execute("type emailEditText " + username);
            device.Execute("type passwordEditText " + password);
            return device.Execute("tap loginButton");
        }

        /// <summary>The screen once it shows the text: the app does not wait for some calls it starts.</summary>
        private string Until(string text)
        {
            // Gives up after 100 polls 100 ms apart, about ten seconds, and returns the last
            // screen even without the text. The caller's Assert.Contains then reports the miss.
            var screen = device.Screen();
            for (int i = 0; i < 100 && !screen.Contains(text); i++)
            {
                Thread.Sleep(100);
                // Each "screen" command also lets queued UI work run before the next dump.
                screen = device.Execute("screen");
            }
            return screen;
        }

        [Fact]
        public void OpeningANotificationShowsItAndMarksItRead()
        {
            var list = device.Execute("tap menu_navigation_notification");
            Assert.Contains("#notificationTitleTextView \"Sua fatura chegou\"", list);
            Assert.Contains("#notificationTitleTextView \"Aviso de suspensão\"", list);

            // Opens the first row. The next checks expect it to be notification N-1001.
            var detail = device.Execute("item notificationRecyclerView 0");

            Assert.Equal("nav_notifications_detail", device.Destination);
            Assert.Contains("#notificationContentTextView \"A fatura da instalação 41087345 já está disponível no app.\"", detail);
            // Single throws unless exactly one notification has that id. Opening the detail must
            // have set its backend state to "Completed".
            lock (Backend.Db.Gate)
                Assert.Equal("Completed", customer["notifications"].AsArray().Single(n => n.S("IdNotificacion") == "N-1001").S("Estado"));
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void SearchingAProtocolByNumberShowsTheCase()
        {
            device.Execute("tap myEvvanixFragment");
            device.Execute("tap login_protocol_query");
            // The first supply row's dump must show the protocol listed for that supply.
            Assert.Contains("#protocolNumberTitle \"Protocolo nº 2026091500012\"", device.Execute("item supplies_rv 0"));
            device.Execute("tap search_more_protocols");

            // A known protocol number shows its case details; the unknown number typed next shows
            // the no-results layout and no detail layout.
            device.Execute("type protocol_query_filter 2026102100087");
            var found = device.Execute("tap search_btn");
            Assert.Contains("#reason_detail \"Oscilação de tensão\"", found);
            Assert.Contains("#channel_detail_title \"Call center\"", found);

            device.Execute("type protocol_query_filter 2026999999999");
            var missing = device.Execute("tap search_btn");
            Assert.Contains("LinearLayout #no_results", missing);
            Assert.DoesNotContain("#protocol_detail_layout", missing);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void MyDataShowsTheContactAndSavesTheConsents()
        {
            device.Execute("tap myEvvanixFragment");
            device.Execute("tap goto_user_management_linear_layout");
            device.Execute("tap my_evvanix_my_data_Term");
            // The form fills in after a call completes, so the test waits for the phone field
            // before reading the contact values.
            var form = Until("#promotionPhone");
            Assert.Contains("#emailInput \"ana.souza@example.com\"", form);
            Assert.Contains("#promotionPhone \"(21) 987654321\"", form);
            Assert.Contains("#radioButtonNoShared \"Não\" [checked]", form);

            // Switches data sharing from "Não" to "Sim" and ticks checkBox3 before saving.
            device.Execute("check radioButtonYesShared");
            device.Execute("check checkBox3");
            device.Execute("tap updateButton");

            Assert.Contains("Dados atualizados com sucesso!", Until("Dados atualizados"));
            // After the success message, waits for the consent content to appear again and checks
            // that "Sim" is now the checked option.
            Assert.Contains("#radioButtonYesShared \"Sim\" [checked]", Until("#termConsentContent"));
            lock (Backend.Db.Gate)
            {
                // Compares the stored values with the texts the app sends for these choices.
                // ignoreCase accepts "True" or "true" for the flag.
                Assert.Equal("4", customer["contract"].S("optInDataSharing"));
                Assert.Equal("True", customer["contract"].S("flagEconomy"), ignoreCase: true);
            }
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void ChangingTheUsernameWithTheCodeLetsTheNewOneLogIn()
        {
            // The screen that opens this one (the profile) is reached by no screen of the app.
            Looper.MainLooper.Post(() => device.NavController.Navigate(ResourceTable.IdOf("Id", "changeUsernameFragment")));
            // A turn of the main looper lets the navigation posted above run before the first
            // command on the new screen.
            device.Execute("screen");
            device.Execute("check rbtnEmail");
            device.Execute("tap btnRecoverUserFinish");
            device.Execute("type txtChangeUsernameNewUsername ana.paula@example.com");
            device.Execute("type txtChangeUsernameConfirmNewUsername ana.paula@example.com");
            device.Execute("tap btnChangeUsernameFinish");
            Assert.Equal("verifyUsernameActivity", device.Destination);

            // The code is read from the backend's Codes table under the VerificationID that
            // DataManager holds once the code has been requested.
            device.Execute("type txtVeriyUsernameCode " + Backend.Db.Codes[DataManager.VerificationID]["code"]);
            device.Execute("tap btnVerifyUsernameFinish");
            // After verification, the cancel button of the following dialog returns to the account
            // tab.
            device.Execute("tap btnCancelar");
            Assert.Equal("myEvvanixFragment", device.Destination);

            // Logs out, confirms, switches to email login and signs in with the new username.
            // Reaching resumeFragment shows that the new login works. Dispose restores the old
            // email.
            device.Execute("tap logoutLayout");
            device.Execute("tap primaryActionTextButton");
            device.Execute("tap ButtonLoginMailChangeId");
            Login("ana.paula@example.com");
            Assert.Equal("resumeFragment", device.Destination);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void MyDataSectionsShowWhatMyDataLoaded()
        {
            device.Execute("tap myEvvanixFragment");
            device.Execute("tap goto_user_management_linear_layout");

            // Each section's dump must show its loaded value. The "back" commands return to the
            // section list between sections.
            Assert.Contains("#dataPropertyCepEditText \"22270-010\"", device.Execute("tap my_evvanix_my_data_Immobile"));
            device.Execute("back");
            Assert.Contains("#lgpdBankDetailsAccountEditText \"12345-6\"", device.Execute("tap my_evvanix_my_data_bank"));
            device.Execute("back");
            Assert.Contains("#billingAddressStreetEditText \"Rua Voluntários da Pátria\"", device.Execute("tap my_evvanix_my_data_address"));
            device.Execute("back");
            Assert.Contains("#lgpdSocialBenefitNisEditText \"Informação não consta em nossa base\"", device.Execute("tap my_evvanix_my_data_benefit"));
            device.Execute("back");
            // The vital-customer box only shows the stored state: it is disabled and unchecked.
            Assert.Contains("#lgpdVitalCustomerStatusCheckBox \"Cadastrado como cliente vital\" [disabled, unchecked]", device.Execute("tap my_evvanix_my_data_client"));
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void ASupplyWithNoDebitOrActiveServiceOffersToRegisterThem()
        {
            device.Execute("tap component_contract_data_container");
            // Makes the second supply of the list the current one. The sections opened next show
            // that supply's missing debit and service data.
            device.Execute("item supplies_rv 1");
            device.Execute("tap myEvvanixFragment");
            device.Execute("tap goto_user_management_linear_layout");

            // With no debit on record, the bank section shows no form and offers a register link
            // instead.
            Assert.DoesNotContain("#lgpdBankDetailsFormLayout", device.Execute("tap my_evvanix_my_data_bank"));
            device.Execute("tap lgpdBankDetailsRegisterTextView");
            Assert.Equal("automaticDebitRegistrationPreviewInfoFragment", device.Destination);
            device.Execute("back");
            // Two "back" commands: one leaves the debit registration preview and one leaves the
            // bank section.
            device.Execute("back");
            Assert.DoesNotContain("#billingAddressFormLayout", device.Execute("tap my_evvanix_my_data_address"));
            device.Execute("tap billingAddressRegisterTextView");
            Assert.Equal("nav_virtual_invoice_list", device.Destination);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void ChangedContactsAreKeptAndABadEmailCannotBeSaved()
        {
            device.Execute("tap myEvvanixFragment");
            device.Execute("tap goto_user_management_linear_layout");
            Assert.Contains("#contactMyDataPhoneTwoEditText \"(21) 25551234\"", device.Execute("tap my_evvanix_my_data_contact"));

            device.Execute("type contactMyDataPhoneTwoEditText (21) 99876-5432");
            // An incomplete email shows its error and disables saving, even though the phone typed
            // before it is valid.
            var wrong = device.Execute("type contactMyDataEmailEditText ana.paula@");
            Assert.Contains("error: Informe um e-mail válido.", wrong);
            Assert.Contains("#contactMyDataSaveButton \"Salvar alterações\" [disabled]", wrong);

            device.Execute("type contactMyDataEmailEditText ana.paula@example.com");
            device.Execute("tap contactMyDataSaveButton");
            Until("Dados atualizados");
            // Closes the success dialog.
            device.Execute("tap primaryActionTextButton");
            lock (Backend.Db.Gate)
            {
                // The phone is stored as digits only: "(21) 99876-5432" becomes "21998765432".
                Assert.Equal("21998765432", customer.S("TelefonoSecundario"));
                Assert.Equal("ana.paula@example.com", customer.S("Email"));
            }

            device.Execute("back");
            var reopened = device.Execute("tap my_evvanix_my_data_contact");
            // On reopening, the stored digits are shown as "(21) 998765432", without the hyphen
            // that was typed.
            Assert.Contains("#contactMyDataPhoneTwoEditText \"(21) 998765432\"", reopened);
            Assert.Contains("#contactMyDataEmailEditText \"ana.paula@example.com\"", reopened);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void TheConsentLinkOpensTheContractWhoseChangesAreSaved()
        {
            device.Execute("tap myEvvanixFragment");
            device.Execute("tap goto_user_management_linear_layout");
            device.Execute("tap my_evvanix_my_data_Term");
            Until("#promotionPhone");
            device.Execute("tap linkContato");
            // The consent form's link opens the contract form. The test waits for it to load the
            // mother's name.
            Assert.Contains("#myDataContractMotherNameEditText \"Martins\"", Until("#myDataContractMotherNameEditText"));

            device.Execute("check myDataContractSpouseCheckBox");
            device.Execute("type myDataContractSpouseNameEditText Bruno Martins");
            // The app rejects this CPF with an error and keeps saving disabled until a CPF it
            // accepts is typed.
            var wrong = device.Execute("type myDataContractSpouseCpfEditText 111.111.111-12");
            Assert.Contains("error: CPF inválido", wrong);
            Assert.Contains("#myDataContractSaveButton \"Salvar alterações\" [disabled]", wrong);

            device.Execute("type myDataContractSpouseCpfEditText 390.533.447-05");
            device.Execute("type myDataContractMotherNameEditText Helena Martins");
            device.Execute("tap myDataContractSaveButton");
            Until("Dados atualizados");
            lock (Backend.Db.Gate)
            {
                Assert.Equal("Helena Martins", customer["contract"].S("maternalSurname"));
                // The CPF is stored without its dots and hyphen.
                Assert.Equal("39053344705", customer["contract"].S("conjugeCpf"));
                Assert.Equal("3", customer["contract"].S("optInDataSharing"));
            }
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void AWrongCurrentPasswordFailsAndTheNewOneLogsIn()
        {
            var account = device.Execute("tap myEvvanixFragment");
            Assert.DoesNotContain("Apagar", account);
            // On this screen the view named goto_notifications opens the password change form.
            device.Execute("tap goto_notifications");
            device.Execute("type txtChangePasswordCurrent Errada@2024");
            device.Execute("type txtChangePasswordNew NovaSenha#2025");
            // Typing a confirmation that differs from the new password shows the mismatch error
            // before any tap.
            Assert.Contains("error: Você deve inserir a mesma senha.", device.Execute("type txtChangePasswordConfirmNew NovaSenha#2024"));
            device.Execute("type txtChangePasswordConfirmNew NovaSenha#2025");

            device.Execute("tap btnChangePassword");
            // The backend's rejection of the wrong current password arrives after the tap, so the
            // test waits for the message.
            Assert.Contains("Os dados não estão corretos", Until("Os dados não estão corretos"));
            device.Execute("tap btnCancelar");
            device.Execute("type txtChangePasswordCurrent Bradelia@2024");
            device.Execute("tap btnChangePassword");
            Assert.Equal("myEvvanixFragment", device.Destination);

            device.Execute("tap logoutLayout");
            device.Execute("tap primaryActionTextButton");
            device.Execute("tap ButtonLoginMailChangeId");
            // Logging in with the new password proves the change was saved. Dispose resets the
            // password afterwards.
            Login("ana.souza@example.com", "NovaSenha#2025");
            Assert.Equal("resumeFragment", device.Destination);
            Assert.Empty(Looper.MainLooper.Errors);
        }
    }
}
