/*
 * Access token plus Create.Metadata, which the using directive brings into scope.
 */
using Data.models.Request.User.Create;

namespace Data.models.Request.User.Update
{
    public class SocialAssociationBody
    {
        public string accessToken { get; set; }
        public Metadata metadata { get; set; }
    }
}
