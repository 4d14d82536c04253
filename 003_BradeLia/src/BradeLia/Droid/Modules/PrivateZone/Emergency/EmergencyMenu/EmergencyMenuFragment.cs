/*
 * Shows the emergency-services menu and sends the user on to one of three flows: reporting no
 * light, a deadline query for lack of light, or a reconnection request. When the view is created,
 * the fragment sets up navigation, shows the bottom bar, attaches a click handler to each tile,
 * sets the title and the back action, and records a screen-tracking event. Each tile handler
 * writes an "ORIGIN" value into the shared bundle and then runs a navigation chain that carries
 * that bundle as its extra.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Emergency.Reconnection.Fragment;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.BottomSheet;
using System;
using static Android.Views.View;
using BradeLia.Droid.Modules.AdobeAnalytics;

namespace BradeLia.Droid.Modules.PrivateZone.Emergency.EmergencyMenu
{
    public class EmergencyMenuFragment : BaseFragment
    {
        private CustomToolbar customToolbar;
        private RelativeLayout btnEmergencyReportLackLightMenu;
        private RelativeLayout btnEmergencyDeadlineLackLineQuery;
        private RelativeLayout btnEmergencyReportRewiringMenu;

        /// <summary>
        /// One bundle is shared by all three tile handlers. Each handler overwrites the "ORIGIN"
        /// key before it navigates, so the extra always names the tile that was just tapped.
        /// </summary>
        Bundle bundle = new Bundle();

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_private_emergency_menu;
        }

        public override void FindViews(View view)
        {
            // The toolbar is found under the id customTextView, the same id that
            // ReconnectionFragment uses for its toolbar.
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customTextView);
            btnEmergencyReportLackLightMenu = view.FindViewById<RelativeLayout>(Resource.Id.btnEmergencyReportLackLightMenu);
            btnEmergencyDeadlineLackLineQuery = view.FindViewById<RelativeLayout>(Resource.Id.btnEmergencyDeadlineLackLineQuery);
            btnEmergencyReportRewiringMenu = view.FindViewById<RelativeLayout>(Resource.Id.btnEmergencyReportRewiringMenu);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetNavController(view);
            // The bottom navigation stays visible on this menu. The reconnection screen it leads
            // to hides the bar again.
            ShowBottomNav(true);

            SetFieldsEvents();
            SetTitle();
            // The toolbar's own back button is hidden in SetTitle, so this registered action is
            // the only back behaviour set up here.
            SetBackButtonAction(Actions.GOTORESUME);

            // The tracking call runs on every OnViewCreated, so returning to this fragment records
            // the screen again.
            AdobeHelper.TrackScreen(true, "FROM_TO_ENERGY", String.Empty, LevelAction.action, String.Empty, "level2", null);
        }

        private void SetFieldsEvents()
        {
            // The lambdas ignore the sender and the event arguments. Because handlers are added
            // each time OnViewCreated runs, the view must be newly inflated for each click to fire
            // only once.
            btnEmergencyReportLackLightMenu.Click += (c, e) => NavigateToReportNoLight();
            btnEmergencyDeadlineLackLineQuery.Click += (c, e) => NavigateToDeadlineLackLineQuery();
            btnEmergencyReportRewiringMenu.Click += (c, e) => NavigateFromSupplyToReconnection();
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.title_emergency_service));
            customToolbar.ShowBackButton(false);
        }
        private void NavigateToReportNoLight()
        {
            bundle.PutString("ORIGIN", "PRIVATE_REPORT_NO_LIGHT");
            Navigate(Resource.Id.emergencyLackLightServiceQueryNavigation)
                .SetAnimation(Utils.NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        private void NavigateToDeadlineLackLineQuery()
        {
            bundle.PutString("ORIGIN", "PRIVATE_DEADLINE_LACK_LIGHT_QUERY");
            Navigate(Resource.Id.emergencyDeadlineLackLightQueryNavigation)
                .SetAnimation(Utils.NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        private void NavigateFromSupplyToReconnection()
        {
            bundle.PutString("ORIGIN", "RECONNECTION");
            // Reconnection uses the TO_LOAD_PAGE animation, while the other two destinations use
            // DEFAULT. The reconnection screen opens in a loading state while it checks the
            // supply.
            Navigate(Resource.Id.emergencyReconnection)
                .SetAnimation(Utils.NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }
    }
}
