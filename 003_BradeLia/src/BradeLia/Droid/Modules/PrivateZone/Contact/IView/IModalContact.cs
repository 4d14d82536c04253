/*
 * Contact modal view contract: navigation to the first modal, errors, SSL exceptions.
 */
namespace BradeLia.Droid.Modules.PrivateZone.Contact.IView
{
    public interface IModalContact
    {
        void NavigateToModalOne();
        void ShowError();
        void NavigateToSslException();
    }
}
