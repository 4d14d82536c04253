/*
 * Shows a PIX payment code that arrives in the fragment arguments, and lets the user copy it, open
 * a QR code modal or open an instructions modal. FindViews must have filled the view fields before
 * OnViewCreated runs, because OnViewCreated uses them right away to set the title, read the
 * arguments and attach the click handlers. The code read by GetExtras is shared by the copy
 * actions and the QR modal. An inactivity timer runs only while the fragment is resumed, and each
 * touch on the root view restarts it. When it fires, the user is sent back to the payment screen
 * with arguments that depend on whether the flow came from public payment.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.Navigation;
using Common.functions;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Commons.InAppReview.Fragment;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Utils;
using System.Collections.Generic;
using Data.models.Response.Invoice.Retrieve;
using Common;
using Android.Widget;
using Android.Content.PM;
using Android.Graphics;
using AndroidX.Navigation.Fragment;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using Xamarin.Essentials;
using Bussines.Facade;
using Data.models.Request.Invoice.Retrieve;
using Android.Text;
using System.Numerics;
using ZXing.QrCode.Internal;
using BradeLia.Droid.Modules.SSLExceptionManager;
using Data.models.Home;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using BradeLia.Droid.Modules.Commons;
using BradeLia.Droid.Modules.PrivateZone.Payment.IView;
using BradeLia.Droid.Modules.PrivateZone.Payment.Presenter;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.Fragment
{
    public class PaymentPixFragment : BaseFragment
    {
        private ImageView _qrCodeImageView;
        private CustomToolbar customtoolbar;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcess;
        private TextView copyPaymentCodeTextView, totalAmountTextView, paymentMoreTextView, textPixView, paymentCodePixCopy;
        private PrincipalSupplyComponent principalSupply;
        private List<GetHistoricalInvoicesListaFactura> items;
        private Button QrCodeButton,fecharModal, instructionPix;
        private string code,pdfLink;
        private bool isPublic;
        private string origin;
        private string originNav;
        private string supplyNumber;
        private string clientID;
        private bool isCPF;
        private string system;
        private string splitCode1;
        private string splitCode2;
        /// <summary>
        /// One bundle serves every NavigateToPaymentFragment call, and each PutString overwrites
        /// the value already stored under the same key.
        /// </summary>
        private Bundle bundle = new Bundle();
        /// <summary>
        /// Static so the static navigationQrCode can reach a navigation controller; it holds the
        /// root view of the most recently created instance of this fragment.
        /// </summary>
        private static View _view;

        private System.Timers.Timer _inactivityTimer = null;
        /// <summary>
        /// The timer interval is in milliseconds, so 120000 is two minutes; AutoReset is left at
        /// its default, so while started the timer fires again every two minutes.
        /// </summary>
        private const int InactivityLimit = 120000;

        public PaymentPixFragment()
        {
            
        }

        public override void FindViews(View view)
        {
            this.customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            this.textPixView = view.FindViewById<TextView>(Resource.Id.textPixView);
            this.viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.viewStateComponent);
            this.finishProcess = view.FindViewById<FinishProcess>(Resource.Id.finishProcess);
            this.principalSupply = view?.FindViewById<PrincipalSupplyComponent>(Resource.Id.PrincipalSupplyComponentId);
            this.QrCodeButton = view.FindViewById<Button>(Resource.Id.buttonQrCodePix);
            this.fecharModal = view.FindViewById<Button>(Resource.Id.closeModal);
            this.copyPaymentCodeTextView = view.FindViewById<TextView>(Resource.Id.paymentCodeTextView);
            this.instructionPix = view.FindViewById<Button>(Resource.Id.instructionPix);
            this.paymentCodePixCopy = view.FindViewById<TextView>(Resource.Id.paymentCodePixCopy);
            

        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            _view = view;
            SetNavController(view);

            customtoolbar.SetTitle("PIX");
            principalSupply.ShowSupplyInfo();
            GetExtras();
            SetFieldEvents();

            // Creating the timer only once per instance keeps a recreated view from attaching a
            // second Elapsed handler, which would navigate twice.
            if (_inactivityTimer == null)
            {
                _inactivityTimer = new System.Timers.Timer(InactivityLimit);
                _inactivityTimer.Elapsed += OnInactivityLimitReached;
            }

            // Only touches that reach the root view restart the countdown; stopping and then
            // starting the timer begins a full new two-minute interval.
            view.Touch += (sender, e) =>
            {
                ResetInactivityTimer();
            };
        }

        private void GetExtras()
        {
            origin = Arguments?.GetString("ORIGIN");
            originNav = Arguments?.GetString("KEY_ORIGIN_NAV");
            // Only the exact string "PUBLIC_PAYMENT" selects the public flow, so missing arguments
            // (a null origin) fall to the private flow.
            isPublic = origin == "PUBLIC_PAYMENT";
            code = Arguments?.GetString("codePix");
            clientID =Arguments?.GetString("clientID"); ;
            supplyNumber = Arguments?.GetString("supplyNumber"); ;
            // The copy text view shows the raw PIX code, which is null when the "codePix" argument
            // is absent.
            paymentCodePixCopy.Text = code;
        }

        private void SetFieldEvents()
        {

            // This view and copyPaymentCodeTextView act the same way: each copies the code,
            // registers a protocol for the supply and starts an in-app review.
            paymentCodePixCopy.Click += (c, e) =>
            {
                CopyCodeToClipBoard();
                new InAppReviewFragment().LaunchReview();
            };

            QrCodeButton.Click += (c, e) =>
            {
                modalQrCode(code);
            };

            instructionPix.Click += (c, e) =>
            {
                modalInstructionPix();
            };

            copyPaymentCodeTextView.Click += (c, e) =>
            {
                CopyCodeToClipBoard();
                new InAppReviewFragment().LaunchReview();
            };
        }

        /// <summary>
        /// Opening the QR modal also registers a protocol for the same supplyNumber, so both ways
        /// of paying record a request.
        /// </summary>
        public async void CopyCodeToClipBoard()
        {
            CopyCode();
            new Protocol().CallServiceNewRequestProtocol(supplyNumber);
        }

        private void CopyCode()
        {
            // The clipboard task is not awaited, so the snackbar appears as soon as the copy
            // starts.
            Clipboard.SetTextAsync(code);
            ShowCodeCopiedToast();
        }

        private void ShowCodeCopiedToast()
        {
            // The snackbar is anchored to the activity's content view, so it covers the whole
            // screen width and not only this fragment's layout.
            string message = Resources.GetString(Resource.String.invoice_barcode_copied);
            var snackbar = Google.Android.Material.Snackbar.Snackbar.Make(
                this.RequireActivity().FindViewById(Android.Resource.Id.Content),
                message,
                Google.Android.Material.Snackbar.Snackbar.LengthLong
            );
            var view = snackbar.View;
            Google.Android.Material.Snackbar.Snackbar.SnackbarLayout layout = (Google.Android.Material.Snackbar.Snackbar.SnackbarLayout)snackbar.View;
            var textview = (TextView)view.FindViewById(Resource.Id.snackbar_text);
            // Both the snackbar container and its text view are centred, because centring only the
            // container leaves the text aligned to the start.
            view.TextAlignment = TextAlignment.Center;
            textview.TextAlignment = TextAlignment.Center;
            snackbar.Show();
        }

        /// <summary>
        /// Uses the static _view, so it works only after OnViewCreated has run on some instance,
        /// and it navigates to the QR modal without passing the code.
        /// </summary>
        public static void navigationQrCode()
        {
            var navController = Navigation.FindNavController(_view);
            navController.Navigate(Resource.Id.action_paymentPix_to_paymentQrcodePixModalFragment, null);
        }

        /// <summary>
        /// The modal is shown through the child fragment manager, so it belongs to this fragment
        /// and receives the PIX code through NewInstance.
        /// </summary>
        public void modalQrCode(string code)
        {
            FragmentTransaction ft = ChildFragmentManager.BeginTransaction();
            PaymentQrcodePixModalFragment paymentQrcodePixModalFragment = PaymentQrcodePixModalFragment.NewInstance(code);
            paymentQrcodePixModalFragment.Show(ChildFragmentManager, "payment_modal");
            new Protocol().CallServiceNewRequestProtocol(supplyNumber);
        }

        public void modalInstructionPix()
        {
           FragmentTransaction ft = ChildFragmentManager.BeginTransaction();
           PaymentPixInstructionModalFragment instructionModal = new PaymentPixInstructionModalFragment();
           // The dialog is shown through the begun transaction, and Show commits that transaction.
           instructionModal.Show(ft, "instruction_payment_modal");
        }

        /// <summary>
        /// For example, a public origin sends ORIGIN "PUBLIC_PAYMENT" together with the supply
        /// number and client ID read in GetExtras, while a private origin sends only ORIGIN
        /// "PRIVATE_PAYMENT".
        /// </summary>
        public void NavigateToPaymentFragment()
        {
            if (isPublic)
            {
                bundle.PutString("ORIGIN", "PUBLIC_PAYMENT");
                bundle.PutString("SUPPLY_NUMBER", supplyNumber);
                bundle.PutString("CLIENT_ID", clientID);
            }
            else
            {
                bundle.PutString("ORIGIN", "PRIVATE_PAYMENT");
            }
            this.Navigate(Resource.Id.PaymentFragment)
                .SetAnimation(NavigationAnims.AnimType.TO_LOAD_PAGE)
                .SetExtra(bundle)
                .Execute();
        }

        public override void OnResume()
        {
            base.OnResume();
            // The timer runs only between OnResume and OnPause, so time spent in the background
            // does not count toward the limit.
            StartInactivityTimer();
        }

        public override void OnPause()
        {
            base.OnPause();
            StopInactivityTimer();
        }

        private void StartInactivityTimer()
        {
            _inactivityTimer.Start();
        }

        private void StopInactivityTimer()
        {
            _inactivityTimer.Stop();
        }

        /// <summary>
        /// Elapsed fires on a thread-pool thread, so navigation is posted to the UI thread.
        /// </summary>
        private void OnInactivityLimitReached(object sender, EventArgs e)
        {
            // If the fragment is already detached, Activity is null and nothing happens.
            Activity?.RunOnUiThread(NavigateToPaymentFragment);
        }

        private void ResetInactivityTimer()
        {
            StopInactivityTimer();
            StartInactivityTimer();
        }

        public override int ProvideLayoutId()
        {
            // The base fragment inflates the layout returned here.
            return Resource.Layout.activity_payment_PIX;
        }
    }
}
