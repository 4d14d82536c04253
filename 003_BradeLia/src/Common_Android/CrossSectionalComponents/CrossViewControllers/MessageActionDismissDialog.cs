using Android.App;
using BradeLia.Droid.Modules.Utils;

namespace Common_Android.CrossSectionalComponents.CrossViewControllers
{
    /// <summary>
    /// Message dialog whose only button closes it.
    /// </summary>
    public static class MessageActionDismissDialog
    {
        /// <summary>
        /// The button reads "Ok".
        /// </summary>
        public const string TYPE_OK = "OK";

        public static void ViewDialog(Activity activity, string message, string type = TYPE_OK) =>
            ValidationAndroid.EventDialogDialogRegister(activity, message, type);

        public static void ViewDialogBR(Activity activity, string message) => ViewDialog(activity, message, TYPE_OK);

        /// <summary>
        /// The same dialog, for an error of the customer system (Salesforce).
        /// </summary>
        public static void ViewDialogSalesforceError(Activity activity, string message) => ViewDialog(activity, message, TYPE_OK);
    }
}
