namespace BradeLia.Droid.Modules.PublicZone.UserManagement.PasswordRecovery.IView
{
    /// <summary>
    /// Contract for the screen where the code and the new password are entered.
    /// </summary>
    public interface IPasswordRecoveryView
    {
        void resendOtp();
        void NavigateToLogin();
        void NavigateToSslAlert();
    }
}
