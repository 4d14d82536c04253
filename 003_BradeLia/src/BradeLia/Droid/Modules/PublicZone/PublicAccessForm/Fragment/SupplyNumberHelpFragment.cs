/*
 * Shows a fixed help layout about the supply number. The only logic chooses the toolbar title from
 * the "ORIGIN" argument that the calling form passes in.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Google.Android.Material.Button;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;

namespace BradeLia.Droid.Modules.PublicZone.PublicAccessForm.Fragment
{
    public class SupplyNumberHelpFragment : BaseFragment
    {
        private CustomToolbar customtoolbar;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.supply_number_help;
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            
            SetNavController(view);
            // FindViews is called here, before SetUpTitle, so customtoolbar is assigned by the
            // time its title is set.
            FindViews(view);
            SetUpTitle();
        }

        private void SetUpTitle()
        {
            string title;

            // Matching is exact. "SEARCH_SUPPLY" shares the register title, and any other value,
            // including a missing ORIGIN, leaves the title empty. For example, a form opened with
            // "REGISTER_COMPANY" or "COMPLETION" passes that value through unchanged and so gets
            // an empty title.
            switch (Arguments.GetString("ORIGIN"))
            {
                case "PUBLIC_REPORT_NO_LIGHT":
                    title = Resources.GetString(Resource.String.public_zone_view_title_no_light);
                    break;
                case "PUBLIC_PAYMENT":
                    title = Resources.GetString(Resource.String.payment_home_toolbar);
                    break;
                case "REGISTER":
                    title = Resources.GetString(Resource.String.register_public_view_title);
                    break;
                case "SEARCH_SUPPLY":
                    title = Resources.GetString(Resource.String.register_public_view_title);
                    break;
                default:
                    title = string.Empty;
                    break;
            }

            customtoolbar.SetTitle(title);
        }

    }
}
