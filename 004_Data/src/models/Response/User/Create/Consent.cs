/*
 * One consent entry: whether it was given, its group and its id.
 */
namespace Data.models.Response.User.Create
{
    public class Consent
    {
        public bool Given { get; set; }
        public string Group { get; set; }
        public string Id { get; set; }
    }
}
