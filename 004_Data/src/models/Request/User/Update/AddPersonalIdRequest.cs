/*
 * Sends an array of Create.UserAttributes, each a country with its claims.
 */
namespace Data.models.Request.User.Update
{
    public class AddPersonalIdRequest
    {
        public Create.UserAttributes[] attributes { get; set; }
    }
}
