/*
 * Pairs a Header with a SetConsentTermBody for the consent-term update.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class SetConsentTermRequest
    {
        public Header Header { get; set; }
        public SetConsentTermBody Body { get; set; }
    }
}
