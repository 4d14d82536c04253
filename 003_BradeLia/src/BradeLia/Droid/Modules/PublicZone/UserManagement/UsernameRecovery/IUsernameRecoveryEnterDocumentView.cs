namespace BradeLia.Droid.Modules.PublicZone.UserManagement.UsernameRecovery
{
    /// <summary>
    /// Contract for a screen that starts username recovery from the document.
    /// </summary>
    public interface IUsernameRecoveryEnterDocumentView
    {
        void NavigateToUsernameRecoveryFragment();
        void NavigateToUsernameRecoveryNewUsername();
        void NavigateToUnRegisteredUser();
    }
}
