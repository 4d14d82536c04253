namespace BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery
{
    /// <summary>
    /// Contract for the screen where a new username is chosen in username recovery.
    /// </summary>
    public interface IUsernameRecoveryNewUsernameView
    {
        void NavigateToVerifyUsernameActivity(string paramvalue);
        void resendOtp();
        void closeTimer();
        void NavigateToSslAlert();
    }
}
