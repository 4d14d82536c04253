/*
 * Shows a dialog with payment instructions and a close button that dismisses it. OnCreateView
 * inflates the layout and finds the views, and OnViewCreated, which runs after it, wires the
 * click. OnStart sizes the window relative to the screen.
 */
using Android.OS;
using Android.Widget;
using BradeLia.Droid.Modules.Core;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.Fragment
{
    public class PaymentPixInstructionModalFragment : BaseDialog
    {
        private TextView textInstructionView;

        private Button fecharModal;

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetFieldEvents();
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_payment_pix_copy_paste_instaructions_modal, container, false);

            textInstructionView = view.FindViewById<TextView>(Resource.Id.instructionsTextView);
            fecharModal = view.FindViewById<Button>(Resource.Id.buttonClose);

            return view;
        }

        private void SetFieldEvents()
        {
            fecharModal.Click += (sender, e) =>
            {
                Dismiss();
            };
        }

        public override void OnStart()
        {
            base.OnStart();
            var dialog = Dialog;
            if (dialog != null)
            {
                // The window takes 90% of the screen width and 60% of its height: a 1080×2400
                // screen gives 972×1440, with the fractions cut off by the int cast.
                int width = (int)(Resources.DisplayMetrics.WidthPixels * 0.9);
                int height = (int)(Resources.DisplayMetrics.HeightPixels * 0.6);
                dialog.Window.SetLayout(width, height);
            }
        }

        public override int ProvideLayoutId() => Resource.Layout.fragment_payment_pix_copy_paste_instaructions_modal;
    }
}
