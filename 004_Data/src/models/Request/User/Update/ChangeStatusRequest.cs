/*
 * Flat status change request of six strings in mixed camelCase and PascalCase, with no Header
 * object.
 */
namespace Data.models.Request.User.Update
{
    public class ChangeStatusRequest
    {
        public string country { get; set; }
        public string statusUID { get; set; }
        public string evvanixID { get; set; }
        public string Subject { get; set; }
        public string MessageId { get; set; }
        public string username { get; set; }
    }
}
