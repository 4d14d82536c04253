using System;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using AndroidHost;
using Common.functions;
using Data.models.Response.User.Retrieve;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// Registration on the Android stand-in against the backend: the form, the code and the finish
    /// screen, or the options of a document already registered.
    /// </summary>
    public class RegistrationTests : IDisposable
    {
        private readonly Device device = new Device();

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
        /// Opens the form as the installation search does once it found the customer by the
        /// document (a screen of the public zone), types the mobile and the password, accepts the
        /// consents and continues.
        /// </summary>
        private string Register(string document, string phone, string password)
        {
            var args = new Bundle();
            args.PutString("ORIGIN", "REGISTER");
            args.PutString("VALUE", document);
            args.PutString("ITEM", "{\"keyValue\":\"Email\"}");
            Looper.MainLooper.Post(() => device.NavController.Navigate(ResourceTable.IdOf("Id", "userRegistryFragment"), args));
            device.Execute("screen");
            device.Execute("type txtCheckInPhone " + phone);
            device.Execute("type txtCheckInPassword " + password);
            device.Execute("type txtCheckInReenterPassword " + password);
            device.Execute("check termsAndConditionCheck");
            device.Execute("tap consentAcceptButton");
            device.Execute("check privacyCheck");
            device.Execute("tap consentAcceptButton");
            return device.Execute("tap btnCheckInNext");
        }

        private static string SentCode() => Backend.Db.Codes[DataManager.VerificationID]["code"].ToString();

        [Fact]
        public void RegistrationWithTheCodeCreatesAnAccountThatLogsIn()
        {
            Register("24358190642", "964321098", "Rafael@2026");
            Assert.Equal("verifyCheckInFragment", device.Destination);

            // A wrong code is refused; the right one ends the registration.
            device.Execute("type txt_veriy_check_in_code " + (SentCode() == "000000" ? "111111" : "000000"));
            Assert.Contains("\"O código inserido não está correto, tente novamente.\"", device.Execute("tap verify_check_in_finish_btn"));
            device.Execute("tap btnCancelar");
            device.Execute("type txt_veriy_check_in_code " + SentCode());
            device.Execute("tap verify_check_in_finish_btn");
            Assert.Equal("finishPasswordRegisterFragment", device.Destination);

            device.Execute("tap btnFinishCheckInFinish");
            device.Execute("type emailEditText rafael.batista@example.com");
            device.Execute("type passwordEditText Rafael@2026");
            device.Execute("tap loginButton");
            Assert.Equal("rafael.batista@example.com", DataManager.RealmInstance.All<AccountInfo>().Single().email);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void AlreadyRegisteredDocumentOffersTheOptions()
        {
            var screen = Register("52998224725", "987654321", "Outra@2026");

            Assert.Equal("optionAlreadyRegisterFragment", device.Destination);
            Assert.Contains("#rbHaveAnUSERPasswordChage", screen);
            device.Execute("check rbHaveAnUSER");
            device.Execute("tap buttonConfirm");
            Assert.Equal("loginUserFragment", device.Destination);
        }
    }
}
