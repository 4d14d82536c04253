/*
 * Notification reply whose Body lists the Realm-backed ListNotifications objects. Notificacion has
 * the same six string fields as ListNotifications but is a plain class that does not derive from
 * RealmObject.
 */
using System.Collections.Generic;

namespace Data.models.Response.Notification
{
    public class NotificationResponse
    {
        public NotificationBody Body { get; set; }
    }

    public class NotificationBody
    {
        public List<ListNotifications> Notificaciones { get; set; }
    }

    public class Notificacion
    {
        public string Asunto { get; set; }
        public string Estado { get; set; }
        public string FechaEnvio { get; set; }
        public string IdNotificacion { get; set; }
        public string Mensaje { get; set; }
        public string TipoNotificacion { get; set; }
    }
}
