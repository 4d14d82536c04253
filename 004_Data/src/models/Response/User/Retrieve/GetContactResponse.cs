namespace Data.models.Response.User.Retrieve
{
    public class GetContactResponse
    {
        public GetContactResponseBody Body { get; set; }
    }

    public class GetContactResponseBody
    {
        public string result { get; set; }
    }
}
