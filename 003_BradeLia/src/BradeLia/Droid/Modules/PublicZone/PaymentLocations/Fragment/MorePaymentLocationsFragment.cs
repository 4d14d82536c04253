/*
 * Shows a screen with two tappable rows that both lead to the same payment-locations destination,
 * told apart only by the "ORIGIN" value put in a shared bundle. OnViewCreated sets up navigation,
 * attaches the row click handlers, sets the toolbar title and turns on the back button.
 * SetFieldEvents and SetTitle use the fields that FindViews assigns, so FindViews must have run
 * before them.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using System;

namespace BradeLia.Droid.Modules.PublicZone.PaymentLocations.Fragment
{
    public class MorePaymentLocationsFragment : BaseFragment
    {
        private CustomToolbar customToolbar;
        private RelativeLayout paymentLocationsLayout;
        private RelativeLayout paymentServicesLayout;
        /// <summary>
        /// One bundle instance is reused by both navigation methods, and each click overwrites
        /// "ORIGIN" before navigating, so the extra that is sent always holds the value from the
        /// latest click.
        /// </summary>
        private Bundle bundle = new Bundle();

        public override int ProvideLayoutId() => Resource.Layout.more_payment_locations;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            SetFieldEvents();
            SetTitle();
            ShowBackButtonToolbar(true);
            SetBackButtonAction(Actions.BACK);
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            paymentLocationsLayout = view.FindViewById<RelativeLayout>(Resource.Id.paymentLocationsLayout);
            paymentServicesLayout = view.FindViewById<RelativeLayout>(Resource.Id.paymentServicesLayout);
        }

        /// <summary>
        /// The handlers are attached once per view creation, so each row tap leads to exactly one
        /// navigation call.
        /// </summary>
        private void SetFieldEvents()
        {
            paymentLocationsLayout.Click += (c, e) => {
                NavigateToPaymentLocation();
            };
            paymentServicesLayout.Click += (c, e) => {
                NavigateToServiceLocation();
            };
        }

        private void SetTitle() => customToolbar.SetTitle(Resources.GetString(Resource.String.more_payment_locations_toolbar_title));

        private void ShowBackButtonToolbar(bool show) => customToolbar.ShowBackButton(show);

        /// <summary>
        /// The same action id is used as in NavigateToServiceLocation. The only difference is the
        /// ORIGIN value "PAGAMENTO", which the destination can read to choose its mode.
        /// </summary>
        public void NavigateToPaymentLocation()
        {
            bundle.PutString("ORIGIN", "PAGAMENTO");
            Navigate(Resource.Id.action_morePaymentLocationsFragment_to_paymentLocationsFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// This matches NavigateToPaymentLocation except that ORIGIN is "ATENDIMENTO", so changing
        /// the action id here without changing it there would split the two flows.
        /// </summary>
        public void NavigateToServiceLocation()
        {
            bundle.PutString("ORIGIN", "ATENDIMENTO");
            Navigate(Resource.Id.action_morePaymentLocationsFragment_to_paymentLocationsFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }
    }
}
