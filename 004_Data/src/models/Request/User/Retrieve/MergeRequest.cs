/*
 * Same fields as MergeMigrationRequest without the token: legacy username, password and channel
 * plus the current channel.
 */
namespace Data.models.Request.User.Retrieve
{
    public class MergeRequest {
        
        public string legacyUsername { get; set; }
        public string legacyPassword { get; set; }
        public string legacyChannel { get; set; }

        public string channel { get; set; }
    }
}
