/*
 * Maintenance screen fragment. It inflates app_maintenance_fragment and has no views to bind. Once
 * the view exists, it recolors the activity status bar and registers Actions.EXIT as the
 * back-button action.
 */
using AndroidX.Core.Content;
using Android.OS;
using Android.Views;
using Android.Graphics;

using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.AppScreenLock.Fragment
{
    public class AppMaintenanceFragment : BaseFragment
    {
        public override void FindViews(View view)
        {
        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.app_maintenance_fragment;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetStatusBarColor();
            SetBackButtonAction(Actions.EXIT);
        }

        /// <summary>
        /// Every call here uses the default, so the bar always takes statusBarColor. The resource
        /// id is turned into a color value through ContextCompat before the Color is built.
        /// </summary>
        private void SetStatusBarColor(bool isPublicHome = true)
        {
            var color = isPublicHome ? Resource.Color.statusBarColor : Resource.Color.colorPrimary;
            Activity.Window.SetStatusBarColor(new Color(ContextCompat.GetColor(Context, color)));
        }
    }
}
