/*
 * Shows a help screen for automatic debit registration. FindViews binds the toolbar, and
 * OnViewCreated then sets its title from a string resource, so OnViewCreated depends on FindViews
 * having set customtoolbar first.
 */
using Android.Views;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Core;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.AutomaticDebitRegistration.AutomaticDebitRegistrationHelp.Fragment
{
    public class AutomaticDebitRegistrationHelpFragment : BaseFragment
    {
        private CustomToolbar customtoolbar;

        public override int ProvideLayoutId() => Resource.Layout.fragment_automatic_debit_register_help;
        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.automaticDebitRegistrationToolbar);
        }

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The title is applied after the base call, which keeps it on the toolbar that
            // FindViews bound from this layout.
            customtoolbar.SetTitle(GetString(Resource.String.automatic_debit_registration_help));
        }
    }
}
