/*
 * Identifies a social account by its socialId and socialType strings.
 */
namespace Data.models.Request.User.Retrieve
{
    public class CheckSocialAccCountBody
    {
        public string socialId { get; set; }
        public string socialType { get; set; }
    }
}
