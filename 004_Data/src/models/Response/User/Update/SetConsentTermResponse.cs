/*
 * Consent term reply. Its Body returns a result along with the termo and termoEvvanixX strings.
 */
namespace Data.models.Response.User.Update
{
    public class SetConsentTermResponse
    {
        public SetConsentTermResponseBody Body { get; set; }
    }

    public class SetConsentTermResponseBody
    {
        public string result { get; set; }
        public string termo { get; set; }
        public string termoEvvanixX { get; set; }
    }
}
