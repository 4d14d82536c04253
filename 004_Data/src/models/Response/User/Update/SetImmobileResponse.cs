/*
 * Immobile update reply whose Body has only a result string.
 */
namespace Data.models.Response.User.Update
{
    public class SetImmobileResponse
    {
        public SetImmobileResponseBody Body { get; set; }
    }

    public class SetImmobileResponseBody
    {
        public string result { get; set; }
    }
}
