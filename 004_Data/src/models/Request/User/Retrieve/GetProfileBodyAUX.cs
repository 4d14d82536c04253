/*
 * Extends GetProfileBodyRequest with a Password, so an instance holds every profile field plus the
 * password.
 */
using Data.models.Request.User.Retrieve;

namespace Data.models.Request.User.Retrieve
{
    public class GetProfileBodyAUX : GetProfileBodyRequest
    {
        public string Password { get; set; }
    }
}
