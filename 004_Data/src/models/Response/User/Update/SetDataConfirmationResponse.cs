/*
 * Data confirmation reply whose Body holds a single result string and nothing else.
 */
namespace Data.models.Response.User.Update
{
    public class SetDataConfirmationResponse
    {
        public SetDataConfirmationResponseBody Body { get; set; }
    }

    public class SetDataConfirmationResponseBody
    {
        public string result { get; set; }
    }
}
