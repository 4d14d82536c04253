namespace BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery
{
    /// <summary>
    /// Contract for the screen where the new username is chosen.
    /// </summary>
    public interface IUsernameRecoveryNewUsernameView
    {
        /// <summary>
        /// The parameter is the process, "RESET" or "CHANGE".
        /// </summary>
        void NavigateToVerifyUsernameActivity(string paramvalue);
        void closeTimer();
        void resendOtp();
        void NavigateToSslAlert();
    }
}
