/*
 * Presenter for the payment menu view that only stores the view reference, drops it again in
 * OnDestroy, and leaves the SSL exception alert override empty, so that alert shows nothing.
 */
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Payment.IView;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.Utils;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.Presenter
{
    public class PaymentMenuPresenter : BasePresenter
    {
        private IPaymentMenuView view;

        public PaymentMenuPresenter(IPaymentMenuView view) : base()
        {
            this.view = view;
        }

        public override void OnDestroy()
        {
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
        }
    }
}
