/*
 * Holds a single string array, Matches, read back from a username check.
 */
namespace Data.models.Request.User.Create
{
    public class GetCheckUsernameResponse
    {
        public string[] Matches { get; set; }
    }
}
