/*
 * Carries only Create.Metadata, the language and process channel, for deleting an account.
 */
namespace Data.models.Request.User.Update
{
    public class DeleteAccountRequest
    {
        public Create.Metadata metadata { get; set; }
        
    }
}
