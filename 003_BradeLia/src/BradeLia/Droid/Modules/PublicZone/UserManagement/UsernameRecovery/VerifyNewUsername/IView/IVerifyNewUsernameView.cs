namespace BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery.VerifyNewUsername.IView
{
    /// <summary>
    /// Contract for the screen where the code for the new username is checked.
    /// </summary>
    public interface IVerifyNewUsernameView
    {
        void NavigateToLogin();
        void NavigateToMyEvvanix();
        void ShowModal();
        void resendOtp();
        void closeTimer();
        void NavigateToSslAlert();
    }
}
