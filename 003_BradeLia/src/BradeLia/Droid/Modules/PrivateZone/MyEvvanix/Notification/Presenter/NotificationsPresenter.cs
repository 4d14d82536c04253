/*
 * Loads, filters, marks read and deletes notifications for the user of the first SupplyPrincipal
 * stored in Realm, and reports each outcome to INotificationsView. Each server call shows loading
 * first and passes its result through SSLExceptionManagerCore.RetrieveResponse, which can end the
 * flow before the view is touched again. A successful mark-read, and any delete reply not stopped
 * there, ends with a full reload from the server. notificationsList keeps the last loaded list and
 * is the only source FilterTextChanged searches.
 */
using Data.models.Home;
using System.Collections.Generic;
using System.Linq;
using Common.functions;
using System.Threading.Tasks;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.IView;
using Data.models.Response.Notification;
using Bussines.Facade;
using Bussines.Base;
using System;
using Data.services.Result;
using BradeLia.Droid.Modules.SSLExceptionManager;

namespace BradeLia.Droid.Modules.PrivateZone.MyEvvanix.Notification.Presenter
{
    public class NotificationsPresenter : BasePresenter
    {
        private static Random random = new Random();
        private INotificationsView view;
        private List<ListNotifications> notificationsList;
        private List<ListNotifications> notificationsFilteredList;
        /// <summary>
        /// Read once here for the username used by update calls; OnLoadData reads the stored
        /// SupplyPrincipal again on each load.
        /// </summary>
        private SupplyPrincipal supplyPrincipal;

        public NotificationsPresenter(INotificationsView view)
        {
            this.view = view;
            this.supplyPrincipal = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
        }

        /// <summary>
        /// Returns void, so callers such as FilterTextChanged and the dialog callback carry on
        /// before the list arrives.
        /// </summary>
        internal async void GetNotificationsList()
        {
            await OnLoadData();
        }

        private async Task OnLoadData()
        {
            view.ShowLoading();
            var initializedSupply = DataManager.RealmInstance.All<SupplyPrincipal>().FirstOrDefault();
            var serviceResult = await BusinessBase<LoadUserBusinessFacade>.Instance.GetNotification(initializedSupply.Username);
            // When RetrieveResponse reports true, the load ends here with no further view call.
            if (SSLExceptionManagerCore.RetrieveResponse(serviceResult, this).Result) return;

            // There are three outcomes: success with a list goes to SetNotificationsList, success
            // with a null list goes to ResultsNotFound, and a failed call goes to
            // NoItemsForLoading.
            if (serviceResult.Success)
            {
                var result = (NotificationResponse)serviceResult.ResponseBody;
                notificationsList = result.Body.Notificaciones;
                if (notificationsList != null)
                {
                    SetNotificationsList(notificationsList);
                }
                else
                {
                    view.ResultsNotFound();
                }
            }
            else view.NoItemsForLoading();
        }

        private void SetNotificationsList(List<ListNotifications> notifications)
        {
            // An empty list shows the same empty state as a failed load.
            if (!notifications.Any()) view.NoItemsForLoading();
            else view.ViewListConfiguration(notifications);
        }

        public async Task ChangeToReadNotificationState(ListNotifications notification)
        {
            view.ShowLoading();
            var serviceResult = await BusinessBase<NotificationBusinessFacade>.Instance.
                UpdatedNotification(notification.IdNotificacion, "read", supplyPrincipal.Username);
            if (SSLExceptionManagerCore.RetrieveResponse(serviceResult, this).Result) return;

            // Needs both a successful call and StatusCode 0; otherwise nothing is changed and no
            // reload follows.
            if (serviceResult.Success && serviceResult.StatusCode == 0)
            {
                DataManager.RealmInstance.Write(() =>
                {
                    // "Completed" is the state NotificationViewHolder draws with lighter
                    // typefaces.
                    notification.Estado = "Completed";
                    // update: true makes Realm upsert the object rather than only add it.
                    DataManager.RealmInstance.Add(notification, update: true);
                });
                GetNotificationsList();
            }
        }

        public async Task DeleteNotification(ListNotifications notification)
        {
            view.ShowLoading();

            var serviceResult = await BusinessBase<NotificationBusinessFacade>.Instance.
                UpdatedNotification(notification.IdNotificacion, "delete", supplyPrincipal.Username);
            if (SSLExceptionManagerCore.RetrieveResponse(serviceResult, this).Result) return;

            if (serviceResult.Success && serviceResult.StatusCode == 0)
            {
                // Dropped from the local list at once, so a filter typed before the reload
                // finishes no longer finds it; only objects already stored in Realm are removed
                // there.
                notificationsList.Remove(notification);
                if (notification.IsManaged)
                {
                    using (var transaction = DataManager.RealmInstance.BeginWrite())
                    {
                        DataManager.RealmInstance.Remove(notification);
                        transaction.Commit();
                    }
                }
            }
            // Runs whatever the delete result was, so the shown list is refreshed from the server
            // either way.
            GetNotificationsList();
        }

        public void FilterTextChanged(string input)
        {
            // Matching is a case-insensitive substring test on Asunto, FechaEnvio and Mensaje
            // using the trimmed input: "  Ready " becomes "ready" and matches an Asunto of
            // "Invoice Ready".
            var textInput = input.ToLower();

            if (string.IsNullOrWhiteSpace(textInput))
            {
                view.ShowLoading();
                // An empty or blank filter reloads from the server; ResultsFound runs at once,
                // before that load finishes.
                GetNotificationsList();
                view?.ResultsFound();
                return;
            }

            notificationsFilteredList = new List<ListNotifications>();

            // Before the first load notificationsList is null, so nothing is collected and
            // ResultsNotFound follows.
            notificationsList?.ForEach(item =>
            {
                if (item.Asunto.ToLower().Contains(textInput.Trim()) ||
                    item.FechaEnvio.ToLower().Contains(textInput.Trim()) ||
                    item.Mensaje.ToLower().Contains(textInput.Trim()))
                {
                    notificationsFilteredList.Add(item);
                }
            });

            if (notificationsFilteredList.Count == 0)
            {
                view?.ResultsNotFound();
                return;
            }

            // Only the adapter gets the subset; notificationsList keeps the full list for the next
            // search.
            view?.ViewListConfiguration(notificationsFilteredList);
            view?.ResultsFound();
        }

        public override void OnDestroy()
        {
            this.view = null;
        }

        public override void ShowSslExceptionAlert()
        {
            view?.NavigateToSslAlert();
        }
    }
}
