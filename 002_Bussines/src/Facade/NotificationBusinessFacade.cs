/*
 * Sends notification requests to NotificationsServicesDelegate: one fetches a client's
 * notifications and one applies an action to a single notification. Both return a failed
 * ServiceResponse with ERROR_MINIMAL_PARAMS when ValidateCountryParams returns true. Otherwise
 * they build a header and a body that includes the evvanixID from BusinessConstants, and return
 * the delegate's response unchanged. The constructor sets the shared delegate's SSL values: keys
 * from SecurityHelper.ReadAllKeys on iOS, null elsewhere.
 */
using Bussines.Base;
using Bussines.Properties;
using Common.functions.Security;
using Data.models.Request;
using Data.models.Request.Notification;
using Data.services.Base;
using Data.services.Delegate;
using Data.services.Result;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Bussines.Facade
{
    public class NotificationBusinessFacade : BusinessBase<NotificationBusinessFacade>
    {
        public NotificationBusinessFacade()
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
                ServiceBase<NotificationsServicesDelegate>.Instance.SetSSLValues(SecurityHelper.ReadAllKeys());
            else
                ServiceBase<NotificationsServicesDelegate>.Instance.SetSSLValues(null);
        }

        #region public Actions

        /// <summary>
        /// Fetches notifications for a username, which is sent as IdCliente;
        /// LoadUserBusinessFacade.GetNotification calls this and stores the results in Realm.
        /// </summary>
        public async Task<ServiceResponse> GetNotifications(string username)
        {
            bool invalidParams = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (invalidParams)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new NotificationsRequest();
                Header headerRequest = PrepareHeader("getNotifications", "APP", 0);
                NotificationsBody body = PrepareBodyNotifications(username);

                request.Body = body;
                request.Header = headerRequest;

                response = await NotificationsServicesDelegate.Instance.GetNotifications(request);
            }
            return response;
        }

        private NotificationsBody PrepareBodyNotifications(string username)
        {
            return new NotificationsBody()
            {
                IdCliente = username,
                evvanixID = BusinessConstants.EvvanixID(),

            };
        }
 
        /// <summary>
        /// Applies action to the notification identified by idNotification for the given user. The
        /// header uses the two-argument PrepareHeader overload, unlike GetNotifications, which also
        /// passes "APP". The action is forwarded as Accion without any check of its value.
        /// </summary>
        public async Task<ServiceResponse> UpdatedNotification(string idNotification, string action, string username)
        {
            bool invalidParams = ValidateCountryParams();
            ServiceResponse response = new ServiceResponse();
            if (invalidParams)
            {
                response.Success = false;
                response.Message = BusinessConstants.ERROR_MINIMAL_PARAMS;
            }
            else
            {
                var request = new NotificationsUpdatedRequest();
                Header headerRequest = PrepareHeader("updateNotifications", 0);
                NotificationsUpdatedBody body = PrepareBodyUpdatedNotifications( idNotification,  action,  username);

                request.Body = body;
                request.Header = headerRequest;

                response = await NotificationsServicesDelegate.Instance.UpdatedNotifications(request);
            }
            return response;
        }

        private NotificationsUpdatedBody PrepareBodyUpdatedNotifications(string idNotification, string action, string username)
        {
            return new NotificationsUpdatedBody()
            {
                IdNotificacion = idNotification,
                Accion = action,
                IdCliente = username,
                evvanixID     = BusinessConstants.EvvanixID()
            };
        }
        #endregion
    }
}
