/*
 * Shows a screen with two tappable rows that both lead to the same payment-locations destination.
 * The only difference between them is the ORIGIN string put into the navigation bundle:
 * "PAGAMENTO" for the payment-points row and "ATENDIMENTO" for the service row. OnViewCreated
 * wires the row clicks, sets the toolbar title, hides the toolbar back button and registers
 * GOTORESUME as the back action. Each navigation plays the load-page animation and passes the
 * shared bundle as its extra.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.PaymentLocations.Fragment
{
    public class MorePaymentLocationsFragment : BaseFragment
    {
        private CustomToolbar customToolbar;

        private RelativeLayout paymentLocationsLayout;
        private RelativeLayout paymentServicesLayout;

        //**Objeto de navegação
        private Bundle bundle = new Bundle();

        #region CRIAÇÃO DA TELA

        public override int ProvideLayoutId() => Resource.Layout.fragment_more_payment;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            SetFieldEvents();
            SetTitle();
                 
            // Hiding the toolbar's back button does not clear the back action, so GOTORESUME is
            // still registered with the base class on the next line.
            ShowBackButtonToolbar(false);
            SetBackButtonAction(Actions.GOTORESUME);
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            paymentLocationsLayout = view.FindViewById<RelativeLayout>(Resource.Id.payment_points_layout);
            paymentServicesLayout = view.FindViewById<RelativeLayout>(Resource.Id.payment_service_layout);
        }

        #endregion

        #region EVENTOS 

        private void SetFieldEvents()
        {
            paymentLocationsLayout.Click += (c, e) => {
                NavigateToPaymentLocation();
            };

            paymentServicesLayout.Click += (c, e) => {
                NavigateToServiceLocation();
            };
        }

        #endregion

        #region AUXILIARES 

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.modulo_more_payment_location_toolbar_title));
        }

        private void ShowBackButtonToolbar(bool show)
        {
            customToolbar.ShowBackButton(show);
        }

        #endregion

        public void NavigateToPaymentLocation()
        {
            // Both rows reuse the one bundle field, and PutString overwrites the ORIGIN key, so
            // only the value of the row tapped last travels with the navigation.
            bundle.PutString("ORIGIN", "PAGAMENTO");
            Navigate(Resource.Id.action_nav_moreLocal_to_paymentLocationsFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).SetExtra(bundle).Execute();
        }
        public void NavigateToServiceLocation()
        {
            bundle.PutString("ORIGIN", "ATENDIMENTO");
            Navigate(Resource.Id.action_nav_moreLocal_to_paymentLocationsFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).SetExtra(bundle).Execute();
        }
    }
}
