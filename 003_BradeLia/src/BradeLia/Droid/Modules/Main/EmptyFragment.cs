/*
 * Shows a PIX payment screen. Once the view exists, it puts a fixed PIX payload in the copyable
 * code text, titles the toolbar, asks the supply component to show its info and wires the click
 * handlers. Both copy targets put the code on the clipboard, show a centred snackbar, call the
 * protocol service and start an in-app review. The QR button and the instructions button open
 * dialog fragments as children of this fragment. The created view is also kept in a static field,
 * so the static navigationQrCode can find the navigation controller without an instance.
 */
using System;
using Android.Widget;
using static Xamarin.Essentials.Platform;
using Xamarin.Essentials;
using Google.Android.Material.Snackbar;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using System.Collections.Generic;
using BradeLia.Droid.Modules.Commons.ViewStateComponent;
using Data.models.Response.Invoice.Retrieve;
using BradeLia.Droid.Modules.Commons.FinishProcess;
using Android.Views;
using BradeLia.Droid.Modules.Commons.InAppReview.Fragment;
using AndroidX.AppCompat.App;
using BradeLia.Droid.Modules.Utils;
using Google.Android.Material.Button;
using AndroidX.Fragment.App;
using BradeLia.Droid.Modules.Commons.Supply.Component;
using BradeLia.Droid.Modules.PrivateZone.Payment.Fragment;
using AndroidX.Navigation;

namespace BradeLia.Droid.Modules.Main
{
    public class EmptyFragment : BaseFragment
    {
        private ImageView _qrCodeImageView;
        private CustomToolbar customtoolbar;
        private ViewStateComponent viewStateComponent;
        private FinishProcess finishProcess;
        private TextView copyPaymentCodeTextView;
        private TextView totalAmountTextView;
        private TextView paymentMoreTextView;
        private TextView textPixView;
        private TextView paymentCodePixCopy;
        private PrincipalSupplyComponent principalSupply;
        private List<GetHistoricalInvoicesListaFactura> items;
        private Button QrCodeButton;
        private Button fecharModal;
        private Button instructionPix;
        private string code;
        private string pdfLink;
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
        /// Static, so it holds the view of the most recently created instance. navigationQrCode
        /// reads it, so OnViewCreated must have run at least once before that call.
        /// </summary>
        private static View _view;

        public override int ProvideLayoutId() => Resource.Layout.fragment_empty;

        /// <summary>
        /// Looks up the child views used by OnViewCreated and SetFieldEvents. These lookups must
        /// have run before those methods touch the fields.
        /// </summary>
        public override void FindViews(View view)
        {
            customtoolbar = view.FindViewById<CustomToolbar>(Resource.Id.customtoolbar);
            textPixView = view.FindViewById<TextView>(Resource.Id.text_pix_view);
            viewStateComponent = view.FindViewById<ViewStateComponent>(Resource.Id.payment_view_state_component);
            finishProcess = view.FindViewById<FinishProcess>(Resource.Id.payment_finish_process);
            principalSupply = view?.FindViewById<PrincipalSupplyComponent>(Resource.Id.empty_fragment_principal_supply);
            QrCodeButton = view.FindViewById<Button>(Resource.Id.empty_fragment_qrcode_payments);
            fecharModal = view.FindViewById<Button>(Resource.Id.fechar_modal);
            copyPaymentCodeTextView = view.FindViewById<TextView>(Resource.Id.empty_fragment_payment_numeric_code);
            instructionPix = view.FindViewById<Button>(Resource.Id.instruction_pix);
            paymentCodePixCopy = view.FindViewById<TextView>(Resource.Id.payment_code_pix_copy);
        }

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            _view = view;
            SetNavController(view);
            // code is assigned only here, so the displayed text, the clipboard copy and the QR
            // modal all use this payload.
            string defaultPix = "00020126330014BR.GOV.BCB.PIX0114123e4567-e89b-12d3-a456-42661417400052040000530398654010000.005802BR5914João Silva6009São Paulo6304\r\n";

            code = defaultPix;

            paymentCodePixCopy.Text = code;
            customtoolbar.SetTitle("PIX");
            principalSupply.ShowSupplyInfo();
            SetFieldEvents();
        }

        private void SetFieldEvents()
        {
            // Both copy targets run the same sequence: a clipboard copy with a snackbar and a
            // protocol call, then a new review fragment's LaunchReview.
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
        /// Copies first, then records a protocol through the service. With isPublic set it passes
        /// false, "2" and the supply number; otherwise it passes true, "2" and an empty string.
        /// </summary>
        public async void CopyCodeToClipBoard()
        {

            CopyCode();
            if (isPublic)
            {
                new Protocol().CallServiceSetProtocol(false, "2", supplyNumber);
            }
            else
            {
                new Protocol().CallServiceSetProtocol(true, "2", "");
            }
        }

        /// <summary>
        /// Starts the clipboard write with the current code, then shows the confirmation snackbar.
        /// </summary>
        private void CopyCode()
        {
            Clipboard.SetTextAsync(code);
            ShowCodeCopiedToast();
        }

        private void ShowCodeCopiedToast()
        {
            var snackbarMessage = Resources.GetString(Resource.String.payment_code_copied);
            // Anchors the snackbar to the activity's content root, so it appears over the whole
            // screen rather than inside this fragment's layout.
            var snackBar = Snackbar.Make(RequireActivity().FindViewById(Android.Resource.Id.Content), snackbarMessage, Snackbar.LengthLong);

            var sbView = snackBar.View;
            var view = (Snackbar.SnackbarLayout)snackBar.View;
            TextView textView = sbView.FindViewById(Resource.Id.snackbar_text) as TextView;

            // Centres both the snackbar container and its message text. The message view is found
            // by the snackbar_text id inside the snackbar's own layout.
            sbView.TextAlignment = Android.Views.TextAlignment.Center;
            textView.TextAlignment = Android.Views.TextAlignment.Center;
            snackBar.Show();

        }

        public static void navigationQrCode()
        {
            // The controller is resolved from the static view, so navigation starts from whichever
            // EmptyFragment view was created last.
            NavController navController = Navigation.FindNavController(_view);
            navController.Navigate(Resource.Id.navigation_qrcode, null);
        }

        /// <summary>
        /// Shows the QR dialog with the child fragment manager, tying it to this fragment's
        /// lifecycle. The code parameter shadows the field, and the click handler passes the field.
        /// </summary>
        public void modalQrCode(string code)
        {
            FragmentTransaction fragmentTransaction = this.ChildFragmentManager.BeginTransaction();
            PaymentQrcodePixModalFragment paymentQrcodePixModal = PaymentQrcodePixModalFragment.NewInstance(code);
            paymentQrcodePixModal.Show(ChildFragmentManager, "payment_modal");
        }

        /// <summary>
        /// Unlike modalQrCode, the instruction dialog is shown through a transaction begun on the
        /// child fragment manager, which DialogFragment.Show commits.
        /// </summary>
        public void modalInstructionPix()
        {
            FragmentTransaction fragmentTransaction = this.ChildFragmentManager.BeginTransaction();
            PaymentPixInstructionModalFragment instructionModal = new PaymentPixInstructionModalFragment();
            instructionModal.Show(fragmentTransaction, "instruction_payment_modal");
        }

    }
}
