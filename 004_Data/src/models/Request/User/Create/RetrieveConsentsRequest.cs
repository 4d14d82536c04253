/*
 * Query values for retrieving consents: Group, Channel and Language strings.
 */
namespace Data.models.Request.User.Create
{
    public class RetrieveConsentsRequest
    {
        public string Group { get; set; }
        public string Channel { get; set; }
        public string Language { get; set; }
    }
}
