/*
 * Account view: set up by whether the client is CNPJ, and routes to the public home or the SSL
 * alert.
 */
namespace JallaRix.Droid.Modules.PrivateZone.MyEvvanix.IView
{
    public interface IMyEvvanixView
    {
        void ClienteType(bool isCNPJ);
        void NavitageToPublicHome();
        void NavitageToPublicHomeLoginPerson();
        void NavigateToSslAlert();
    }
}
