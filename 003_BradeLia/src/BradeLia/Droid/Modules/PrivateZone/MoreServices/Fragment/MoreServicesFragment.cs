/*
 * A menu screen that turns taps on its rows into navigation to location, channel and web-view
 * screens. OnViewCreated sets up navigation, click handlers, the title and the bottom bar, points
 * the back action at the resume screen, and records a screen-tracking event. Each navigation
 * builds a Bundle with an ORIGIN string and runs it with the load-page animation. The ORIGIN
 * string is what lets serviceLocationFragment be opened from two rows with different values.
 */
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.Fragment
{
    public class MoreServicesFragment : BaseFragment
    {
        private CustomToolbar customToolbar;
        private RelativeLayout paymentLocationsLayout;
        private RelativeLayout serviceChannelsLayout;
        private RelativeLayout paymentServicesLayout;
        private RelativeLayout titularityChangeBottomLinearLayout;
        private RelativeLayout reportBadPraticeRelativeLayout;



        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_more_services;
        }

        /// <summary>
        /// SetFieldEvents reads the row fields, so FindViews must have filled them before it runs.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetNavController(view);
            SetFieldEvents();
            SetTitle();
            ShowBottomNav(true);
            ShowBackButtonToolbar(false);
            // The back action goes to the resume screen, while the toolbar's own back button stays
            // hidden.
            SetBackButtonAction(Utils.Actions.GOTORESUME);
            // Records this screen as a level2 visit reached from the menu, with the other tracking
            // fields left empty.
            AdobeHelper.TrackScreen(true, "FROM_MENU_MORE_SERVICE", string.Empty, LevelAction.action, string.Empty, "level2");
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            paymentLocationsLayout = view.FindViewById<RelativeLayout>(Resource.Id.paymentLocationsLayout);
            serviceChannelsLayout = view.FindViewById<RelativeLayout>(Resource.Id.serviceChannelsLayout);
            paymentServicesLayout = view.FindViewById<RelativeLayout>(Resource.Id.paymentServicesLayout);
            reportBadPraticeRelativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.reportBadPraticeRelativeLayout);
        }

        private void SetFieldEvents()
        {
            // The payment-locations row sends ORIGIN PAGAMENTO, and the payment-services row opens
            // the same location screen with ORIGIN ATENDIMENTO.
            paymentLocationsLayout.Click += (c, e) => NavigateToPaymentLocation();
            paymentServicesLayout.Click += (c, e) => NavigateToServiceLocation();
            serviceChannelsLayout.Click += (c, e) => NavigateToServiceChannels();
            reportBadPraticeRelativeLayout.Click += (c, e) => NavigateToReportBadPraticeInfo();
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.moreServices));
        }

        private void ShowBackButtonToolbar(bool show)
        {
            this.customToolbar.ShowBackButton(show);
        }

        /// <summary>
        /// Builds a fresh Bundle on every tap, so no extras are carried over from earlier
        /// navigations.
        /// </summary>
        public void NavigateToPaymentLocation()
        {
            Bundle bundlePaymentLocation = new Bundle();
            bundlePaymentLocation.PutString("ORIGIN", "PAGAMENTO");

            this.Navigate(Resource.Id.serviceLocationFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundlePaymentLocation)
                .Execute();
        }

        /// <summary>
        /// Same destination and animation as NavigateToPaymentLocation; only the ORIGIN value
        /// differs.
        /// </summary>
        public void NavigateToServiceLocation()
        {
            Bundle bundleServiceLocation = new Bundle();
            bundleServiceLocation.PutString("ORIGIN", "ATENDIMENTO");

            this.Navigate(Resource.Id.serviceLocationFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundleServiceLocation)
                .Execute();
        }

        /// <summary>
        /// Opens the service channels screen with ORIGIN PRIVATE_SERVICE_CHANNELS.
        /// </summary>
        public void NavigateToServiceChannels()
        {
            Bundle bundleServices = new Bundle();
            bundleServices.PutString("ORIGIN", "PRIVATE_SERVICE_CHANNELS");

            this.Navigate(Resource.Id.serviceChannelsFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundleServices)
                .Execute();
        }

        private void NavigateToTitularityChangeInfo()
        {
            Bundle bundleServices = new Bundle();
            bundleServices.PutString("ORIGIN", "PRIVATE_TITULARITY_CHANGE");

            this.Navigate(Resource.Id.privateWebViewFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundleServices)
                .Execute();
        }

        /// <summary>
        /// Uses its own web-view destination rather than privateWebViewFragment, with ORIGIN
        /// PRIVATE_REPORT_BAD_PRATICE.
        /// </summary>
        private void NavigateToReportBadPraticeInfo()
        {
            Bundle bundleServices = new Bundle();
            bundleServices.PutString("ORIGIN", "PRIVATE_REPORT_BAD_PRATICE");

            this.Navigate(Resource.Id.privateReportBadPraticeWebViewFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundleServices)
                .Execute();
        }
    }
}
