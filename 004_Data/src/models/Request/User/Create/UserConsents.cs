/*
 * One consent entry: id, group, channel and language strings, and a given bool that defaults to
 * false.
 */
namespace Data.models.Request.User.Create
{
    public class UserConsents
    {
        public string id { get; set; }
        public string group { get; set; }
        public string channel { get; set; }
        public string language { get; set; }
        public bool given { get; set; }
    }
}
