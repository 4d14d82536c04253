namespace Data.models.Response.User.Create
{
    public class Consent
    {
        public string Group { get; set; }
        public string Id { get; set; }
    }
}
