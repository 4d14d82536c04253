/*
 * Wraps one Android Dialog that shows a loading layout. The constructor builds it with the dialog
 * theme, a transparent status bar, and cancelling turned off. ShowDialog and HideDialog act only
 * when the dialog's state differs, and OnDestroy dismisses and drops it. The two static methods
 * use LoadingPresenter instead of this instance's dialog.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using BradeLia.Droid.Modules.Utils.Dialogs;

namespace BradeLia.Droid.Modules.Utils
{
    public class LoadingDialog
    {
        Dialog dialog;

        public LoadingDialog(Context context)
        {
            OnCreateDialog(context);
        }

        // exibir o loading
        public void ShowDialog()
        {
            if (!dialog.IsShowing)
            {
                dialog?.Show();
            }
        }

        // ocultar o loading
        public void HideDialog()
        {
            if (dialog.IsShowing)
            {
                dialog?.Dismiss();
            }
        }

        public void OnCreateDialog(Context context)
        {
            dialog = new Dialog(context, Resource.Style.DialogTheme);
            // With cancelling off, the back button and outside touches leave it open; only
            // HideDialog or OnDestroy close it.
            dialog.SetCancelable(false);
            dialog.SetContentView(Resource.Layout.layout_loading_dialog);
            dialog.Window.SetStatusBarColor(Color.Transparent);
        }

        /// <summary>
        /// Shows the shared loading dialog over the activity; CloseDialogoLoading closes it.
        /// </summary>
        public static void ViewDialogoLoading(Activity activity) => LoadingPresenter.ViewDialogo(activity, null);

        public static void CloseDialogoLoading() => LoadingPresenter.CloseDialogo();

        public void OnDestroy()
        {
            dialog?.Dismiss();
            dialog = null;
        }
    }
}
