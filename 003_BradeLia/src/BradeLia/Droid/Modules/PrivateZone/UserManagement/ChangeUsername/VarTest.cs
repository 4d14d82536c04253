/*
 * Struct holding one bool field, release, which is false by default.
 */
namespace BradeLia.Droid.Modules.PrivateZone.UserManagement.ChangeUsername
{
    public struct VarTest
    {
        public bool release;        
    }
}
