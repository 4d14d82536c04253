/*
 * Static fraud information screen: it only inflates its layout, binds the toolbar and sets its
 * title, with no presenter and no data to load.
 */
using Android.OS;
using Android.Views;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;

namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.ReportBadPratice.ReportBadPraticeInfo.Fragment
{
    /// <summary>
    /// Static screen on what energy fraud is, opened from the fraud report; back returns to it.
    /// </summary>
    public class ReportBadPraticeInfoFragment : BaseFragment
    {
        private CustomToolbar customtoolbar;

        public override int ProvideLayoutId() => Resource.Layout.report_bad_pratice_info_fragment;

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Unlike the My Data screens, it does not call ShowBottomNav(false), so the bottom bar
            // stays as the previous screen left it.
            SetNavController(view);
            customtoolbar.SetTitle(Resources.GetString(Resource.String.report_fraud_info));
        }
    }
}
