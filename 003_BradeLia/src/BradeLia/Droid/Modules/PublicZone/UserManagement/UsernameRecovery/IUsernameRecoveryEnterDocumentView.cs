namespace BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery
{
    /// <summary>
    /// Contract for the screen where the document of a username recovery is entered.
    /// </summary>
    public interface IUsernameRecoveryEnterDocumentView
    {
        void NavigateToUsernameRecoveryFragment();
        void NavigateToUsernameRecoveryNewUsername();
        void NavigateToUnRegisteredUser();
    }
}
