/*
 * Draws one notification row and turns taps on it into NotificationClick calls. Listeners are
 * wired once in the constructor. Bind runs on every rebind of a recycled row and replaces the
 * stored item and click target, so the handlers act on whatever item the row shows at tap time.
 * Unread items get heavier typefaces, and the delete icon appears only in action mode.
 */
using Android.Content.Res;
using Android.Graphics;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Data.models.Response.Notification;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.Fragment;
using BradeLia.Droid.Modules.Utils;
using System;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.Adapter
{
    public class NotificationViewHolder : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
    {
        NotificationClick notificationClick;

        TextView notificationTitleTextView { get; set; }
        TextView notificationContentTextView { get; set; }
        TextView notificationDateTextView { get; set; }
        ImageView deleteImageView { get; set; }
        ConstraintLayout containerLayout { get; set; }

        /// <summary>
        /// Replaced on each Bind; OnClick and OnLongClick read it when the tap happens, not when
        /// the listener was set.
        /// </summary>
        ListNotifications notification;

        public NotificationViewHolder(View view) : base(view)
        {
            notificationTitleTextView = view.FindViewById<TextView>(Resource.Id.notificationTitleTextView);
            notificationDateTextView = view.FindViewById<TextView>(Resource.Id.notificationDateTextView);
            notificationContentTextView = view.FindViewById<TextView>(Resource.Id.notificationContentTextView);

            containerLayout = view.FindViewById<ConstraintLayout>(Resource.Id.containerItemNotificationConstraintLayout);
            deleteImageView = view.FindViewById<ImageView>(Resource.Id.deleteImageView);

            // The container takes both taps and long presses, while the delete icon takes only
            // taps; OnClick tells the two tap sources apart by view id.
            containerLayout.SetOnLongClickListener(this);
            containerLayout.SetOnClickListener(this);
            deleteImageView.SetOnClickListener(this);
        }

        public void Bind(ListNotifications notification, NotificationsFragment fragment, bool actionMode)
        {
            this.notification = notification;
            this.notificationClick = fragment;
            // Styling is set again on every bind because a recycled row would otherwise keep the
            // previous item's look.
            notificationTitleTextView.SetTextColor(ColorStateList.ValueOf(Color.Black));
            // This is an exact, case-sensitive match on "Completed", the value
            // NotificationsPresenter writes when a notification is marked read; any other Estado
            // is drawn as unread.
            if (!notification.Estado.Equals("Completed"))
            {
                notificationDateTextView.SetTextColor(ColorStateList.ValueOf(Color.Black));
                notificationTitleTextView.Typeface = StringFormat.GetTypeFace(fragment.Context, Typefaces.ROBERT_BLACK);
                notificationDateTextView.Typeface = StringFormat.GetTypeFace(fragment.Context, Typefaces.ROBERT_REGULAR);
            }
            else
            {
                notificationTitleTextView.Typeface = StringFormat.GetTypeFace(fragment.Context, Typefaces.ROBERT_REGULAR);
                notificationDateTextView.Typeface = StringFormat.GetTypeFace(fragment.Context, Typefaces.ROBERT_LIGHT);
            }

            SetNotificationClick(notificationClick);
            notificationTitleTextView.Text = notification.Asunto;
            notificationDateTextView.Text = notification.FechaEnvio;
            notificationContentTextView.Text = notification.Mensaje;
            // Gone rather than Invisible, so outside action mode the icon takes no space in the
            // row.
            deleteImageView.Visibility = actionMode ? ViewStates.Visible : ViewStates.Gone;
        }

        private void SetNotificationClick(NotificationClick notificationClick)
        {
            this.notificationClick = notificationClick;
        }

        public void OnClick(View v)
        {
            // A container tap opens the notification and a delete-icon tap asks for deletion; taps
            // from any other view id do nothing.
            if (v.Id.Equals(Resource.Id.containerItemNotificationConstraintLayout))
            {
                notificationClick.OnClickNotificationItem(this.notification);
                return;
            }
            if (v.Id.Equals(Resource.Id.deleteImageView))
                notificationClick.OnClickDeleteNotificationItem(this.notification);
        }

        public bool OnLongClick(View v)
        {
            // A long press goes straight to the delete prompt; returning true consumes the event,
            // so the plain click is not also fired.
            notificationClick.OnClickDeleteNotificationItem(this.notification);
            return true;
        }
    }
}
