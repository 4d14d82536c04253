/*
 * Click callbacks for notification list rows: one opens a ListNotifications item, the other is the
 * delete action on it.
 */
using Data.models.Response.Notification;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.IView;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.Adapter
{
    public interface NotificationClick
    {
        void OnClickNotificationItem(ListNotifications notification);
        void OnClickDeleteNotificationItem(ListNotifications notification);
    }
}
