/*
 * Contact reply. Its Body holds the main and alternative e-mails, five phone numbers, two
 * prefixes, a result, and separate outdated flags for e-mail and phone. The flags are strings
 * rather than bools, so test them as text.
 */
namespace Data.models.Response.User.Retrieve
{
    public class GetContactResponse
    {
        public GetContactResponseBody Body { get; set; }
    }

    public class GetContactResponseBody
    {
        public string alternativeEmail { get; set; }
        public string email { get; set; }
        public string flagOutdatedEmail { get; set; }
        public string flagOutdatedPhone { get; set; }
        public string phone1 { get; set; }
        public string phone2 { get; set; }
        public string phone3 { get; set; }
        public string phone4 { get; set; }
        public string phone5 { get; set; }
        public string prefix1 { get; set; }
        public string prefix2 { get; set; }
        public string result { get; set; }
    }
}
