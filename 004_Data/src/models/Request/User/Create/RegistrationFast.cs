/*
 * Wraps a Header and the nested RegistrationFastBody.Body as one fast-registration request.
 */
namespace Data.models.Request.User.Create
{
    public class RegistrationFast
    {
        public Header Header { get; set; }
        public RegistrationFastBody.Body Body { get; set; }


    }
}
