using Android.App;
using Android.Graphics;
using Android.Widget;
using BradeLia.Droid;

namespace Common_Android.CrossSectionalComponents.CrossViewControllers
{
    /// <summary>
    /// Message dialog with one button that closes it.
    /// </summary>
    public static class MessageActionDismissDialog
    {
        public const string TYPE_OK = "OK";

        public static void ViewDialog(Activity activity, string message, string type = TYPE_OK)
        {
            Dialog customDialog = new Dialog(activity, Resource.Style.DialogTheme);
            customDialog.SetCancelable(true);
            customDialog.SetContentView(Resource.Layout.dialog_message_dismiss);
            customDialog.FindViewById<TextView>(Resource.Id.messageDismissTextView).Text = message;
            Button btnOKdismiss = customDialog.FindViewById<Button>(Resource.Id.btnOKdismiss);
            btnOKdismiss.Text = type == TYPE_OK ? "Ok" : "Cancelar";
            btnOKdismiss.Click += (sender, e) => customDialog.Dismiss();
            customDialog.Window.SetStatusBarColor(Color.Transparent);
            customDialog.Show();
        }

        /// <summary>
        /// The same dialog, for the Brazil texts.
        /// </summary>
        public static void ViewDialogBR(Activity activity, string message) => ViewDialog(activity, message);
    }
}
