/*
 * Shows the payment menu and sends each of its three entries to a different navigation. The
 * bill-payment and debt-division taps go through PaymentMenuPresenter, which OnViewCreated builds
 * with this fragment as its view. GoToNextPage then either opens the supply list or picks a
 * destination from the origin string. The automatic-debit tap skips the presenter and navigates
 * directly with its own bundle. OnViewCreated creates the presenter before wiring the click
 * handlers, because the handlers call it.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.PrivateZone.Payment.IView;
using BradeLia.Droid.Modules.Utils;
using static BradeLia.Droid.Modules.Utils.NavigationAnims;
using Android.Graphics;
using BradeLia.Droid.Modules.PrivateZone.Payment.Presenter;
using BradeLia.Droid.Modules.AdobeAnalytics;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.Fragment
{
    public class PaymentMenuFragment : BaseFragment, IPaymentMenuView
    {
        /// <summary>
        /// This bundle is shared by every navigation from this screen, so keys written by one call
        /// stay in it for the next and only ORIGIN is overwritten. After a PRIVATE_PAYMENT
        /// navigation, a later supply-list navigation still carries the analytics transaction key.
        /// </summary>
        private Bundle bundle = new Bundle();
        private CustomToolbar customToolbar;

        private RelativeLayout btnPaymentMenu;
        private RelativeLayout btnDebtDivisionMenu;
        private RelativeLayout automaticDebitRegistrationRelativeLayout;

        private PaymentMenuPresenter presenter;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_payment_menu;
        }

        public override void FindViews(View view)
        {
            customToolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            btnPaymentMenu = view.FindViewById<RelativeLayout>(Resource.Id.fragmentpayment_relativelayout_payment_menu);
            btnDebtDivisionMenu = view.FindViewById<RelativeLayout>(Resource.Id.fragmentpayment_relativelayout_debt_division_menu);
            automaticDebitRegistrationRelativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.fragmentpayment_relativelayout_automatic_debit);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            presenter = new PaymentMenuPresenter(this);
            SetNavController(view);
            SetFieldsEvents();
            SetTitle();
            ShowBottomNav(true);

            SetBackButtonAction(Modules.Utils.Actions.GOTORESUME);
            // The screen view is tracked each time the view is created, so returning to this
            // screen tracks it again.
            AdobeHelper.TrackScreen(true, "FROM_MENU_PAYMENT", string.Empty, LevelAction.action, "", "level2", null);
        }

        private void SetFieldsEvents()
        {
            btnPaymentMenu.Click += (s, e) =>
            {
                // The start event is tracked before navigation is requested. The same
                // "payment-start" tag is later put into the bundle for the bill-payment
                // destination.
                AdobeHelper.TrackEvent(false, "payment-start");
                presenter.SetNavigate("PRIVATE_PAYMENT");
            };

            btnDebtDivisionMenu.Click += (s, e) =>
            {
                presenter.SetNavigate("DEBT_DIVISION");
            };

            // This entry bypasses the presenter, so no supply-list check happens before opening
            // the automatic-debit info screen.
            automaticDebitRegistrationRelativeLayout.Click += (sender, args) =>
            {
                NavigateFromSupplyToAutomaticDebitRegistrationInfo();
            };
        }

        private void SetTitle()
        {
            customToolbar.SetTitle(Resources.GetString(Resource.String.title_pay_my_bill_title));
            customToolbar.ShowBackButton(false);
        }

        public void GoToNextPage(bool showSuppliesList, string origin)
        {
            // When showSuppliesList is true, the origin is only forwarded to the supply list and
            // the switch below is skipped for both origins.
            if (showSuppliesList)
            {
                NavigateToSupplyList(origin);
                return;
            }
            // Any origin other than these two cases leaves the screen where it is. With
            // showSuppliesList false and origin "DEBT_DIVISION", the period-selection screen opens
            // without extras.
            switch (origin)
            {
                case "DEBT_DIVISION":
                    Navigate(Resource.Id.action_paymentMenuFragment_to_paymentPeriodSelectionFragment)
                        .SetAnimation(AnimType.FROM_LOAD_PAGE).Execute();
                    break;

                case "PRIVATE_PAYMENT":
                    bundle.PutString("ORIGIN", "PRIVATE_PAYMENT");
                    bundle.PutString("ADOBE_TRANSACTION", "payment-start"); 
                    Navigate(Resource.Id.action_paymentMenuFragment_to_paymentResumeFragment)
                        .SetAnimation(AnimType.TO_LOAD_PAGE).SetExtra(bundle).Execute();
                    break;
            }
        }

        private void NavigateToSupplyList(string origin)
        {
            bundle.PutString("ORIGIN", origin);
            Navigate(Resource.Id.action_paymentMenuFragment_to_publicPaymentSupplyListFragment)
                .SetAnimation(AnimType.FROM_LOAD_PAGE).SetExtra(bundle).Execute();
        }

        public void NavigateFromSupplyToAutomaticDebitRegistrationInfo()
        {
            // This fresh local bundle shadows the shared field, so this navigation carries only
            // ORIGIN and leaves the field untouched.
            Bundle bundle = new Bundle();
            bundle.PutString("ORIGIN", "PRIVATE_AUTOMATIC_DEBIT_REGISTRATION");
            Navigate(Resource.Id.action_paymentMenuFragment_to_automaticDebitRegistrationInfo)
                .SetAnimation(AnimType.FROM_LOAD_PAGE).SetExtra(bundle).Execute();
        }

        public void NavigateToSslAlert()
        {
            NavigateToSslException();
        }
    }
}
