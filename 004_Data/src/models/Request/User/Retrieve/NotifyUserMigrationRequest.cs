/*
 * Token plus the Create namespace's Metadata, which the using directive brings into scope.
 */
using Data.models.Request.User.Create;

namespace Data.models.Request.User.Retrieve
{
    public class NotifyUserMigrationRequest{
        public string token { get; set; }
        public Metadata metadata { get; set; }

    }
}
