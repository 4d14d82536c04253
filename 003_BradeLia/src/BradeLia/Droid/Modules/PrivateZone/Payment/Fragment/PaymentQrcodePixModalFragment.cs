/*
 * Displays a payment code as a QR image in a dialog. NewInstance stores the code string in the
 * fragment's Arguments under "qrCode", and OnViewCreated reads it back, renders it with ZXing and
 * puts the bitmap into the image view. Because OnCreateView has found the views by then, the close
 * button can be wired there too. GenerateQRCode converts ZXing's raw byte pixels into the packed
 * ints that Android bitmaps take.
 */
using Android.Graphics;
using Android.OS;
using Android.Widget;
using BradeLia.Droid.Modules.Commons.GenericModalDialog;
using BradeLia.Droid.Modules.Core;
using Google.Android.Material.Snackbar;
using ZXing;
using ZXing.Common;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.Fragment
{
    public class PaymentQrcodePixModalFragment : BaseDialog
    {
        private ImageView _qrCodeImageView;

        private TextView textQrCode;

        private Button fecharModal;

        private GenericModalDialog genericModalDialog;

        #region CONSTRUTOR

        /// <summary>
        /// Going through Arguments rather than a constructor parameter is what lets OnViewCreated
        /// find the code string again.
        /// </summary>
        public static PaymentQrcodePixModalFragment NewInstance(string qrCode)
        {
            var fragment = new PaymentQrcodePixModalFragment();
            Bundle args = new Bundle();
            args.PutString("qrCode", qrCode);
            fragment.Arguments = args;
            return fragment;
        }

        #endregion CONSTRUTOR

        #region OVERRIDE METHODS
        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // A fragment built without NewInstance has no "qrCode" argument here.
            string qrCode = Arguments.GetString("qrCode");
            Bitmap qrCodeBitmap = GenerateQRCode(qrCode);
            _qrCodeImageView.SetImageBitmap(qrCodeBitmap);
            SetFieldEvents();
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_payment_pix_copy_paste_qrcode_modal, container, false);

            _qrCodeImageView = view.FindViewById<ImageView>(Resource.Id.qrCodeImageView);

            fecharModal = view.FindViewById<Button>(Resource.Id.buttonClose);
            textQrCode = view.FindViewById<TextView>(Resource.Id.textQrCodeView);
            
            // These console messages only report whether the layout contained the image view.
            if (_qrCodeImageView == null)
            {
                System.Console.WriteLine("Não encontrou a ImageView com ID 'qrCodeImageView'.");
            }
            else
            {
                System.Console.WriteLine("ImageView encontrada!");
            }

            return view;
        }

        #endregion OVERRIDE METHODS 

        #region OnClick Method
        private void SetFieldEvents()
        {
            fecharModal.Click += (sender, e) =>
            {
                // Closing also sends the parent to the payment screen when the dialog was shown as
                // a child of PaymentPixFragment.
                Dismiss();
                var parentFragment = ParentFragment as PaymentPixFragment;
                parentFragment?.NavigateToPaymentFragment();
            };
        }

        private void ShowCodeCopiedToast()
        {
            var textCopied = Resources.GetString(Resource.String.payment_pix_copy_paste_clipboard_label_copy_successful);
            // The snackbar is attached to the activity's root content view, not to the dialog's
            // own view.
            var snackbar = Snackbar.Make(RequireActivity().FindViewById(Android.Resource.Id.Content), textCopied, Snackbar.LengthLong);
            var snackView = snackbar.View;
            var layout = (Snackbar.SnackbarLayout)snackbar.View;
            var textView = (TextView)snackView.FindViewById(Resource.Id.snackbar_text);
            // Both the snackbar container and its text view are centered; setting only one of them
            // would not center the message.
            snackView.TextAlignment = Android.Views.TextAlignment.Center;
            textView.TextAlignment = Android.Views.TextAlignment.Center;
            snackbar.Show();
        }
        #endregion OnClick Method
        public override int ProvideLayoutId() => Resource.Layout.fragment_payment_pix_copy_paste_qrcode_modal;

        #region Methods
        private Bitmap GenerateQRCode(string text)
        {
            // A 500×500 QR code with a one-module margin is requested; the bitmap below takes its
            // size from the returned pixel data, not from these numbers.
            var writer = new ZXing.BarcodeWriterPixelData
            {
                Format = ZXing.BarcodeFormat.QR_CODE,
                Options = new EncodingOptions
                {
                    Width = 500,
                    Height = 500,
                    Margin = 1
                }
            };
            var pixelData = writer.Write(text);
            var bitmap = Bitmap.CreateBitmap(pixelData.Width, pixelData.Height, Bitmap.Config.Argb8888);
            // ZXing returns four bytes per pixel, so 500×500 pixels give 1,000,000 bytes and
            // 250,000 ints.
            var pixels = new int[pixelData.Pixels.Length / 4];
            for (int i = 0; i < pixels.Length; i++)
            {
                // The bytes arrive in blue, green, red, alpha order and are packed as ARGB: bytes
                // 0,0,0,255 become 0xFF000000, which is opaque black. An alpha of 255 shifted by
                // 24 makes the int negative, and that is valid ARGB.
                pixels[i] = (pixelData.Pixels[i * 4 + 3] << 24) | (pixelData.Pixels[i * 4 + 2] << 16) | (pixelData.Pixels[i * 4 + 1] << 8) | (pixelData.Pixels[i * 4 + 0] << 0);
            }
            // The stride equals the width because the rows are stored back to back with no
            // padding.
            bitmap.SetPixels(pixels, 0, pixelData.Width, 0, 0, pixelData.Width, pixelData.Height);
            return bitmap;
        }

        #endregion Methods
    }
}
