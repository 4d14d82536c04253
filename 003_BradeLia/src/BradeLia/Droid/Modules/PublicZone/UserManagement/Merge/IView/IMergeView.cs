namespace BradeLia.Droid.Modules.PublicZone.UserManagement.Merge.IView
{
    /// <summary>
    /// Contract for the screen that merges old-portal accounts into the new one.
    /// </summary>
    public interface IMergeView
    {
        void NavigateToMain();
        void NavigateToSslAlert();
    }
}
