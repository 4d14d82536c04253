/*
 * Fetches the user's profile through the app-start facade and turns the reply into a navigation
 * outcome on the bound view. When RetrieveResponse reports true, nothing else runs. The view
 * reference is cleared in OnDestroy, and every view call is null-conditional, so a reply that
 * arrives after teardown does nothing.
 */
namespace BradeLia.Droid.Modules.PrivateZone.ValidateSession.Presenter
{
    using Bussines.Base;
    using BradeLia.Droid.Modules.Core;
    using BradeLia.Droid.Modules.PrivateZone.ValidateSession.IView;
    using System.Threading.Tasks;
    using static BradeLia.Droid.Modules.SSLExceptionManager.SSLExceptionManagerCore;

    public class ValidateSessionPresenter : BasePresenter
    {
        private IValidateSessionView view;

        public ValidateSessionPresenter(IValidateSessionView view)
        {
            this.view = view;
        }

        private async Task ValidateUserSession()
        {
            var response = await BusinessBase<SetGeneralDataWhenAppStartBusinessFacade>.Instance.AssignGetProfileResponse();

            if (RetrieveResponse(response, this, null, null).Result)
            {
                return;
            }

            // Status 0 opens the private home, -999 shows the error, and any other code closes the
            // session.
            switch (response.StatusCode)
            {
                case 0:
                    view?.NavigateToPrivateHome();
                    break;
                case -999:
                    view?.Error();
                    break;
                default:
                    view?.CloseSession();
                    break;
            }
        }

        public async void ValidateSession()
        {
            await ValidateUserSession();
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
