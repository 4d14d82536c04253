/*
 * Shows one non-cancelable loading dialog and stores it in the shared LoadingCustomDialog from
 * AndroidDataManager, so any caller can close it with CloseDialogo.
 */
using Android.App;
using Android.Graphics;
using Android.Widget;
using BradeLia.Droid.Modules.Utils;

using static Common_Android.CrossSectionalComponents.CrossComponents.AndroidDataManager;

namespace BradeLia.Droid.Modules.Utils.Dialogs
{
    public class LoadingPresenter
    {
        public static void ViewDialogo(Activity activity, Dialog customDialog)
        {
            // A fresh dialog is built on each call, the argument passed in is not used, and the
            // shared LoadingCustomDialog is the only handle for closing it.
            customDialog = new Dialog(activity, Resource.Style.SheetDialog);

            customDialog.SetCancelable(false);
            customDialog.SetContentView(Resource.Layout.dialog_loading);
            customDialog.Window.SetStatusBarColor(Color.Transparent);

            // Closing first dismisses any loading dialog still showing, so at most one is tracked
            // at a time.
            CloseDialogo();
            customDialog.Show();
            LoadingCustomDialog = customDialog;
        }

        public static void CloseDialogo()
        {
            if (LoadingCustomDialog != null)
            {
                LoadingCustomDialog.Dismiss();
                LoadingCustomDialog = null;
            }
        }
    }
}
