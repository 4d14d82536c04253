/*
 * Shows the automatic debit help screen: it inflates its layout, finds the custom toolbar and sets
 * the toolbar title.
 */
using System;

using Android.OS;
using Android.Views;
using BradeLia.Droid.Modules.Commons;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationHelp.Fragment
{
    public class AutomaticDebitRegistrationHelpFragment : BaseFragment
    {
        CustomToolbar customtoolbar;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_automatic_debit_help;
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The base call runs first, and the toolbar found in FindViews is then given the help
            // title from resources.
            customtoolbar.SetTitle(GetString(Resource.String.automatic_debit_info_title_toolbar));
        }

    }
}
