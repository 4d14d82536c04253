/*
 * Walks the registration flow from the login form through the device's text commands against the
 * shared backend, then checks the screens reached and the account stored. Register carries a new
 * document from the access form to the verification screen. SentCode then reads the code the
 * backend issued. Each test gets its own device, and leaves no stored session or account info
 * behind.
 */
using System;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using Android.Widget;
using AndroidHost;
using Common.functions;
using Data.models.Response.User.Retrieve;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// Registration on the Android stand-in against the backend, from the login's "Cadastre-se": the
    /// access form, the customer's contact code, the form, the code and the finish screen, or the
    /// options of a document already registered.
    /// </summary>
    public class RegistrationTests : IDisposable
    {
        /// <summary>
        /// One device per test instance, disposed before the stored session and account info are
        /// removed.
        /// </summary>
        private readonly Device device = new Device();

        /// <summary>
        /// Unlike the login tests, the device is left on its start screen; each test taps into
        /// login itself.
        /// </summary>
        public RegistrationTests()
        {
            Preferences.Clear();
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            Looper.MainLooper.Errors.Clear();
            device.Start();
        }

        public void Dispose()
        {
            device.Dispose();
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
        }

        /// <summary>
        /// From the login's "Cadastre-se": the CPF on the access form, the code sent to the
        /// customer's e-mail, then the form with the customer's mobile filled in, the password, the
        /// consents accepted.
        /// </summary>
        private string Register(string document, string phone, string password)
        {
            device.Execute("tap loginPersonButton");
            device.Execute("tap ButtonRegisterId");
            device.Execute("type documentSelector_documentNumber " + document);
            device.Execute("tap publicAccessFormNextButton");
            // Picks the first contact in the customer data list as the target for the code.
            device.Execute("item searchInstallationUserDataRecyclerView 0");
            device.Execute("tap searchInstallationUserSendButton");
            // The backend keys this code by "cliente:" plus the document, not by the verification
            // ID.
            device.Execute("type searchInstallationSecurityCodeEditText " + Backend.Db.Codes["cliente:" + document]["code"]);
            var form = device.Execute("tap searchInstallationSecurityCodeSendButton");
            Assert.Equal("userRegistryFragment", device.Destination);
            // The form must already show the customer's mobile, quoted in the screen text.
            Assert.Contains("#txtCheckInPhone \"" + phone + "\"", form);
            device.Execute("type txtCheckInPassword " + password);
            var next = (Button)device.Activity.FindViewById(ResourceTable.IdOf("Id", "btnCheckInNext"));
            // With only one password typed, the Next button's text is still the gray_text colour.
            Assert.Equal(ResourceTable.Color(ResourceTable.IdOf("Color", "gray_text")), next.CurrentTextColor);
            device.Execute("type txtCheckInReenterPassword " + password);
            device.Execute("check termsAndConditionCheck");
            device.Execute("tap consentAcceptButton");
            device.Execute("check privacyCheck");
            device.Execute("tap consentAcceptButton");
            // Returns the screen after Next; the caller checks the destination.
            return device.Execute("tap btnCheckInNext");
        }

        /// <summary>
        /// Uses DataManager.VerificationID, so it returns the code of the most recent send.
        /// </summary>
        private static string SentCode() => Backend.Db.Codes[DataManager.VerificationID]["code"].ToString();

        [Fact]
        public void RegistrationWithTheCodeCreatesAnAccountThatLogsIn()
        {
            Register("24358190642", "964321098", "Rafael@2026");
            Assert.Equal("verifyCheckInFragment", device.Destination);

            // A wrong code is refused; the right one ends the registration.
            device.Execute("type txt_veriy_check_in_code " + (SentCode() == "000000" ? "111111" : "000000"));
            // The wrong code is chosen to differ from the sent one: "111111" if the sent code is
            // "000000", otherwise "000000". The error dialog must be closed with btnCancelar
            // before the right code is typed.
            Assert.Contains("\"O código inserido não está correto, tente novamente.\"", device.Execute("tap verify_check_in_finish_btn"));
            device.Execute("tap btnCancelar");
            device.Execute("type txt_veriy_check_in_code " + SentCode());
            device.Execute("tap verify_check_in_finish_btn");
            Assert.Equal("finishPasswordRegisterFragment", device.Destination);

            // The finish button returns to login, and the new account signs in with the password
            // it registered with.
            device.Execute("tap btnFinishCheckInFinish");
            device.Execute("type emailEditText rafael.batista@example.com");
            device.Execute("type passwordEditText Rafael@2026");
            device.Execute("tap loginButton");
            // Logging in stores the account info, and exactly one record with the registered
            // e-mail must exist.
            Assert.Equal("rafael.batista@example.com", DataManager.RealmInstance.All<AccountInfo>().Single().email);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void AlreadyRegisteredDocumentOffersTheOptions()
        {
            device.Execute("tap loginPersonButton");
            device.Execute("tap ButtonRegisterId");
            // These digits are the same as the CPF the login tests expect for their first account,
            // so the backend already has a registration for them.
            device.Execute("type documentSelector_documentNumber 52998224725");
            var screen = device.Execute("tap publicAccessFormNextButton");

            Assert.Equal("optionAlreadyRegisterFragment", device.Destination);
            Assert.Contains("\"Já existe um cadastro com estes dados.\"", screen);
            // Choosing the existing-user option and confirming sends the flow back to the login
            // form.
            device.Execute("check rbHaveAnUSER");
            device.Execute("tap buttonConfirm");
            Assert.Equal("loginUserFragment", device.Destination);
        }
    }
}
