/*
 * Generic reply: an integer code, a message, and untyped data held as object.
 */
namespace Data.models.Response.User.Create
{
    public class ResponseDTT
    {
        public int code { get; set; }
        public object data { get; set; }
        public string message { get; set; }
    }
}
