/*
 * Completion view: opens the check-in verification or the SSL alert.
 */
namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Completion.IView
{
    public interface ICompletionView
    {
        void NavigateToVerifyCheckIn();
        void NavigateToSslAlert();
    }
}
