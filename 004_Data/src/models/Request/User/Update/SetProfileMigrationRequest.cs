/*
 * Pairs a Header with a SetProfileMigrationBody for profile migration.
 */
using Data.models;

namespace Data.models.Request.User.Update
{
    public class SetProfileMigrationRequest
    {
        public Header Header { get; set; }
        public SetProfileMigrationBody Body { get; set; }
    }


}
