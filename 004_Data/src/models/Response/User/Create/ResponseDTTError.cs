/*
 * Error reply: an integer code, a message, and untyped errors held as object.
 */
namespace Data.models.Response.User.Create
{
    public class ResponseDTTError
    {
        public int code { get; set; }
        public object errors { get; set; }
        public string message { get; set; }
    }
}
