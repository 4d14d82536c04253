/*
 * Tells the payment menu view where to go next by counting the supplies stored in Realm. OnDestroy
 * clears the view, so calls made after destruction do nothing.
 */
using System.Linq;
using Data.models.Home;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.IView;
using Common.functions;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.Presenter
{
    public class PaymentMenuPresenter : BasePresenter
    {
        
        IPaymentMenuView view;

        public PaymentMenuPresenter(IPaymentMenuView view)
        {
            this.view = view;
        }
        
        public void SetNavigate(string origin)
        {
            var supplyList = DataManager.RealmInstance.All<ListaSuministro>().ToList();
            // Zero or one stored supply gives false; two or more gives true.
            bool isMultiSupply =  supplyList.Count > 1;
            view?.GoToNextPage(isMultiSupply, origin);
        }

        public override void OnDestroy()
        {
            this.view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
