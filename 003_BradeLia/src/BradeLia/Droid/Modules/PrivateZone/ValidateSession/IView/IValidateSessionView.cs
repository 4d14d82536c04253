/*
 * Session check view: reports success or error, then opens the private home, closes the session,
 * or shows the SSL alert.
 */
namespace BradeLia.Droid.Modules.PrivateZone.ValidateSession.IView
{
    public interface IValidateSessionView
    {
        void Success();
        void Error();
        void NavigateToPrivateHome();
        void CloseSession();
        void NavigateToSslAlert();
    }
}
