/*
 * Edit profile view: goes to login, or validates user deletion according to whether the client is
 * CNPJ.
 */
namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.EditProfile.IView
{
    public interface IEditProfileView
    {
        void NavigateToLogin();
        void ValidateDeleteUser(bool isCPNJ);
        void NavigateToSslAlert();
    }
}
