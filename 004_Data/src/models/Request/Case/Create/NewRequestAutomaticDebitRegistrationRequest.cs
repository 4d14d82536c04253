/*
 * A request envelope that pairs the automatic-debit registration Body with a Header.
 */
namespace Data.models.Request.Case.Create
{
    public class NewRequestAutomaticDebitRegistrationRequest
    {
        public NewRequestAutomaticDebitRegistrationBody Body { get; set; }
        public Header Header { get; set; }
    }
}
