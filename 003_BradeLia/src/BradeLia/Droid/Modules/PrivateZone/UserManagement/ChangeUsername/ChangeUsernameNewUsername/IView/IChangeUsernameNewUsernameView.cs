/*
 * New-username step: passes one string on to the verify screen, or opens the SSL alert.
 */
namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername.ChangeUsernameNewUsername.IView
{
    public interface IChangeUsernameNewUsernameView
    {
        void NavigateToVerifyUsernameActivity(string param);
        void NavigateToSslAlert();
    }
}
