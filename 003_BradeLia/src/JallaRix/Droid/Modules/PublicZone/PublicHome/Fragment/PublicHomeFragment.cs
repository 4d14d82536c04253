/*
 * Drives the public home screen: login buttons, plus a bottom sheet with public services such as
 * payment, no-light reports, fraud reports and payment locations. If the FINGERPRINT argument is
 * "true" on creation, the fragment goes straight to user login and clears the flag. Otherwise it
 * closes any session, sets up navigation, the status bar, click handlers and the bottom sheet, and
 * starts a background fetch of consents into DataManager.UserConsents. The sheet's state, whether
 * changed by a tap or a drag, flows through ActionBottomSheetHandler into isBottomSheetExpanded,
 * and SetBottomSheet turns that flag into background, row and icon changes. The navigation helpers
 * put an ORIGIN value into a bundle so the destination knows which flow it serves.
 */
using System;
using System.Text;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using JallaRix.Droid.Modules.Core;
using AndroidX.CoordinatorLayout.Widget;
using Common.functions;
using Data.models;
using Data.models.Request.User.Create;
using Data.services.Result;
using JallaRix.Droid.Modules.SSLExceptionManager;
using JallaRix.Droid.Modules.Utils;
using Google.Android.Material.BottomSheet;
using Newtonsoft.Json;
using Plugin.Connectivity;

namespace JallaRix.Droid.Modules.PublicZone.PublicHome.Fragment
{
    public class PublicHomeFragment : BaseFragment
    {
        /// <summary>
        /// This bundle is shared by the navigation helpers that use the field. Each one overwrites
        /// ORIGIN, but other keys, such as ADOBE_TRANSACTION from NavigateToRegister, stay in it
        /// for later navigations.
        /// </summary>
        private Bundle bundle = new Bundle();

        private AndroidX.AppCompat.Widget.AppCompatButton loginCompanyButton;
        private AndroidX.AppCompat.Widget.AppCompatButton loginPersonButton;
        private AndroidX.AppCompat.Widget.AppCompatButton registerButton;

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

        /// <summary>
        /// This mirrors the sheet's last known state and is read only by SetBottomSheet.
        /// </summary>
        private bool isBottomSheetExpanded = false;

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_public_home;
        }

        public override void FindViews(View view)
        {
            coordinator = view?.FindViewById<CoordinatorLayout>(Resource.Id.coordinator);
            actionBottomSheet = view?.FindViewById<LinearLayout>(Resource.Id.actionBottomSheet);

            actionBottomSheetImage = view?.FindViewById<ImageView>(Resource.Id.actionBottomSheetImage);
            loginCompanyButton = view?.FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.loginCompanyButton);
            loginPersonButton = view?.FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.loginPersonButton);
            registerButton = view?.FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.registerButton);

            ReportNoLightBottomMenuLayout = view?.FindViewById<LinearLayout>(Resource.Id.ReportNoLightBottomMenuLayout);
            paymentBottomMenuLayout = view?.FindViewById<LinearLayout>(Resource.Id.paymentBottomMenuLayout);
            moreServicesBottomMenuLayout = view?.FindViewById<LinearLayout>(Resource.Id.moreServicesBottomMenuLayout);
            reportFraudBottomMenuLayout = view?.FindViewById<LinearLayout>(Resource.Id.reportFraudBottomMenuLayout);

            bottomSheetBehavior = BottomSheetBehavior.From(view.FindViewById(Resource.Id.bottomLayout));
            getPaymentLocationBottomMenuLayout = view?.FindViewById<LinearLayout>(Resource.Id.getPaymentLocationBottomMenuLayout);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The string must equal "true" exactly. A missing argument or bundle falls through to
            // the normal setup.
            if (Arguments?.GetString("FINGERPRINT")?.Equals("true") == true)
            {
                NavigateToLoginUserFingerprint();
                // Clearing the flag means a later OnViewCreated with the same arguments builds the
                // home screen instead of redirecting again.
                Arguments?.PutString("FINGERPRINT", "");
            }
            else
            {
                ValidationUtility.CloseSession();
                SetNavController(view);
                ShowBottomNav(false);
                SetStatusBarColor();
                SetFieldsEvents();
                SetBackButtonAction(Modules.Utils.Actions.EXIT);
                // Sets the static ACTIVE_ZONE navigation constant to PUBLIC_ZONE.
                Constants.NavigationConstants.ACTIVE_ZONE = "PUBLIC_ZONE";

                // Both heights come from layout parameters, so they are only meaningful when fixed
                // sizes are set in the layout. wrap_content and match_parent are negative
                // constants.
                int bottomSheetActionHeight = actionBottomSheetImage.LayoutParameters.Height;
                int bottomSheetMenuHeight = paymentBottomMenuLayout.LayoutParameters.Height;

                // The peek height shows the handle image plus one menu row. For example, 48 px
                // plus 72 px gives 120 px.
                var peekHeight = bottomSheetActionHeight + bottomSheetMenuHeight;
                bottomSheetBehavior.SetPeekHeight(peekHeight, true);
                // The sheet starts collapsed so that only the handle and the first menu row show,
                // and that matches the false default of isBottomSheetExpanded.
                bottomSheetBehavior.State = (int)BottomSheetBehaviorState.Collapsed;

                // The callback runs the handler on every state change, including dragging and
                // settling. Those states fall into the collapsed branch until the sheet comes to
                // rest.
                bottomSheetBehavior.AddBottomSheetCallback(new OnDraggableEvent(ActionBottomSheetHandler));

                // Applies the collapsed visuals at once, because the callback fires only on later
                // state changes.
                SetBottomSheet();

                // The consent fetch runs on a thread-pool thread and is not awaited, so the screen
                // is usable before it finishes.
                Task.Run(async () =>
                {
                    await RetrieveConsentsService();
                });
                
                ValidationUtility.CloseSession();
            }
        }

        /// <summary>
        /// Does nothing when offline. After an SSL check that reports false, a failed call is
        /// retried once, and only a successful body is stored as JSON in DataManager.UserConsents.
        /// </summary>
        private async Task RetrieveConsentsService()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                ServiceResponse consentsResponse = await Bussines.Facade.UserBusinessFacade.Instance.RetrieveConsents();

                // The fragment is passed as the fourth argument, unlike the presenter, which
                // passes itself as the second.
                bool isSSLValide = await SSLExceptionManagerCore.RetrieveResponse(consentsResponse, null, null, this);
                if (isSSLValide)
                {
                    return;
                }

                if (consentsResponse.Success)
                {
                    DataManager.UserConsents = JsonConvert.SerializeObject(consentsResponse.ResponseBody);
                }
                else
                {
                    consentsResponse = await Bussines.Facade.UserBusinessFacade.Instance.RetrieveConsents();

                    bool isSSLValideAux = await SSLExceptionManagerCore.RetrieveResponse(consentsResponse, null, null, this);
                    if (isSSLValideAux)
                    {
                        return;
                    }

                    if (consentsResponse.Success)
                    {
                        DataManager.UserConsents = JsonConvert.SerializeObject(consentsResponse.ResponseBody);
                    }
                }
            }
        }

        /// <summary>
        /// The handle and the "more services" row both toggle the sheet instead of navigating.
        /// </summary>
        private void SetFieldsEvents()
        {
            loginCompanyButton.Click += (object sender, EventArgs e) =>
            {
                NavigateToLoginCompany();
            };

            loginPersonButton.Click += (object sender, EventArgs e) =>
            {
                NavigateToLoginUser();
            };

            paymentBottomMenuLayout.Click += (object sender, EventArgs e) =>
            {
                NavigateToPayment();
            };

            ReportNoLightBottomMenuLayout.Click += (object sender, EventArgs e) =>
            {
                NavigateToReport();
            };

            actionBottomSheet.Click += (object sender, EventArgs e) =>
            {
                SetStateBottomSheetBehavior();
            };

            moreServicesBottomMenuLayout.Click += (object sender, EventArgs e) =>
            {
                SetStateBottomSheetBehavior();
            };

            reportFraudBottomMenuLayout.Click += (object sender, EventArgs e) =>
            {
                NavigateToReportBadPratice();
            };

            getPaymentLocationBottomMenuLayout.Click += (object sender, EventArgs e) =>
            {
                NavigateToPaymentLocation();
            };

        }

        /// <summary>
        /// Any state other than Expanded, including HalfExpanded or a drag in progress, switches
        /// the sheet to Expanded.
        /// </summary>
        private void SetStateBottomSheetBehavior()
        {
            if (bottomSheetBehavior.State.Equals((int)BottomSheetBehaviorState.Expanded))
            {
                bottomSheetBehavior.State = (int)BottomSheetBehaviorState.Collapsed;
            }
            else
            {
                bottomSheetBehavior.State = (int)BottomSheetBehaviorState.Expanded;
            }
            // The visuals are updated here right away, and the state callback updates them again
            // when the sheet settles. SetBottomSheet gives the same result each time, so the
            // repeat does no harm.
            ActionBottomSheetHandler();
        }

        private void ActionBottomSheetHandler()
        {
            var state = bottomSheetBehavior.State;

            switch (state)
            {

                //EXPANDIDO
                case (int)BottomSheetBehaviorState.Expanded:
                // Half-expanded counts as expanded, so the dimmed background and the fraud row
                // appear as soon as the sheet reaches that point.
                case (int)BottomSheetBehaviorState.HalfExpanded:
                    isBottomSheetExpanded = true;
                    SetBottomSheet();
                    break;
                //CONTRAIDO
                default:
                    isBottomSheetExpanded = false;
                    SetBottomSheet();
                    break;
            }

        }

        private void SetBottomSheet()
        {
            if (isBottomSheetExpanded)
            {
                // Alpha 54 out of 255 gives a black overlay of about 21% behind the open sheet.
                coordinator.SetBackgroundColor(Color.Argb(54, 0, 0, 0));
                // Invisible rather than Gone keeps each row's space, so switching between the
                // "more" row and the fraud row does not shift the layout.
                moreServicesBottomMenuLayout.Visibility = ViewStates.Invisible;
                reportFraudBottomMenuLayout.Visibility = ViewStates.Visible;
                actionBottomSheetImage.SetImageResource(Resource.Drawable.ic_less);
            }
            else
            {
                coordinator.SetBackgroundColor(Color.Transparent);
                moreServicesBottomMenuLayout.Visibility = ViewStates.Visible;
                reportFraudBottomMenuLayout.Visibility = ViewStates.Invisible;
                actionBottomSheetImage.SetImageResource(Resource.Drawable.ic_more);
            }
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Resets the status bar to the gray colour when this screen's view goes away, since
            // the default colour belongs only to the public home.
            SetStatusBarColor(false);
        }


        public void NavigateToPaymentLocation()
        {
            // Payment locations go through the supply validation form, while payment and report go
            // to the supply type screen first.
            bundle.PutString("ORIGIN", "PUBLIC_PAYMENT_LOCATION");
            Navigate(Resource.Id.navigation_public_validation_supply_form_fragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();

        }


        private void NavigateToLoginUser()
        {
            Navigate(Resource.Id.navigation_login_user_id)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .Execute();
        }

        public void NavigateToLoginCompany()
        {
            Navigate(Resource.Id.navigation_login_company_id)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .Execute();
        }

        public void NavigateToRegister()
        {
            // ADOBE_TRANSACTION is written only here, but it stays in the shared bundle for any
            // later navigation that reuses it.
            bundle.PutString("ORIGIN", "REGISTER");
            bundle.PutString("ADOBE_TRANSACTION", "registration-start");

            Navigate(Resource.Id.navigation_select_supply_type)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        public void NavigateToReport()
        {
            bundle.PutString("ORIGIN", "PUBLIC_REPORT_NO_LIGHT");

            Navigate(Resource.Id.navigation_select_supply_type)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        public void NavigateToPayment()
        {
            bundle.PutString("ORIGIN", "PUBLIC_PAYMENT");

            Navigate(Resource.Id.navigation_select_supply_type)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        /// <summary>
        /// With the default argument, the public home colour is used. Passing false selects
        /// legalIdentificationGray.
        /// </summary>
        private void SetStatusBarColor(bool isPublicHome = true)
        {
            int colorId = isPublicHome ? Resource.Color.statusbarDefaultColor : Resource.Color.legalIdentificationGray;

            (Activity.Window).SetStatusBarColor(new Color(ContextCompat.GetColor(Context, colorId)));
        }

        private void NavigateToReportBadPratice()
        {
            // A local bundle hides the shared field, so this navigation carries only ORIGIN.
            Bundle bundle = new Bundle();
            bundle.PutString("ORIGIN", "PUBLIC_REPORT_BAD_PRATICE");

            Navigate(Resource.Id.navigation_login_user_fingerprint)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        private void NavigateToTitularityChange()
        {
            Bundle bundle = new Bundle();
            bundle.PutString("ORIGIN", "PUBLIC_TITULARITY_CHANGE");

            Navigate(Resource.Id.navigation_login_user_fingerprint)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        private void NavigateToLoginUserFingerprint()
        {
            Navigate(Resource.Id.navigation_login_user_id)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .Execute();
        }

        /// <summary>
        /// Wraps an Action as a bottom sheet callback. Slide offsets are ignored, so visuals change
        /// only on state transitions and not during a drag.
        /// </summary>
        private class OnDraggableEvent : BottomSheetBehavior.BottomSheetCallback
        {
            private Action eventHandler;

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
