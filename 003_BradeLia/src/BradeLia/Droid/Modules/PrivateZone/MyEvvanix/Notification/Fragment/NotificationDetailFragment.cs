/*
 * Shows one notification handed over as JSON. NotificationsFragment serializes the tapped item
 * with System.Text.Json into the fragment arguments under the NOTIFICATION_JSON_OBJECT key.
 * OnViewCreated sets navigation, hides the bottom bar and titles the toolbar, then deserializes
 * that string into the title, date and content fields. FindViews must have set the view fields
 * before OnViewCreated runs.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using BradeLia.Droid.Modules.Commons.CustomToolbar;
using BradeLia.Droid.Modules.Core;
using System;
using Data.models.Response.Notification;
using System.Text.Json;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.Fragment
{
    public class NotificationDetailFragment : BaseFragment
    {
        private CustomToolbar customToolbar;
        private TextView notificationTitleTextView;
        private TextView notificationContentTextView;
        private TextView notificationDateTextView;
        /// <summary>
        /// Must equal the literal key NotificationsFragment puts into the Bundle; with a different
        /// key, GetString finds nothing and returns null.
        /// </summary>
        private const string NOTIFICATION_JSON_OBJECT = "NOTIFICATION_JSON_OBJECT";

        public override int ProvideLayoutId() => Resource.Layout.fragment_notification_detail;

        public override void FindViews(View view)
        {
            customToolbar = view?.FindViewById<CustomToolbar>(Resource.Id.customToolbar);
            notificationTitleTextView = view.FindViewById<TextView>(Resource.Id.notificationTitleTextView);
            notificationDateTextView = view.FindViewById<TextView>(Resource.Id.notificationDateTextView);
            notificationContentTextView = view.FindViewById<TextView>(Resource.Id.notificationContentTextView);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            ShowBottomNav(false);
            SetFieldEvents();
            customToolbar.SetTitle(GetString(Resource.String.notifications_title));
            SetNotificationDataDetail();
        }

        private void SetNotificationDataDetail()
        {
            // JsonSerializer.Deserialize rejects a null string, so the argument must be present
            // when this screen opens.
            string notificationJsonObject = Arguments.GetString(NOTIFICATION_JSON_OBJECT);
            ListNotifications notificationDetail = JsonSerializer.Deserialize<ListNotifications>(notificationJsonObject);
            // A JSON null literal deserializes to null; the fields then keep the text from the
            // layout.
            if (notificationDetail == null) return;
            notificationDateTextView.Text = notificationDetail.FechaEnvio;
            notificationTitleTextView.Text = notificationDetail.Asunto;
            notificationContentTextView.Text = notificationDetail.Mensaje;
        }

        private void SetFieldEvents()
        {
            customToolbar.DeleteAction(() =>
            {
                Toast.MakeText(Context, "Hello World!", ToastLength.Short).Show();
            });
        }
    }
}
