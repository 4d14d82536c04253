namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Register.VerifyCheckIn.IView
{
    /// <summary>
    /// Contract for the screen that checks the registration code.
    /// </summary>
    public interface IVerifyCheckInView
    {
        void resendOtp(string tag);
        void closeTimer();
        void NavigateToFinishCheckIn();
        void NavigateToMerge();
        void NavigateToVerifyHome();
        void NavigateToSslAlert();
    }
}
