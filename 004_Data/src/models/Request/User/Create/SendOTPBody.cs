/*
 * Body for sending a one-time code: process and templateName, the contact value with its
 * contactType, language, channel, username, sessionId and keyId.
 */
namespace Data.models.Request.User.Create
{
    public class SendOTPBody
    {
        public string process { get; set; }
        public string templateName { get; set; }
        public string contact { get; set; }
        public string contactType { get; set; }
        public string language { get; set; }
        public string channel { get; set; }
        public string username { get; set; }
        public string sessionId { get; set; }
        public string keyId { get; set; }
    }

}
