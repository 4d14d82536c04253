/*
 * Refreshes locally stored user data from the services. The profile methods read the first
 * UserSession stored in Realm and fetch the profile with its saved username and password through
 * UserBusinessFacade. On success they write the profile back with
 * ValidationUtility.SaveUserSession. GetNotification clears the stored notification list and
 * refills it in Realm from NotificationBusinessFacade.GetNotifications.
 */
using Bussines.Base;
using Common.functions;
using Common.functions.Security;
using Data.models.Response.User.Retrieve;
using Data.models.Session;
using Data.services.Result;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Bussines.Facade
{
    public class LoadUserBusinessFacade : BusinessBase<LoadUserBusinessFacade>
    {
        /// <summary>
        /// A missing session or a failed profile call returns without any change and without any
        /// signal to the caller.
        /// </summary>
        public async Task AssignGetProfile()
        {
            var session = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            if (session != null)
            {
                var response = await UserBusinessFacade.Instance.GetProfile(session.Username, session.Password);
                if (response.Success)
                {
                    var userProfileResponse = (GetProfileResponse)response.ResponseBody;
                    ValidationUtility.SaveUserSession(session.Username, session.Password, userProfileResponse.Body, "");
                }
            }
        }

        /// <summary>
        /// Same refresh as AssignGetProfile, but it reports the outcome. On success it returns the
        /// profile response itself. On failure it returns a new failed response carrying the
        /// profile call's StatusCode, and with no stored session it returns a failed response with
        /// StatusCode -999.
        /// </summary>
        public async Task<ServiceResponse> AssignGetProfileResponse()
        {
            ServiceResponse response = new ServiceResponse();
            var session = DataManager.RealmInstance.All<UserSession>().FirstOrDefault();
            if (session != null)
            {
                var userProfile = await UserBusinessFacade.Instance.GetProfile(session.Username, session.Password);
                if (userProfile.Success)
                {
                    var userProfileResponse = (GetProfileResponse)userProfile.ResponseBody;
                    ValidationUtility.SaveUserSession(session.Username, session.Password, userProfileResponse.Body, "");
                    response = userProfile;
                }
                else
                {
                    response.Success = false;
                    response.StatusCode = userProfile.StatusCode;
                }
            }
            else
            {
                response.Success = false;
                response.StatusCode = -999;
            }
            return response;
        }

        public async Task<ServiceResponse> GetNotification(string username)
        {
            ServiceResponse response = new ServiceResponse();
            // A null username skips both the clearing and the fetch and returns a freshly
            // constructed response.
            if (username != null)
            {
                // The stored list is cleared before the request, so if the fetch fails or brings
                // no notifications the local list is left empty.
                ValidationUtility.DeleteListNotification();
                var getNotifications = await NotificationBusinessFacade.Instance.GetNotifications(username);
                if (getNotifications.Success)
                {
                    var bodyGetNotifications = (Data.models.Response.Notification.NotificationResponse)getNotifications.ResponseBody;

                    if (bodyGetNotifications.Body.Notificaciones != null && bodyGetNotifications.Body.Notificaciones.Count > 0)
                    {
                        // All notifications are added inside one Realm write transaction. Each is
                        // copied field by field into a new ListNotifications object, and the false
                        // argument to Add asks Realm to insert rather than update an existing
                        // object.
                        DataManager.RealmInstance.Write(() =>
                        {
                            foreach (var item in bodyGetNotifications.Body.Notificaciones)
                            {
                                var notification = new Data.models.Response.Notification.ListNotifications()
                                {
                                    Asunto = item.Asunto,
                                    FechaEnvio = item.FechaEnvio,
                                    TipoNotificacion = item.TipoNotificacion,
                                    Mensaje = item.Mensaje,
                                    IdNotificacion = item.IdNotificacion,
                                    Estado = item.Estado,
                                };
                                DataManager.RealmInstance.Add(notification, false);
                            }
                        });
                    }
                    // The service response is returned on success even when it held no
                    // notifications.
                    response = getNotifications;
                }
            }
            return response;
        }
    }
}
