/*
 * Shows a payment-related screen whose title, back text and supply display depend on the ORIGIN
 * argument. The back button leads to one of two payment resume screens. OnViewCreated finds the
 * views first, then reads ORIGIN, then fills the screen and wires the back button. Only the public
 * payment origin shows the supply number in the supply component. That origin's back goes to
 * PaymentResumeFragment, and any other goes to SingInPaymentResumeFragment.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Commons.Supply.Component;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.Utils;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.Fragment
{
    public class PaymentPlatformMessageFragment : BaseFragment
    {
        private CustomToolbar customtoolbar;
        private PrincipalSupplyComponent principalSupply;
        private Button backButton;

        /// <summary>
        /// Null when there are no arguments or no ORIGIN, which sends SetUpTitle to its default
        /// case.
        /// </summary>
        private string origin;
        /// <summary>
        /// Read in every branch of SetUpTitle but shown only for public payment.
        /// </summary>
        private string supplyNumber;

        public override int ProvideLayoutId() => Resource.Layout.fragment_payment_platform_message;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Runs before SetUpTitle, which writes to these views, and GetExtras must also precede
            // it because origin picks the case.
            FindViews(view);
            GetExtras();
            SetUpTitle();
            SetFieldEvents();
        }

        private void GetExtras()
        {
            origin = Arguments?.GetString(ParametersKeys.ORIGIN);
        }

        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.CustomToolbar);
            principalSupply = view?.FindViewById<PrincipalSupplyComponent>(Resource.Id.principalSupply);
            backButton = view.FindViewById<Button>(Resource.Id.backButton);
        }

        private void SetUpTitle()
        {
            // Only the public payment case puts the supply number into principalSupply. A null or
            // unknown origin uses the literal title "DEFAULT" with the private back text.
            switch (origin)
            {
                case OriginConstant.PUBLIC_PAYMENT:
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.payment_order_toolbar_title_text));
                    supplyNumber = Arguments?.GetString(ParametersKeys.SUPPLY_NUMBER);
                    principalSupply.SetCustomSupply(supplyNumber, "");
                    backButton.Text = Context.GetString(Resource.String.payment_platform_message_public_button_back_text);

                    break;
                case OriginConstant.PRIVATE_PAYMENT:
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.payment_order_toolbar_title_text));
                    supplyNumber = Arguments?.GetString(ParametersKeys.SUPPLY_NUMBER);
                    backButton.Text = Context.GetString(Resource.String.payment_platform_message_button_back_text);
                    break;
                case OriginConstant.HISTORICAL_INVOICE:
                    customtoolbar.SetTitle(Resources.GetString(Resource.String.historical_invoice_toolbar_title_text));
                    supplyNumber = Arguments?.GetString(ParametersKeys.SUPPLY_NUMBER);
                    backButton.Text = Context.GetString(Resource.String.payment_platform_message_button_back_text);
                    break;
                default:
                    customtoolbar.SetTitle("DEFAULT");
                    supplyNumber = Arguments?.GetString(ParametersKeys.SUPPLY_NUMBER);
                    backButton.Text = Context.GetString(Resource.String.payment_platform_message_button_back_text);
                    break;

            }


        }

        private void SetFieldEvents()
        {
            backButton.Click += (c, e) => NavigateToResume();
        }

        private void NavigateToResume()
        {
            // A missing ORIGIN argument is treated like any non-public origin, so the back button
            // works without that argument.
            int destinationId = string.Equals(origin, OriginConstant.PUBLIC_PAYMENT) ? Resource.Id.PaymentResumeFragment : Resource.Id.SingInPaymentResumeFragment;
            // Both destinations use the same animation and the same pop-up-to setting on the
            // payment menu; only the target differs.
            Navigate(destinationId)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetPopUpTo(Resource.Id.fragmentPaymentMenu, true)
                .Execute();
        }
    }
}
