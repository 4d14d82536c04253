/*
 * Single callback that moves the flow to the new-username fragment.
 */
namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername.IView
{
    public interface IChangeUsernameView
    {
        void NavigateToChangeUsernameNewFragment();
    }
}
