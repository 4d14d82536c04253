/*
 * Notification list view contract: it configures the list from ListNotifications items and toggles
 * found or not-found results, loading, an end-of-items state and a remove mode.
 */
using System.Collections.Generic;
using Data.models.Response.Notification;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.IView
{
    public interface INotificationsView
    {
        void ViewListConfiguration(List<ListNotifications> notifications);

        void ResultsFound();

        void ResultsNotFound();

        void NoItemsForLoading();

        void ShowLoading();

        void HideLoading();

        void RemoveMode();

        void NavigateToSslAlert();
    }
}
