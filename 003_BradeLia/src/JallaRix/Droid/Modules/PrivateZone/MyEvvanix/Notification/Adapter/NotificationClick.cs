/*
 * Click callbacks for a notification row, to open it or delete it, each passing the
 * ListNotifications item.
 */
using Data.models.Response.Notification;

namespace JallaRix.Droid.Modules.PrivateZone.MyEvvanix.Notification.Adapter
{
    public interface NotificationClick
    {
        void OnClickNotificationItem(ListNotifications notification);
        void OnClickDeleteNotificationItem(ListNotifications notification);
    }
}
