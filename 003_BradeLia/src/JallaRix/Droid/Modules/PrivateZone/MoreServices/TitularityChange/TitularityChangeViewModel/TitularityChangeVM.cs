/*
 * Two enums: the person tab, with PhysicalPerson = 0 and LegalPerson = 1, and the supply search
 * tab.
 */
using Android.OS;
using Data.models.Request.Supply.Update;

namespace JallaRix.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel
{
    public enum eTabTypePerson { PhysicalPerson, LegalPerson }
    public enum eTabSupplyPosition { SuppluNumber, Address }
}
