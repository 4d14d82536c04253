/*
 * Notifications view. It configures the list from ListNotifications, shows found, not-found or
 * nothing-more-to-load states, toggles loading, and enters remove mode.
 */
using System.Collections.Generic;
using Data.models.Response.Notification;
namespace JallaRix.Droid.Modules.PrivateZone.MyEvvanix.Notification.IView;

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
