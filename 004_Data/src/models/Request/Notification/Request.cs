/*
 * Request shapes for notifications: sending an email with attachments and copy lists, listing a
 * client's notifications, and applying an action to one notification. Each body is wrapped with
 * the shared Header, and every member starts null because the constructors are empty.
 */
namespace Data.models.Request.Notification
{
    public class NotificationEmailAttachmentRequest
    {
        /// <summary>
        /// The file content travels as a string inside the JSON, so the caller must encode binary
        /// content as text before setting it here.
        /// </summary>
        public string FileContent { get; set; }

        public string FileName { get; set; }

        public NotificationEmailAttachmentRequest()
        {
        }
    }

    public class NotificationEmailList
    {
        /// <summary>
        /// Each entry holds one address. CCList and BCCList are both arrays of this type, so three
        /// recipients means three objects, each with its own CCAddress key, even in the BCC list.
        /// </summary>
        public string CCAddress { get; set; }

        public NotificationEmailList()
        {
        }
    }

    public class NotificationEmailRequest
    {
        public Header Header { get; set; }

        public NotificationsEmailBodyRequest Body { get; set; }

        public NotificationEmailRequest()
        {
        }
    }

    public class NotificationsBody
    {
        public string IdCliente { get; set; }

        public string evvanixID { get; set; }

        public NotificationsBody()
        {
        }
    }

    public class NotificationsEmailBodyRequest
    {
        public string FromAddress { get; set; }

        public string ToAddress { get; set; }

        public string MailSubject { get; set; }

        public string MailBody { get; set; }

        /// <summary>
        /// These three arrays stay null unless assigned, so a mail with no attachment or copies
        /// leaves them null.
        /// </summary>
        public NotificationEmailAttachmentRequest[] Attachment { get; set; }

        public NotificationEmailList[] CCList { get; set; }

        public NotificationEmailList[] BCCList { get; set; }

        public NotificationsEmailBodyRequest()
        {
        }
    }

    public class NotificationsRequest
    {
        public Header Header { get; set; }

        public NotificationsBody Body { get; set; }

        public NotificationsRequest()
        {
        }
    }

    public class NotificationsUpdatedBody
    {
        public string IdNotificacion { get; set; }

        /// <summary>
        /// The action applied to the notification named by IdNotificacion. Its allowed values are
        /// not constrained here.
        /// </summary>
        public string Accion { get; set; }

        public string IdCliente { get; set; }

        public string evvanixID { get; set; }

        public NotificationsUpdatedBody()
        {
        }
    }

    public class NotificationsUpdatedRequest
    {
        public Header Header { get; set; }

        public NotificationsUpdatedBody Body { get; set; }

        public NotificationsUpdatedRequest()
        {
        }
    }

}
