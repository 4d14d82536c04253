/*
 * Holds four strings together as one value; the constructor copies each argument into the property
 * of the same name without checking it, so null or empty values are kept as given.
 */
namespace BradeLia.Droid.Modules.Common.SearchSupply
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
