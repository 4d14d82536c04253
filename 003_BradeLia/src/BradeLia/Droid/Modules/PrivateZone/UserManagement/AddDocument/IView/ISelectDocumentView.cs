/*
 * Add-document view that can navigate to MyEvvanix or to the SSL alert.
 */
namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.AddDocument.IView
{
    public interface ISelectDocumentView
    {
        void NavigateToMyEvvanix();
        void NavigateToSslAlert();
    }
}
