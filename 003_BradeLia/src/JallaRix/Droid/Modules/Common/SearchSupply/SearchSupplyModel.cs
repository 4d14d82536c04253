/*
 * Bundles four contact strings for a supply search. The constructor sets all four at once, and
 * each property stays publicly settable with no validation or null checks.
 */
namespace JallaRix.Droid.Modules.Common.SearchSupply
{
    public class SearchSupplyModel
    {
        public string contact { get; set; }
        public string keyValue { get; set; }
        public string contactType { get; set; }
        public string contactCript { get; set; }
        public SearchSupplyModel(string contact, string keyValue, string contactType, string contactCript)
        {
            this.contact = contact;
            this.keyValue = keyValue;
            this.contactType = contactType;
            this.contactCript = contactCript;
        }

    }
}
