/*
 * Wraps an array of UserConsents under the consents key for a consent update.
 */
using System.Net.Http;

namespace Data.models.Request.User.Create
{
    public class UpdateUserConsents
    {
        public UserConsents[] consents { get; set; }
    }

 

    
}
