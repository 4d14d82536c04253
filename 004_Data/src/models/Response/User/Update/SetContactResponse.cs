/*
 * Contact update reply whose Body carries only a result string.
 */
namespace Data.models.Response.User.Update
{
    public class SetContactResponse
    {
        public SetContactResponseBody Body { get; set; }
    }

    public class SetContactResponseBody
    {
        public string result { get; set; }
    }
}
