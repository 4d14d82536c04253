/*
 * Text helpers for Android views. One turns HTML markup into a styled ISpanned. The other breaks a
 * long string into lines of at most a given length, cutting at spaces. SplitOnLength drains
 * GetStringParts, a lazy iterator that walks the string one window at a time, and joins the parts
 * with newlines.
 */
using Android.Text;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.Utils
{
    public class TextUtils
    {
        public static ISpanned HtmlText(string inputString)
        {
            // Versions below 8 use the single-argument FromHtml; later versions pass the legacy
            // mode flag.
            if (DeviceInfo.Version.Major < 8)
            {
                return Html.FromHtml(inputString);
            }
            else
            {
                return Html.FromHtml(inputString, FromHtmlOptions.ModeLegacy);
            }
        }

        public static string SplitOnLength(string value, int maxLength)
        {
            string txt = string.Empty;
            // Example: "ab cd ef" with maxLength 4 yields "ab", "cd" and "ef", giving
            // "ab\ncd\nef".
            var procesingList = new List<string>(GetStringParts(value, maxLength));

            procesingList.ForEach(x => txt += (x.Equals(procesingList.Last())) ? x : x + "\n");

            return txt;
        }

        internal static IEnumerable<string> GetStringParts(string source, int maxLength)
        {
            int i;
            // Each pass steps back from index+maxLength to the nearest space and yields the text
            // before it; the loop's i++ then skips that space. The tail, shorter than a window, is
            // yielded after the loop.
            for (i = 0; i + maxLength < source.Length; i++)
            {
                var index = i;
                i += maxLength;
                while (i > index && source[i] != ' ') i--;
                // With no space in the window an empty part is yielded before a hard cut at maxLength.
                if (i <= index)
                {
                    yield return string.Empty;
                    yield return source.Substring(index, maxLength);
                    i = index + maxLength - 1;
                    continue;
                }
                yield return source.Substring(index, i - index);
            }

            yield return source.Substring(i);
        }
    }
}
