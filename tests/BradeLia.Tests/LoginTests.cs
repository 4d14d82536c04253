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
    /// The person login on the Android stand-in against the backend: a session, a wrong password,
    /// and an old-portal account.
    /// </summary>
    public class LoginTests : IDisposable
    {
        private readonly Device device = new Device();

        public LoginTests()
        {
            Preferences.Clear();
            Preferences.Set("flagOnboarding", true);
            ValidationUtility.DeleteUserSession();
            ValidationUtility.DeleteAccountInfo();
            DataManager.Email = DataManager.DocumentNumber = DataManager.Phone = null;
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
            ValidationUtility.CleanupDataManager();
        }

        private string Login(string user, string password)
        {
            device.Execute("type emailEditText " + user);
            device.Execute("type passwordEditText " + password);
            return device.Execute("tap loginButton");
        }

        [Fact]
        public void LoginStoresTheSessionAndGoesOnToThePrivateArea()
        {
            Login("ana.souza@example.com", "Bradelia@2024");

            Assert.Equal("resumeFragment", device.Destination);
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
            Assert.Contains("\"Usuário ou senha inválidos.\"", screen.Split("-- dialog --").Last());
            Assert.Empty(DataManager.RealmInstance.All<UserSession>());
            Assert.Empty(Looper.MainLooper.Errors);
        }

        [Fact]
        public void OldPortalAccountTakesTheMigrationPath()
        {
            Login("marina.ribeiro@example.com", "Marina@2019");

            Assert.False(string.IsNullOrEmpty(DataManager.MigrationToken));
            Assert.Equal("71460325826", DataManager.UserDataMigration.personalId);
            Assert.True(DataManager.IsMigratrionProcess);
            Assert.Equal("completionFragment", device.NavController.Unreached.Single());
            Assert.Empty(DataManager.RealmInstance.All<UserSession>());
        }
    }
}
