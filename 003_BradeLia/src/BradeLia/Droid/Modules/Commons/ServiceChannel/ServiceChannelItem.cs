/*
 * Describes one row with an image resource id, two texts and an optional url. The constructor sets
 * isUrl from that url. contactType is left unset until a caller assigns it.
 */
using System;
namespace BradeLia.Droid.Modules.Commons.ServiceChannel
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
            isUrl = CheckUrl(url);
        }

        /// <summary>
        /// Uses a plain prefix test, so "https..." also counts as a url. The default empty url
        /// gives false.
        /// </summary>
        private bool CheckUrl(string s)
        {
            string prefix = "http";
            return s.StartsWith(prefix);
        }
    }
}
