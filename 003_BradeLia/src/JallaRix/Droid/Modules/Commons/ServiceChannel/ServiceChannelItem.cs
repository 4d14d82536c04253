/*
 * Describes one service-channel entry. The constructor derives isUrl from url once, and it leaves
 * contactType null for callers to set.
 */
namespace JallaRix.Droid.Modules.Commons.ServiceChannel
{
    public class ServiceChannelItem
    {
        public int image { get; set; }
        public string title { get; set; }
        public string subtitle { get; set; }
        public string url { get; set; }
        public bool isUrl { get; set; }
        public string contactType { get; set; }

        public ServiceChannelItem(int image, string title, string subtitle, string url = "")
        {
            this.image = image;
            this.title = title;
            this.subtitle = subtitle;
            this.url = url;
            this.isUrl = CheckUrl(url);
        }

        private bool CheckUrl(string s)
        {
            var urlKeyValue = "http";
            return s.StartsWith(urlKeyValue);
        }
    }
}
