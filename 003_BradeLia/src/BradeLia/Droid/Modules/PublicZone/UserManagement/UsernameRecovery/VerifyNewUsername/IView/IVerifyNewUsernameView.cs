namespace BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery.VerifyNewUsername.IView
{
    /// <summary>
    /// Contract for the screen that confirms a new username with the code sent to it.
    /// </summary>
    public interface IVerifyNewUsernameView
    {
        void ShowModal();
        void resendOtp();
        void closeTimer();
        void NavigateToLogin();
        void NavigateToMyEvvanix();
        void NavigateToSslAlert();
    }
}
