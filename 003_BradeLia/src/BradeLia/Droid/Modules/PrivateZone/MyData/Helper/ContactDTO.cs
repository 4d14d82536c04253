/*
 * Immutable contact details of the customer: five phones, two prefixes, a main and an alternative
 * e-mail, and two outdated flags, all kept as the strings passed to the constructor.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MyData.Helper
{
    /// <summary>
    /// Contact means of the customer.
    /// </summary>
    public class ContactDTO
    {
        public string Phone1 { get; }
        public string Phone2 { get; }
        public string Phone3 { get; }
        public string Phone4 { get; }
        public string Phone5 { get; }
        public string Prefix1 { get; }
        public string Prefix2 { get; }
        public string Email { get; }
        public string AlternativeEmail { get; }
        /// <summary>
        /// Unlike the ConsentTermDTO topic flags, these two flags are stored unparsed, so each
        /// reader has to interpret the string itself.
        /// </summary>
        public string FlagOutdatedPhone { get; }
        public string FlagOutdatedEmail { get; }

        public ContactDTO(string phone1, string phone2, string phone3, string phone4, string phone5, string prefix1, string prefix2, string email, string alternativeEmail, string flagOutdatedPhone, string flagOutdatedEmail)
        {
            Phone1 = phone1;
            Phone2 = phone2;
            Phone3 = phone3;
            Phone4 = phone4;
            Phone5 = phone5;
            Prefix1 = prefix1;
            Prefix2 = prefix2;
            Email = email;
            AlternativeEmail = alternativeEmail;
            FlagOutdatedPhone = flagOutdatedPhone;
            FlagOutdatedEmail = flagOutdatedEmail;
        }
    }
}
