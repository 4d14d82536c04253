/*
 * Shows the meter-reading help screen. It inflates its layout, finds the custom toolbar, and when
 * the view is created sets the toolbar title to the help string and attaches navigation.
 */
using Android.Views;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PrivateZone.Reading.ReadingHelp.Fragment
{
    public class MeterReadingHelpFragment : BaseFragment
    {
        private CustomToolbar customtoolbar;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_meter_reading_help;
        }

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetTitleToolbar();
            SetNavController(view);
        }
        /// <summary>
        /// This dereferences customtoolbar, so FindViews must have assigned it before OnViewCreated
        /// calls this.
        /// </summary>
        private void SetTitleToolbar()
        {
            customtoolbar.SetTitle(Resources.GetString(Resource.String.help));
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
        }
    }
}
