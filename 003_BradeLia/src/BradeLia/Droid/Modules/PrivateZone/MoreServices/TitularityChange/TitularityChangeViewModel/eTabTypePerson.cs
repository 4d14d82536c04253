/*
 * Person type tabs: PhysicalPerson is 0 and LegalPerson is 1.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel
{
    public enum eTabTypePerson
    {
        PhysicalPerson,
        LegalPerson
    }
}
