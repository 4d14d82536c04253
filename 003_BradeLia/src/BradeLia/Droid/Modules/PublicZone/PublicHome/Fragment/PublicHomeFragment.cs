/*
 * The public home screen: login buttons plus a bottom-sheet menu of public services. On view
 * creation, a FINGERPRINT argument of "true" goes straight to user login and clears the argument.
 * Otherwise it closes the session, wires the click handlers, sets the peek height, collapses the
 * sheet and fetches consents in the background. Every sheet state change, whether from dragging or
 * from a tap toggle, goes through ActionBottomSheetHandler, which sets isBottomSheetExpanded and
 * lets SetBottomSheet redraw the menu. The navigation methods that pass arguments, apart from the
 * fraud report, write into one shared bundle field.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.CoordinatorLayout.Widget;
using Bussines.Base;
using Bussines.Facade;
using Common.functions;
using Data.services.Result;
using BradeLia.Droid.Modules.AdobeAnalytics;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.SSLExceptionManager;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.BottomSheet;
using Newtonsoft.Json;
using Plugin.Connectivity;

namespace BradeLia.Droid.Modules.PublicZone.PublicHome.Fragment
{
    public class PublicHomeFragment : BaseFragment

    {
        private AppCompatButton loginCompanyButton;
        private AppCompatButton loginPersonButton;
        private AppCompatButton registerButton;

        //bottom sheet menu
        private CoordinatorLayout coordinator;
        private LinearLayout actionBottomSheet;
        private ImageView actionBottomSheetImage;
        private LinearLayout ReportNoLightBottomMenuLayout;
        private LinearLayout paymentBottomMenuLayout;
        private LinearLayout moreServicesBottomMenuLayout;
        private LinearLayout reportFraudBottomMenuLayout;
        private LinearLayout titularityChangeBottomLinearLayout;

        private BottomSheetBehavior bottomSheetBehavior;
        private LinearLayout getPaymentLocationBottomMenuLayout;
        private bool isBottomSheetExpanded;

        /// <summary>
        /// Shared by several navigation methods. A key such as ADOBE_TRANSACTION written by one
        /// navigation is still present when a later one reuses the bundle.
        /// </summary>
        private Bundle bundle = new Bundle();

        public override int ProvideLayoutId()
        {
            return Resource.Layout.FragmentPublicHome;
        }

        public override void FindViews(View view)
        {
            /* bottom sheet */
            coordinator = view?.FindViewById<CoordinatorLayout>(Resource.Id.coordinator);
            actionBottomSheet = view?.FindViewById<LinearLayout>(Resource.Id.action_bottom_sheet);
            actionBottomSheetImage = view?.FindViewById<ImageView>(Resource.Id.action_bottom_sheet_image);
            loginCompanyButton = view?.FindViewById<AppCompatButton>(Resource.Id.loginCompanyButton);
            loginPersonButton = view?.FindViewById<AppCompatButton>(Resource.Id.loginPersonButton);
            registerButton = view?.FindViewById<AppCompatButton>(Resource.Id.register_button);
            ReportNoLightBottomMenuLayout = view?.FindViewById<LinearLayout>(Resource.Id.ReportNoLightBottomMenuLayout);
            paymentBottomMenuLayout = view?.FindViewById<LinearLayout>(Resource.Id.paymentBottomMenuLayout);
            moreServicesBottomMenuLayout = view?.FindViewById<LinearLayout>(Resource.Id.moreServicesBottomMenuLayout);
            reportFraudBottomMenuLayout = view?.FindViewById<LinearLayout>(Resource.Id.reportFraudBottomMenuLayout);
            // The behavior is attached to the standard_bottom_sheet container; its state drives
            // the expanded and collapsed look below.
            bottomSheetBehavior = BottomSheetBehavior.From(view.FindViewById(Resource.Id.standard_bottom_sheet));
            getPaymentLocationBottomMenuLayout =
                view?.FindViewById<LinearLayout>(Resource.Id.getPaymentLocationBottomMenuLayout);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // In the fingerprint path, none of the screen setup below runs.
            var fingerprintArgument = Arguments?.GetString("FINGERPRINT");
            if (fingerprintArgument != null && fingerprintArgument.Equals("true"))
            {
                NavigateToLoginUserFingerprint();
                // Overwriting the argument with "" means that returning to this fragment takes the
                // normal setup path rather than jumping to login again.
                Arguments?.PutString("FINGERPRINT", "");
            }
            else
            {
                ValidationUtility.CloseSession();
                SetNavController(view);
                ShowBottomNav(false);
                SetStatusBarColor();
                SetFieldsEvents();
                SetBackButtonAction(Actions.EXIT);

                //bottom sheet
                var actionBottomSheetImageParams = actionBottomSheetImage.LayoutParameters;
                var paymentBottomMenuLayoutParams = paymentBottomMenuLayout.LayoutParameters;

                // The peek height is the handle image height plus the payment row height, so the
                // collapsed sheet shows the handle and the payment entry.
                var heightALL = actionBottomSheetImageParams.Height + paymentBottomMenuLayoutParams.Height;

                bottomSheetBehavior.SetPeekHeight(heightALL, true);
                bottomSheetBehavior.State = BottomSheetBehavior.StateCollapsed;
                // The callback runs the handler on every state change. The handler treats any
                // state other than expanded or half-expanded as collapsed.
                bottomSheetBehavior.AddBottomSheetCallback(new OnDraggableEvent(() => ActionBottomSheetHandler()));
                // The sheet starts collapsed, so this applies the collapsed look while
                // isBottomSheetExpanded is still false.
                SetBottomSheet();

                // Consents load on a thread-pool task that is not awaited, so the screen shows
                // without waiting for them.
                Task.Run(async () => { await RetrieveConsentsService(); });
            }
        }

        /// <summary>
        /// Runs only while connected. It stores the serialized response in
        /// DataManager.UserConsents. After a first failure it calls once more, and only that second
        /// result goes to the SSL exception manager, which can end the method early.
        /// </summary>
        private async Task RetrieveConsentsService()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var retrieveConsents = await UserBusinessFacade.Instance.RetrieveConsents();
                if (retrieveConsents.Success)
                {
                    DataManager.UserConsents = JsonConvert.SerializeObject(retrieveConsents.ResponseBody);
                }

                else
                {
                    retrieveConsents = await UserBusinessFacade.Instance.RetrieveConsents();
                    var isSslExceptionManager =
                        await SSLExceptionManagerCore.RetrieveResponse(retrieveConsents, null, null, this);
                    if (isSslExceptionManager) return;

                    if (retrieveConsents.Success)
                    {
                        DataManager.UserConsents = JsonConvert.SerializeObject(retrieveConsents.ResponseBody);
                    }
                }
            }
        }

        private void SetFieldsEvents()
        {
            loginCompanyButton.Click += (_, e) => NavigateToLoginCompany();
            loginPersonButton.Click += (_, e) => NavigateToLoginUser();
            paymentBottomMenuLayout.Click += (_, e) =>
            {
                // The analytics event is tracked before navigating.
                AdobeHelper.TrackEvent(false, "payment-start");
                NavigateToPayment();
            };
            ReportNoLightBottomMenuLayout.Click += (_, e) => NavigateToReport();
            // Both the handle and the "more services" row toggle the sheet.
            actionBottomSheet.Click += (_, e) => SetStateBottomSheetBehavior();
            moreServicesBottomMenuLayout.Click += (_, e) => SetStateBottomSheetBehavior();
            reportFraudBottomMenuLayout.Click += (_, e) => NavigateToReportBadPratice();
            getPaymentLocationBottomMenuLayout.Click += (s, e) => NavigateToPaymentLocation();
        }

        private void SetStateBottomSheetBehavior()
        {
            // Only an expanded sheet collapses. Any other state, such as collapsed or
            // half-expanded, becomes expanded.
            bottomSheetBehavior.State = bottomSheetBehavior.State.Equals(BottomSheetBehavior.StateExpanded)
                ? BottomSheetBehavior.StateCollapsed
                : BottomSheetBehavior.StateExpanded;
            // Updates the look right away instead of waiting for the state-change callback, which
            // also calls this handler.
            ActionBottomSheetHandler();
        }

        private void ActionBottomSheetHandler()
        {
            switch (bottomSheetBehavior.State)
            {
                case BottomSheetBehavior.StateExpanded:
                case BottomSheetBehavior.StateHalfExpanded:
                    isBottomSheetExpanded = true;
                    SetBottomSheet();
                    break;

                default:
                    isBottomSheetExpanded = false;
                    SetBottomSheet();
                    break;
            }
        }

        /// <summary>
        /// Expanded shows a translucent black backdrop (alpha 54), swaps "more services" for
        /// "report fraud" and shows the close icon. Collapsed reverses all of this. Invisible rows
        /// keep their layout space.
        /// </summary>
        private void SetBottomSheet()
        {
            if (isBottomSheetExpanded)
            {
                coordinator.SetBackgroundColor(Color.Argb(54, 0, 0, 0));
                moreServicesBottomMenuLayout.Visibility = ViewStates.Invisible;
                reportFraudBottomMenuLayout.Visibility = ViewStates.Visible;
                actionBottomSheetImage.SetImageResource(Resource.Drawable.ic_close);
            }
            else
            {
                coordinator.SetBackgroundColor(Color.Transparent);
                moreServicesBottomMenuLayout.Visibility = ViewStates.Visible;
                reportFraudBottomMenuLayout.Visibility = ViewStates.Invisible;
                actionBottomSheetImage.SetImageResource(Resource.Drawable.ic_arrow_up);
            }
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Leaving the screen restores the light grey status bar.
            SetStatusBarColor(false);
        }

        public void NavigateToPaymentLocation()
        {
            // The ORIGIN strings set by these methods, such as "PUBLIC_PAYMENT" and
            // "PUBLIC_REPORT_NO_LIGHT", are the same strings ValidateSupply in
            // PublicAccessFormPresenter switches on.
            bundle.PutString("ORIGIN", "PUBLIC_PAYMENT_LOCATION");

            Navigate(Resource.Id.paymentLocationFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        private void NavigateToLoginUser()
        {
            Navigate(Resource.Id.loginUserFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).Execute();
        }

        private void NavigateToLoginUserFingerprint()
        {
            // Goes to the same destination with the same animation as NavigateToLoginUser and
            // carries no extra arguments.
            Navigate(Resource.Id.loginUserFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).Execute();
        }

        public void NavigateToLoginCompany()
        {
            Navigate(Resource.Id.LoginCompanyFragment).SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE).Execute();
        }

        public void NavigateToRegister()
        {
            bundle.PutString("ORIGIN", "REGISTER");
            bundle.PutString("ADOBE_TRANSACTION", "registration-start");
            Navigate(Resource.Id.publicAccessFormFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        public void NavigateToReport()
        {
            bundle.PutString("ORIGIN", "PUBLIC_REPORT_NO_LIGHT");
            Navigate(Resource.Id.publicAccessFormFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        public void NavigateToPayment()
        {
            bundle.PutString("ORIGIN", "PUBLIC_PAYMENT");
            bundle.PutString("ADOBE_TRANSACTION", "payment-start");
            Navigate(Resource.Id.publicAccessFormFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// The default true gives the blue home color; false gives light grey.
        /// </summary>
        private void SetStatusBarColor(bool isPublicHome = true)
        {
            var statusBarColorType = isPublicHome
                ? Resource.Color.statusBarColorBlue
                : Resource.Color.statusBarColorLightGrey;

            Activity.Window.SetStatusBarColor(new Color(AndroidX.Core.Content.ContextCompat.GetColor(Context,
                statusBarColorType)));
        }

        private void NavigateToReportBadPratice()
        {
            // This local bundle hides the shared field, so this navigation carries only ORIGIN.
            var bundle = new Bundle();
            bundle.PutString("ORIGIN", "PUBLIC_REPORT_BAD_PRATICE");

            Navigate(Resource.Id.reportBadPracticeFirstFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// Adapts the bottom-sheet callback to a single Action. Sliding is ignored, so the handler
        /// runs only on state changes.
        /// </summary>
        private class OnDraggableEvent : BottomSheetBehavior.BottomSheetCallback
        {
            private readonly Action eventHandler;

            public OnDraggableEvent(Action handler)
            {
                eventHandler = handler;
            }

            public override void OnSlide(View bottomSheet, float slideOffset)
            {
            }

            public override void OnStateChanged(View bottomSheet, int newState)
            {
                eventHandler();
            }
        }
    }
}
