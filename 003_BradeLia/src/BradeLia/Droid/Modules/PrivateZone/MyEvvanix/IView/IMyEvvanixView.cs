/*
 * Account home view contract: a CNPJ client-type flag and navigation to public home screens.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.IView
{
    public interface IMyEvvanixView
    {
        void ClienteType(bool isCNPJ);
        void NavitageToPublicHome();
        void NavitageToPublicHomeLoginPerson();
        void NavigateToSslAlert();
    }
}
