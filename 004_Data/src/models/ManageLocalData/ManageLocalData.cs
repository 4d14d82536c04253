/*
 * Realm-stored local flags: the supplies load date, kept as a string, and whether onboarding
 * passed.
 */
using Realms;

namespace Data.models.ManageLocalData
{
    public class ManageLocalData : RealmObject
    {
        public string DateChargeSupplies { get; set; }
        public bool PassOnboarding { get; set; }
    }
}
