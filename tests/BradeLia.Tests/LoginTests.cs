/*
 * Drives the person login through the app's screens against a shared in-memory backend and checks
 * where each account lands and what gets stored locally. xUnit builds a new instance for every
 * test, so the constructor resets preferences, stored session, account info and main-looper
 * errors, then starts the device on the login form. Dispose tears the same state down again. Tests
 * talk to the device only through text commands, and read its current fragment from Destination.
 */
using System;
using System.Linq;
using Android.Content.Res;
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
    /// The person login on the Android stand-in against the backend: a session, a wrong password,
    /// the consent step, an old-portal account (migrated, or offered to the new account of its
    /// e-mail) and an account with no CPF.
    /// </summary>
    public class LoginTests : IDisposable
    {
        /// <summary>
        /// Owned by this test instance only, and disposed in Dispose before the stored data is
        /// deleted.
        /// </summary>
        private readonly Device device = new Device();

        public LoginTests()
        {
            // Preferences are wiped first, so the onboarding flag set next is the only preference
            // carried into the run.
            Preferences.Clear();
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            // These contact fields are nulled before start, so no value left by an earlier test
            // steers the login.
            DataManager.Email = DataManager.DocumentNumber = DataManager.Phone = null;
            // Each test ends with Assert.Empty on these errors, so they must start empty to count
            // only this test's failures.
            Looper.MainLooper.Errors.Clear();
            device.Start();
            // Every test in this class therefore begins on the person-login form.
            device.Execute("tap loginPersonButton");
        }

        public void Dispose()
        {
            device.Dispose();
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            ValidationUtility.DeleteListSupply();
            ValidationUtility.CleanupDataManager();
            // Set by the no-CPF test and not covered by CleanupDataManager here, so it is nulled
            // explicitly.
            DataManager.EvvanixIDCompletionConsent = null;
        }

        /// <summary>
        /// Types both fields and returns the screen text after the login tap; callers read
        /// device.Destination afterwards for the navigation result.
        /// </summary>
        private string Login(string user, string password)
        {
            device.Execute("type emailEditText " + user);
            device.Execute("type passwordEditText " + password);
            return device.Execute("tap loginButton");
        }

        [Fact]
        public void LoginStoresTheSessionAndGoesOnToThePrivateArea()
        {
            // Switching to phone and back leaves the form in e-mail mode; the next assert checks
            // the view's background is the colorLogin resource.
            device.Execute("tap btnPhoneSelect");
            device.Execute("tap btnMailSelect");
            Assert.Equal(ResourceTable.Color(ResourceTable.IdOf("Color", "colorLogin")), device.Activity.FindViewById(2131427667).BackgroundColor);
            Login("ana.souza@example.com", "Bradelia@2024");

            Assert.Equal("resumeFragment", device.Destination);
            // Single fails unless exactly one session was persisted, so a duplicate save also
            // fails the test.
            var session = DataManager.RealmInstance.All<UserSession>().Single();
            Assert.Equal("ana.souza@example.com", session.Username);
            Assert.False(string.IsNullOrEmpty(session.Password));
            Assert.Equal("529.982.247-25", DataManager.RealmInstance.All<AccountInfo>().Single().personalId);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void WrongPasswordShowsTheInvalidDataDialog()
        {
            var screen = Login("ana.souza@example.com", "Errada@2024");

            Assert.Equal("loginUserFragment", device.Destination);
            // Splitting on the dialog marker and taking Last keeps only the text after the final
            // marker, so the message must be in the last dialog shown; with no marker the whole
            // screen is searched.
            Assert.Contains("\"Usuário ou senha inválidos.\"", screen.Split("-- dialog --").Last());
            Assert.Empty(DataManager.RealmInstance.All<UserSession>());
            Assert.Empty(Looper.MainLooper.Errors);
        }

        /// <summary>
        /// The terms consent and the privacy consent each need their box checked and then an accept
        /// tap, in that order, before the given button is tapped.
        /// </summary>
        private string Consents(string next)
        {
            device.Execute("check termsAndConditionCheck");
            device.Execute("tap consentAcceptButton");
            device.Execute("check privacyCheck");
            device.Execute("tap consentAcceptButton");
            return device.Execute("tap " + next);
        }

        [Fact]
        public void ConsentStepLeadsHome()
        {
            Login("carlos.lima@example.com", "CarlosRio#2024");
            Assert.Equal("completionConsentFragment", device.Destination);

            Consents("btnCompletionConsentNext");
            Assert.Equal("resumeFragment", device.Destination);
            Assert.Equal("carlos.lima@example.com", DataManager.RealmInstance.All<UserSession>().Single().Username);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void OldPortalAccountTakesTheMigrationPath()
        {
            Login("marina.ribeiro@example.com", "Marina@2019");
            Assert.Equal("completionFragment", device.Destination);
            // The login fills UserDataMigration with the legacy record, here including its
            // personalId.
            Assert.Equal("71460325826", DataManager.UserDataMigration.personalId);
            try
            {
                device.Execute("type txtCheckInPhoneDDD 21");
                device.Execute("type txtCheckInPhone 976543210");
                Consents("btnCheckInFinish");
                Assert.Equal("verifyCheckInFragment", device.Destination);

                // The code is read from the backend under the current verification ID instead of
                // being typed as a fixed value.
                device.Execute("type txt_veriy_check_in_code " + Backend.Db.Codes[DataManager.VerificationID]["code"]);
                Assert.Contains("#btn_lets_go", device.Execute("tap verify_check_in_finish_btn"));
                device.Execute("tap btn_lets_go");
                Assert.Equal("resumeFragment", device.Destination);
                // The DDD and the number are stored with the +55 prefix, so "21" plus "976543210"
                // becomes "+5521976543210".
                Assert.Equal("+5521976543210", DataManager.RealmInstance.All<AccountInfo>().Single().phoneNumber);
                Assert.Empty(Looper.MainLooper.Errors);
            }
            finally
            {
                // The old-portal account stays to be migrated for the other tests.
                lock (Backend.Db.Gate)
                {
                    // Both steps run under the backend's Gate: this removes the new-portal user
                    // the migration created.
                    Backend.Db.Users.Remove(Backend.Db.Users.FirstOrDefault(u => (string)u["email"] == "marina.ribeiro@example.com"));
                    // Dropping the "migrated" key returns the legacy record to its unmigrated
                    // state.
                    Backend.Db.LegacyUsers.Single(l => (string)l["username"] == "marina.ribeiro@example.com").AsObject().Remove("migrated");
                }
            }
        }

        [Fact]
        public void OldPortalLoginWhoseEmailHasANewAccountTakesTheReverseMerge()
        {
            Assert.Contains("lucas.ferreira@example.com", Login("lucas.ferreira@example.com", "Lucas@2017"));
            Assert.Equal("inverseSocialProductMergeFragment", device.Destination);

            // The reverse-merge button returns to login, where the new account's own password
            // leads to socialProductMergeFragment.
            device.Execute("tap btnReverseMerge");
            Login("lucas.ferreira@example.com", "Lucas@2025");
            Assert.Equal("socialProductMergeFragment", device.Destination);
            // Exactly one merge candidate must be recorded, and it is the e-mail used for both
            // logins.
            Assert.Equal("lucas.ferreira@example.com", DataManager.MergeAccounts.Single().username);
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void AccountWithNoCpfCompletesItOnTheAccessForm()
        {
            var screen = Login("bruno.teixeira@example.com", "Bruno@2024");

            Assert.Equal("publicAccessFormFragment", device.Destination);
            Assert.Contains("#supplySearchButton", screen);
            // Dispose nulls this value, so it cannot leak into the next test.
            Assert.Equal("EVX6E03B9A1C758", DataManager.EvvanixIDCompletionConsent);
        }
    }
}
