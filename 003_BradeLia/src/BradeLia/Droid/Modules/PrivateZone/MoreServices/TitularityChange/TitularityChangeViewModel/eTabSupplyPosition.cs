/*
 * Supply tab positions: SuppluNumber is 0 and Address is 1.
 */
namespace BradeLia.Droid.Modules.PrivateZone.MoreServices.TitularityChange.TitularityChangeViewModel
{
    public enum eTabSupplyPosition
    {
        SuppluNumber,
        Address
    }
}
