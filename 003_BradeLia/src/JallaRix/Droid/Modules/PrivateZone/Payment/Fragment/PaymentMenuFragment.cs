/*
 * Payment menu screen with three click entries: pay, debt division and automatic debit
 * registration. The first two open the supply selection screen with ORIGIN set to PRIVATE_PAYMENT
 * or DEBT_DIVISION in the shared bundle. The third opens the automatic debit info screen with a
 * bundle of its own. GoToNextPage, part of IPaymentMenuView, routes on a showSuppliesList flag and
 * an origin. It opens either the supply list or the matching invoice selection screen. A new
 * PaymentMenuPresenter is made for this view each time the view is created.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using JallaRix.Droid.Modules.AdobeAnalytics;
using JallaRix.Droid.Modules.Commons.CustomToolbar;
using JallaRix.Droid.Modules.Core;
using JallaRix.Droid.Modules.PrivateZone.Payment.IView;
using JallaRix.Droid.Modules.PrivateZone.Payment.Presenter;
using JallaRix.Droid.Modules.Utils;

namespace JallaRix.Droid.Modules.PrivateZone.Payment.Fragment
{
    public class PaymentMenuFragment : BaseFragment, IPaymentMenuView
    {
        private CustomToolbar customToolbar;
        private RelativeLayout btnPaymentMenu;
        private RelativeLayout btnDebtDivisionMenu;
        private RelativeLayout automaticDebitRegistrationRelativeLayout;
        /// <summary>
        /// One bundle per fragment, reused for each navigation; ORIGIN is overwritten every time,
        /// so the last flow chosen is what the next screen receives.
        /// </summary>
        private Bundle bundle = new Bundle();

        private PaymentMenuPresenter presenter;

        public override int ProvideLayoutId() => Resource.Layout.fragment_payment_menu;

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.CustomToolbar);
            btnPaymentMenu = view.FindViewById<RelativeLayout>(Resource.Id.btnPaymentMenu);
            btnDebtDivisionMenu = view.FindViewById<RelativeLayout>(Resource.Id.btnDebtDivisionMenu);
            automaticDebitRegistrationRelativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.automaticDebitRegistrationRelativeLayout);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            presenter = new PaymentMenuPresenter(this);

            SetNavController(view);
            SetFieldsEvents();
            SetTitle();
            ShowBottomNav(true);

            // Back goes to the resume action here, and the toolbar's own back button is hidden in
            // SetTitle.
            SetBackButtonAction(Actions.GOTORESUME);


            AdobeHelper.TrackScreen(true, "FROM_MENU_PAYMENT", string.Empty, LevelAction.action, "", "level2");
        }

        private void SetFieldsEvents()
        {
            btnPaymentMenu.Click += (c, e) =>
                                    {
                                        // Only the payment entry records an analytics event before
                                        // navigating.
                                        AdobeHelper.TrackEvent(false, "payment-start");
                                        NavigateToPayment();
                                    };
            btnDebtDivisionMenu.Click += (c, e) => NavigateToDebtDivision();
            automaticDebitRegistrationRelativeLayout.Click += (c, e) => NavigateFromSupplyToAutomaticDebitRegistrationInfo();
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.payment_order_toolbar_title_text));
            customToolbar.ShowBackButton(false);
        }

        /// <summary>
        /// When showSuppliesList is true, the supply list opens whatever the origin. Otherwise
        /// DEBT_DIVISION opens debt invoice selection with no extras, PRIVATE_PAYMENT opens invoice
        /// selection with ORIGIN set, and any other origin does nothing.
        /// </summary>
        public void GoToNextPage(bool showSuppliesList, string origin)
        {
            if (showSuppliesList)
            {
                NavigateToSupplyList(origin);
                return;
            }

            switch (origin)
            {
                case OriginConstant.DEBT_DIVISION:
                    Navigate(Resource.Id.fragmentDebtSelectInvoice)
                        .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                        .BlockedAccess(this)
                        .Execute();
                    break;
                case OriginConstant.PRIVATE_PAYMENT:
                    bundle.PutString(ParametersKeys.ORIGIN, OriginConstant.PRIVATE_PAYMENT);
                    Navigate(Resource.Id.fragmentSelectInvoice)
                        .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                        .SetExtra(bundle)
                        .Execute();
                    break;
            }
        }

        /// <summary>
        /// Writes the given origin into the shared bundle before navigating, so the supply screen
        /// receives it in its arguments.
        /// </summary>
        private void NavigateToSupplyList(string origin)
        {
            bundle.PutString(ParametersKeys.ORIGIN, origin);
            int destinationId = origin == OriginConstant.PRIVATE_PAYMENT ? Resource.Id.fragmentDebtSelectSupply : Resource.Id.fragmentDebtSelectSupply;

            Navigate(destinationId)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        private void NavigateToPayment()
        {
            bundle.PutString(ParametersKeys.ORIGIN, OriginConstant.PRIVATE_PAYMENT);

            Navigate(Resource.Id.fragmentDebtSelectSupply)
                          .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                          .SetExtra(bundle)
                          .Execute();
        }

        /// <summary>
        /// Differs from NavigateToPayment only in the ORIGIN value written.
        /// </summary>
        private void NavigateToDebtDivision()
        {
            bundle.PutString(ParametersKeys.ORIGIN, OriginConstant.DEBT_DIVISION);

            Navigate(Resource.Id.fragmentDebtSelectSupply)
                            .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                            .SetExtra(bundle)
                            .Execute();
        }

        public void NavigateFromSupplyToAutomaticDebitRegistrationInfo()
        {
            // A fresh local bundle shadows the field, so the shared bundle's ORIGIN stays as it
            // was.
            var bundle = new Bundle();
            bundle.PutString(ParametersKeys.ORIGIN, "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION");

            Navigate(Resource.Id.fragmentAutomaticDebitRegistrationInfo)
                .SetAnimation(NavigationAnims.AnimType.FROM_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }
    }
}
