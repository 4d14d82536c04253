/*
 * Shows the subscription information screen under the virtual invoice toolbar title, with the
 * bottom navigation hidden.
 */
namespace BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.ImportantInformation.Fragment
{
    using Android.OS;
    using Android.Views;
    using BradeLia.Droid.Modules.Commons.CustomToolbar;
    using BradeLia.Droid.Modules.Core;

    public class ImportantInformationFragment : BaseFragment
    {
        private CustomToolbar customToolbar;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fr_virtual_invoice_important_information;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Relies on FindViews having already assigned customToolbar, since it is set nowhere
            // else.
            customToolbar.SetTitle(GetString(Resource.String.email_virtual_invoice_your_subscribe));

            SetNavController(view);
            ShowBottomNav(false);
        }
    }
}
