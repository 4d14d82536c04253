/*
 * Carries only a token string for looking up a legacy user.
 */
namespace Data.models.Request.User.Retrieve{
    public class GetLegacyUserRequest{
        public string token { get; set; }

        
    }



}
