namespace BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecoveryEnterUsername.IView
{
    /// <summary>
    /// Contract for the screens that start password recovery from a username.
    /// </summary>
    public interface IPasswordRecoveryEnterUsernameView
    {
        void NavigateToPasswordRecovery(bool isEmail);
        void NavigateToUnRegisteredUser();
        void NavigateToUserRecovery();
        void GoToUrl(string url);
        void NavigateToSslAlert();
    }
}
