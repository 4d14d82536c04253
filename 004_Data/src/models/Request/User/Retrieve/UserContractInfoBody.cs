/*
 * Single Username string, wrapped by UserContractInfoRequest together with a Header.
 */
namespace Data.models.Request.User.Retrieve
{
    public class UserContractInfoBody
    {
        public string Username { get; set; }
    }

    
    

    



}
