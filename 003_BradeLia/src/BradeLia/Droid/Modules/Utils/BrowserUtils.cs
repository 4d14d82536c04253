/*
 * Opens a URL with an ActionView intent started from the given activity, so Android picks the app
 * that handles it; null or empty URLs are ignored.
 */
using Android.App;
using Android.Content;
using Android.Net;

namespace BradeLia.Droid.Modules.Utils
{
    public class BrowserUtils
    {
        public static void OpenBrowser(Activity activity, string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                var uri = Uri.Parse(url);
                var intent = new Intent(Intent.ActionView, uri);
                activity.StartActivity(intent);
            }
        }
    }
}
