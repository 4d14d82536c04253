/*
 * Builds a SpannableStringBuilder from a string and sets a bold StyleSpan over the first
 * occurrence of a substring; if the substring is absent, the text comes back without a span.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace BradeLia.Droid.Modules.Utils
{
	public class SpanUtils
	{

		public static SpannableStringBuilder SetBoldSpan(string inputString, string spanString)
		{
                var boldSpannableString = new SpannableStringBuilder(inputString);
                int start = inputString.IndexOf(spanString);
                if (start >= 0)
                {
                    int end = start + spanString.Length;
                    var bss = new StyleSpan(TypefaceStyle.Bold);
                    // ExclusiveExclusive keeps text later inserted at either edge of the range
                    // from turning bold.
                    boldSpannableString.SetSpan(bss, start, end, SpanTypes.ExclusiveExclusive);
                }
                return boldSpannableString;

		}
	}
}
