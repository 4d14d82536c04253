/*
 * Shows the emergency menu and sends the user to one of three flows: reporting a lack of light,
 * querying the lack-of-light deadline, or requesting reconnection. OnViewCreated wires the buttons
 * found in FindViews, sets the toolbar title and the back action, and records the screen view in
 * analytics. Every navigation passes the same Bundle field, with an ORIGIN entry naming the chosen
 * flow.
 */
using System;
using AndroidX.DrawerLayout.Widget;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.Utils;
using AndroidX.RecyclerView.Widget;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.PrivateZone.Emergency.Service.Controller;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace JallaRix.Droid.Modules.PrivateZone.Emergency.EmergencyMenu
{
    public class EmergencyMenuFragment : BaseFragment
    {
        private CustomToolbar customToolbar;
        private RelativeLayout btnEmergencyReportLackLightMenu;
        private RelativeLayout btnEmergencyDeadlineLackLineQuery;
        private RelativeLayout btnEmergencyReportRewiringMenu;

        /// <summary>
        /// Shared by all three navigations. PutString replaces the ORIGIN value, so the bundle
        /// holds only the most recent choice when it is passed on.
        /// </summary>
        Bundle bundle = new Bundle();

        public override int ProvideLayoutId() => Resource.Layout.fragment_emergency_menu;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.ct_emergency_menu);
            btnEmergencyReportLackLightMenu = view.FindViewById<RelativeLayout>(Resource.Id.report_lack_light);
            btnEmergencyDeadlineLackLineQuery = view.FindViewById<RelativeLayout>(Resource.Id.btn_deadline_lack_light_query);
            btnEmergencyReportRewiringMenu = view.FindViewById<RelativeLayout>(Resource.Id.btn_emergency_request_reconnection);

        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            SetNavController(view);
            ShowBottomNav(true);
            SetFieldsEvents();
            SetTitle();
            // The back action goes to the resume screen, while SetTitle hides the toolbar's own
            // back button.
            SetBackButtonAction(Actions.GOTORESUME);

            AdobeHelper.TrackScreen(true, "FROM_TO_ENERGY",
                string.Empty,
                AdobeAnalytics.LevelAction.action,
                String.Empty,
                "level2");
        }

        /// <summary>
        /// Needs FindViews to have assigned all three layouts; a missing view id would leave a
        /// field null and throw here.
        /// </summary>
        private void SetFieldsEvents()
        {
            btnEmergencyReportLackLightMenu.Click += (sender, e) =>
            {
                NavigateToReportNoLight();
            };

            btnEmergencyDeadlineLackLineQuery.Click += (sender, e) =>
            {
                NavigateToDeadlineLackLineQuery();
            };

            btnEmergencyReportRewiringMenu.Click += (sender, e) =>
            {
                NavigateFromSupplyToReconnection();
            };
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.private_area_conversation_emergency_title));
            customToolbar.ShowBackButton(false);
        }

        private void NavigateToReportNoLight()
        {
            bundle.PutString("ORIGIN", "PRIVATE_REPORT_NO_LIGHT");
            Navigate(Resource.Id.action_emergencyMenuFragment_to_emergencyReportFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        private void NavigateToDeadlineLackLineQuery()
        {
            bundle.PutString("ORIGIN", "PRIVATE_DEADLINE_LACK_LIGHT_QUERY");
            Navigate(Resource.Id.action_to_deadlinelacklightFragment)
                .SetAnimation(NavigationAnims.AnimType.DEFAULT)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// Unlike the other two routes, this one uses the TO_LOAD_PAGE animation.
        /// </summary>
        private void NavigateFromSupplyToReconnection()
        {
            bundle.PutString("ORIGIN", "RECONNECTION");
            Navigate(Resource.Id.action_to_reconnectionFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }
    }
}
