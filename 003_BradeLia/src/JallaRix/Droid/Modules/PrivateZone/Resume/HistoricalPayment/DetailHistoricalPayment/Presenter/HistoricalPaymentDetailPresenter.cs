/*
 * Loads the header data for the payment detail screen. It reads the first stored supply and hands
 * its code and formatted address to the view. If no supply is stored, it shows the retry state
 * instead.
 */
using Common.functions;
using Data.models.Home;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalPayment.DetailHistoricalPayment.IView;
using JallaRix.Droid.Modules.Utils;
using System.Linq;

namespace JallaRix.Droid.Modules.PrivateZone.Resume.HistoricalPayment.DetailHistoricalPayment.Presenter
{
    public class HistoricalPaymentDetailPresenter : BasePresenter
    {
        private IHistoricalPaymentDetailView view;

        public HistoricalPaymentDetailPresenter(IHistoricalPaymentDetailView view)
        {
            this.view = view;
        }

        public void LoadData()
        {
            var supply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();

            if (supply == null) {
                view?.ShowRetryError();
                return;
            }

            // The code is passed on as stored, even when null.
            string codigoSuministro = supply.CodigoSuministro;

            var direccion = StringFormat.SetFormatText(supply.Direccion);

            view?.SetViewElementsDetail(codigoSuministro, direccion);

        }

        public override void OnDestroy()
        {
            // After this, the view?. calls in LoadData do nothing.
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
        }
    }
}
