/*
 * Request wrapper that pairs a Header with a SetCBillBody from the User.Update models.
 */
namespace Data.models.Request.CBill
{
    public class SetCBillRequest
    {
        public Header Header { get; set; }
        public models.Request.User.Update.SetCBillBody Body { get; set; }
    }
}
