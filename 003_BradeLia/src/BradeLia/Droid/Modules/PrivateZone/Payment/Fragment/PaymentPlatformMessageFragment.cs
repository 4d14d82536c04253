/*
 * Shows the closing message of a payment, with the title and button text chosen by the ORIGIN
 * argument and one button that returns to a resume screen. OnViewCreated looks up the views, reads
 * ORIGIN, sets the title and button text, and then wires the button. SetUpTitle depends on
 * GetExtras having set origin first.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Navigation;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using static BradeLia.Droid.Modules.Utils.NavigationAnims;
using System;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.Fragment
{
    public class PaymentPlatformMessageFragment : BaseFragment
    {
        private CustomToolbar customtoolbar;
        private PrincipalSupplyComponent principalSupply;
        private Button backButton;
        /// <summary>
        /// Set once from the arguments. It chooses both the title branch and the resume
        /// destination.
        /// </summary>
        private string origin;
        private string supplyNumber;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_payment_platform_message;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            FindViews(view);
            GetExtras();
            SetUpTitle();
            SetFieldEvents();
        }

        private void GetExtras()
        {
            origin = Arguments?.GetString("ORIGIN");
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            // The supply header is filled only for public origins.
            principalSupply = view?.FindViewById<PrincipalSupplyComponent>(Resource.Id.fragmentPortalPrincipalSupply);
            backButton = view.FindViewById<Button>(Resource.Id.fragmentpppsp_backButton);
        }

        private void SetUpTitle()
        {
            // Every branch reads SUPPLY_NUMBER, but only PUBLIC_PAYMENT shows it in the supply
            // header and uses its own back-button text. A null or unknown origin falls to default,
            // which shows the literal title "DEFAULT".
            switch (origin)
            {
                case "PUBLIC_PAYMENT":
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.title_pay_my_bill_title));
                    supplyNumber = Arguments?.GetString("SUPPLY_NUMBER");
                    principalSupply.SetCustomSupply(supplyNumber, "");
                    backButton.Text = Context.GetString(Resource.String.fragment_ppp_backButton_text);
                    break;
                case "PRIVATE_PAYMENT":
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.title_pay_my_bill_title));
                    supplyNumber = Arguments?.GetString("SUPPLY_NUMBER");
                    backButton.Text = Context.GetString(Resource.String.finishProcess_exitButton_text);
                    break;
                case "HISTORICAL_INVOICE":
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.invoice_search_toolbar_title));
                    supplyNumber = Arguments?.GetString("SUPPLY_NUMBER");
                    backButton.Text = Context.GetString(Resource.String.finishProcess_exitButton_text);
                    break;
                default:
                    customtoolbar.SetTitle("DEFAULT");
                    supplyNumber = Arguments?.GetString("SUPPLY_NUMBER");
                    backButton.Text = Context.GetString(Resource.String.finishProcess_exitButton_text);
                    break;
            }
        }

        private void SetFieldEvents()
        {
            // The handler only navigates. The destination is decided from origin at the moment the
            // button is tapped.
            backButton.Click += (s, e) =>
            {
                NavigateToResume();
            };
        }

        /// <summary>
        /// Any origin other than public, including null, goes to the private resume screen. A null
        /// origin is compared safely. Popping inclusively up to paymentFlow removes every
        /// payment screen from the back stack.
        /// </summary>
        private void NavigateToResume()
        {
            int navigationDestinationId = "PUBLIC_PAYMENT".Equals(origin) ? Resource.Id.paymentPortalResumeFragment : Resource.Id.paymentResumeFragment;

            Navigate(navigationDestinationId)
                .SetAnimation(AnimType.TO_LOAD_PAGE)
                .SetPopUpTo(Resource.Id.paymentFlow, true)
                .Execute();
        }
    }
}
