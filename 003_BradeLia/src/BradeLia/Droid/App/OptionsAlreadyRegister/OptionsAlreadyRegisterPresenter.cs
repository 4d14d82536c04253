/*
 * Presenter that keeps the register-options view only until OnDestroy clears it, and forwards the
 * SSL-exception alert to that view; after destruction the alert does nothing.
 */
using BradeLia.Droid.Modules.PublicZone.UserManagement.Register.OptionsAlreadyRegister.IView;
using BradeLia.Droid.Modules.Core;


namespace BradeLia.Droid.App.OptionsAlreadyRegister
{
    public class OptionsAlreadyRegisterPresenter : BasePresenter
    {
        private long mLastClickTime = 0L;
        // main view reference
        private IOptionsAlreadyRegisterView view;

        public OptionsAlreadyRegisterPresenter(IOptionsAlreadyRegisterView view)
        {
            this.view = view;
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
