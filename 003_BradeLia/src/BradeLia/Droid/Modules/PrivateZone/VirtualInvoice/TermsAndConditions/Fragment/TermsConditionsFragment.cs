/*
 * Shows the virtual invoice terms with agree and disagree buttons. Either button opens the virtual
 * invoice screen and passes on the choice, the caller's origin and the e-mail this screen
 * received. OnViewCreated reads the arguments into fields before it wires the click handlers, and
 * both handlers fill the same bundle.
 */
namespace BradeLia.Droid.Modules.PrivateZone.VirtualInvoice.TermsAndConditions.Fragment
{
    using System;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using BradeLia.Droid.Modules.Commons.CustomToolbar;
    using BradeLia.Droid.Modules.Core;
    using BradeLia.Droid.Modules.Utils;

    public class TermsConditionsFragment : BaseFragment
    {
        private CustomToolbar customToolbar;
        private TextView termsAndConditionsAgree;
        private TextView termsAndConditionsDisagree;

        /// <summary>
        /// Stays empty when the EMAIL argument is missing or blank.
        /// </summary>
        private string userEmail = string.Empty;
        private Bundle bundle;
        /// <summary>
        /// True only when the ORIGIN argument names the automatic debit registration flow.
        /// </summary>
        private bool fromAutomaticDebitRegistration;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fr_virtual_invoice_terms_conditions;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            termsAndConditionsAgree = view.FindViewById<TextView>(Resource.Id.virtualInvoiceTermsAgree);
            termsAndConditionsDisagree = view.FindViewById<TextView>(Resource.Id.virtualInvoiceTermsDisagree);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            customToolbar.SetTitle(GetString(Resource.String.email_virtual_invoice_your_subscribe));

            SetNavController(view);
            ShowBottomNav(false);

            // One bundle per view creation. Each click overwrites the same keys, so repeated taps
            // send the latest values.
            bundle = new Bundle();

            GetExtras();
            SetFieldsEvents();
            GetUserEmail();
        }

        void SetFieldsEvents()
        {
            termsAndConditionsAgree.Click += (_, __) => NavigateToVirtualInvoice(true);

            termsAndConditionsDisagree.Click += (_, __) => NavigateToVirtualInvoice(false);
        }

        void GetExtras()
        {
            // A missing Arguments bundle or any other ORIGIN value leaves the flag false.
            this.fromAutomaticDebitRegistration = this.Arguments?.GetString("ORIGIN") == "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION";
        }

        void NavigateToVirtualInvoice(bool agreement)
        {
            // Any origin other than automatic debit registration is sent on as an empty string.
            bundle.PutString("ORIGIN", this.fromAutomaticDebitRegistration ? "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION" : string.Empty);
            bundle.PutBoolean("AGREEMENT", agreement);
            // ISREGISTER is true for both buttons, so only AGREEMENT tells agree from disagree.
            bundle.PutBoolean("ISREGISTER", true);
            bundle.PutString("EMAIL", userEmail);
            Navigate(Resource.Id.action_to_virtual_invoice)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .SetPopUpTo(Resource.Id.nav_virtual_invoice_list, true)
                .Execute();
        }
        
        private void GetUserEmail()
        {
            // A null, empty or whitespace EMAIL becomes string.Empty, so the forwarded EMAIL is
            // never null.
            userEmail = String.IsNullOrWhiteSpace(this.Arguments.GetString("EMAIL")) ? string.Empty : this.Arguments.GetString("EMAIL");
        }
    }
}
