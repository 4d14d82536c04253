namespace BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecoveryEnterUsername.IView
{
    /// <summary>
    /// Contract for the screens where the username of a password recovery is entered.
    /// </summary>
    public interface IPasswordRecoveryEnterUsernameView
    {
        void NavigateToUnRegisteredUser();
        void GoToUrl(string url);
        /// <summary>
        /// isEmail tells whether the code went to an e-mail or to a phone.
        /// </summary>
        void NavigateToPasswordRecovery(bool isEmail);
        void NavigateToUserRecovery();
        void NavigateToSslAlert();
    }
}
