/*
 * Runs password and username recovery from the login screen on a Device, reading each verification
 * code straight from Backend.Db.Codes instead of from a message. The constructor resets
 * preferences with the onboarding flag set, removes the session and account info, clears looper
 * errors, starts the device and opens the person login, so every test begins on the login form.
 * Two tests check that an unknown document or username adds no code and that an arbitrary code is
 * then rejected. Dispose closes the device and removes the session, the account and the supplies.
 */
using System;
using System.Linq;
using Android.OS;
using AndroidHost;
using Common.functions;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Xamarin.Essentials;
using Xunit;

namespace BradeLia.Tests
{
    /// <summary>
    /// Password and username recovery on the Android stand-in against the backend, from the login
    /// screen; the codes are read where the backend wrote them.
    /// </summary>
    public class RecoveryTests : IDisposable
    {
        private readonly Device device = new Device();

        public RecoveryTests()
        {
            Preferences.Clear();
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            Looper.MainLooper.Errors.Clear();
            device.Start();
            device.Execute("tap loginPersonButton");
        }

        public void Dispose()
        {
            device.Dispose();
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            ValidationUtility.DeleteListSupply();
        }

        /// <summary>The code of the app's last request, as the backend "sent" it.</summary>
        private static string SentCode() => Backend.Db.Codes[DataManager.VerificationID]["code"].ToString();

        /// <summary>
        /// Only the password is typed here: callers type the username first. The return value is
        /// the screen after the login tap.
        /// </summary>
        private string Login(string password)
        {
            device.Execute("type passwordEditText " + password);
            return device.Execute("tap loginButton");
        }

        [Fact]
        public void PasswordRecoveryWithTheCodeChangesThePassword()
        {
            device.Execute("tap recoverpasswordButton");
            device.Execute("type txtIRFNCPF joana.alves@example.com");
            device.Execute("tap CbillDataButton");
            Assert.Equal("otpReceiptFragment", device.Destination);

            device.Execute("type txtRecoverPasswordCode " + SentCode());
            device.Execute("type txtRecoverPasswordNewPassword Joana#2026");
            device.Execute("type txtRecoverPasswordConfirmNewPassword Joana#2026");
            Assert.Contains("\"Sua senha foi alterada.\"", device.Execute("tap btnRecoverPasswordFinish"));
            device.Execute("tap btnAcceptAlert");
            Assert.Equal("loginUserFragment", device.Destination);

            device.Execute("type emailEditText joana.alves@example.com");
            // After the change the old password is rejected, and btnOk closes that error before
            // the new password is tried.
            Assert.Contains("\"Usuário ou senha inválidos.\"", Login("Joana@2024"));
            device.Execute("tap btnOk");
            Login("Joana#2026");
            // A successful login lands on socialProductMergeFragment and stores a session with the
            // recovered username.
            Assert.Equal("socialProductMergeFragment", device.Destination);
            Assert.Equal("joana.alves@example.com", DataManager.RealmInstance.All<UserSession>().Single().Username);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void UsernameRecoveryChangesThePhoneLogin()
        {
            device.Execute("tap recoverusernameButton");
            device.Execute("type documentSelector_documentNumber 39810546289");
            // The stored phone is shown masked before the phone option is chosen.
            Assert.Contains("#txtRecoverUserPhone \"(21) *****-4567\"", device.Execute("tap btnNext"));
            device.Execute("check rbtnPhone");
            device.Execute("tap btnRecoverUserFinish");
            Assert.Equal("recoverNewUsernameFragment", device.Destination);
            device.Execute("type txtCheckInPhoneDDD 21");
            device.Execute("type txtNewUsername 912345678");
            device.Execute("type txtConfirmNewUsername 912345678");
            device.Execute("type txtCode " + SentCode());
            device.Execute("tap btnNext");
            Assert.Equal("verifyUsernameActivity", device.Destination);

            // The verification step made a new request, so SentCode now returns the newer code.
            device.Execute("type txtVeriyUsernameCode " + SentCode());
            device.Execute("tap btnVerifyUsernameFinish");
            device.Execute("tap toLogin");
            Assert.Equal("loginUserFragment", device.Destination);

            // Phone login takes the area code and the number together, 21 followed by 912345678,
            // matching the values typed above.
            device.Execute("tap btnPhoneSelect");
            device.Execute("type emailEditText 21912345678");
            Login("CarlosRio#2024");
            // The account reached through the new phone login is the one whose document started
            // the recovery.
            Assert.Equal("carlos.lima@example.com", DataManager.RealmInstance.All<AccountInfo>().Single().email);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void UnknownDocumentGoesStraightToTheNewUsernameStep()
        {
            // The count is taken first: an unknown document must send no code, and the flow still
            // goes on to the new-username step.
            int codes = Backend.Db.Codes.Count;
            device.Execute("tap recoverusernameButton");
            device.Execute("type documentSelector_documentNumber 27610458317");
            device.Execute("tap btnNext");

            Assert.Equal("recoverNewUsernameFragment", device.Destination);
            Assert.Equal(codes, Backend.Db.Codes.Count);
            device.Execute("type txtNewUsername novo@example.com");
            device.Execute("type txtConfirmNewUsername novo@example.com");
            // Since no code was sent for this document, any code typed is rejected.
            device.Execute("type txtCode 123456");
            Assert.Contains("\"O código inserido não está correto, tente novamente.\"", device.Execute("tap btnNext"));
        }

        [Fact]
        public void UnknownUsernameCannotResetAPassword()
        {
            // An unknown username must not add a code, and the reset screen then rejects any code.
            int codes = Backend.Db.Codes.Count;
            device.Execute("tap recoverpasswordButton");
            device.Execute("type txtIRFNCPF ninguem@example.com");
            device.Execute("tap CbillDataButton");

            Assert.Equal(codes, Backend.Db.Codes.Count);
            device.Execute("type txtRecoverPasswordCode 123456");
            device.Execute("type txtRecoverPasswordNewPassword Nova#2026");
            device.Execute("type txtRecoverPasswordConfirmNewPassword Nova#2026");
            Assert.Contains("\"O código inserido não está correto, tente novamente.\"", device.Execute("tap btnRecoverPasswordFinish"));
        }
    }
}
