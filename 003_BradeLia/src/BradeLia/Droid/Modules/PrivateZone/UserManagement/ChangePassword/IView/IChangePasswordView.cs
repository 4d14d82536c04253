/*
 * Change-password view that can navigate to MyEvvanix or to the SSL alert.
 */
namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangePassword.IView
{
    public interface IChangePasswordView
    {
        void NavigateToMyEvvanix();
        void NavigateToSslAlert();
    }
}
