/*
 * Realm-persisted notification record holding the subject, status, send date, id, message and
 * type, each stored as a string.
 */
using Realms;

namespace Data.models.Response.Notification
{
    public class ListNotifications : RealmObject
    {
        public string Asunto { get; set; }
        public string Estado { get; set; }
        public string FechaEnvio { get; set; }
        public string IdNotificacion { get; set; }
        public string Mensaje { get; set; }
        public string TipoNotificacion { get; set; }
    }
}
