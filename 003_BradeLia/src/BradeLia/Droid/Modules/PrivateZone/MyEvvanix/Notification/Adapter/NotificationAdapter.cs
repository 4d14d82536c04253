/*
 * Feeds a RecyclerView with notification rows. It keeps its own list, inflates item_notification
 * rows into NotificationViewHolder, and gives each bound row its item, the owning
 * NotificationsFragment as click target, and the action-mode flag. SetList and SetActionMode both
 * call NotifyDataSetChanged, so every visible row is rebound with the new data or flag.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Data.models.Response.Notification;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.Fragment;
using System.Collections.Generic;
using System.Linq;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.Adapter
{
    public class NotificationAdapter : RecyclerView.Adapter
    {
        List<ListNotifications> items;
        NotificationsFragment fragment;
        /// <summary>
        /// Passed to every bind, where it decides whether the row's delete icon is shown.
        /// </summary>
        bool actionMode;

        public NotificationAdapter(NotificationsFragment fragment)
        {
            this.fragment = fragment;
            items = new List<ListNotifications>();
            actionMode = false;
        }

        public override int ItemCount
        {
            get { return items.Count(); }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_notification, parent, false);
            return new NotificationViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as NotificationViewHolder).Bind(items[position], fragment, actionMode);
        }

        public void SetList(List<ListNotifications> newItems)
        {
            // Copies the elements into the adapter's own list, so later removals from the caller's
            // list do not reach the rows until SetList is called again.
            items.Clear();
            items.AddRange(newItems);
            NotifyDataSetChanged();
        }

        public void SetActionMode(bool actionMode)
        {
            this.actionMode = actionMode;
            NotifyDataSetChanged();
        }

        public void SetNotificationClick(NotificationClick notificationClick)
        {
            // The argument must be a NotificationsFragment, because this cast is checked at run
            // time.
            this.fragment = (NotificationsFragment)notificationClick;
        }
    }
}
