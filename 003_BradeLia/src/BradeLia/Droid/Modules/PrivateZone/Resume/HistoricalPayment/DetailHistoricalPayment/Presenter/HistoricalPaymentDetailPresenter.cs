/*
 * Reads the first SupplyPrincipal record stored in the Realm database and passes its supply code
 * and formatted address to the detail view. When no record is stored, it asks the view to show a
 * retry error instead. The view reference is kept until OnDestroy clears it, and after that every
 * call made through view?. does nothing.
 */
using System.Linq;
using Android.Content;
using Android.Util;
using Bussines.Base;
using Bussines.Facade.SupplyPrincipalFacade;
using Common.functions;
using Data.models.Home;
using Data.models.Response.Invoice.Retrieve;
using Data.services.Result;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.DetailHistoricalPayment.IView;
using BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.Presenter;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.Resume.HistoricalPayment.DetailHistoricalPayment.Presenter
{
    public class HistoricalPaymentDetailPresenter : BasePresenter
    {
        IHistoricalPaymentDetailView view;

        public HistoricalPaymentDetailPresenter(IHistoricalPaymentDetailView view)
        {
            this.view = view;
        }

        public void LoadData()
        {
          SupplyPrincipal supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>()?.FirstOrDefault();
          if (supplyPrincipal != null)
          {
              var supplyCode = supplyPrincipal.CodigoSuministro;
              // The address goes through StringFormat.SetFormatText before it is shown, while the
              // supply code is passed on unchanged.
              var address = StringFormat.SetFormatText(supplyPrincipal.Direccion);

              view?.SetViewElementsDetail(supplyCode, address);
          }
          else
          {
              view?.ShowRetryError();
          }
        }
        
        public override void OnDestroy()
        {
            // Once the view is dropped, any later LoadData or SSL callback reaches no screen.
            view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
