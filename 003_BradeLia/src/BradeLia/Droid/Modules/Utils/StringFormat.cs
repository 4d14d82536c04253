/*
 * Formats display text and loads fonts. SetFormatText lowercases the text, title-cases it with the
 * current culture, then removes one trailing dot, so "CONTA PAGA." becomes "Conta Paga".
 */
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using System.Globalization;

namespace BradeLia.Droid.Modules.Utils
{
    public class StringFormat
    {
        public static string SetFormatText(string inputText)
        {
            string titleCaseText = ToTitleCase(inputText);
            return DeleteFinalDot(titleCaseText);
        }

        public static string ToTitleCase(string inputText)
        {
            if (!string.IsNullOrEmpty(inputText))
            {
                return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(inputText.ToLower());
            }
            return inputText;
        }

        public static string DeleteFinalDot(string inputText)
        {
            if (!string.IsNullOrEmpty(inputText) && inputText.EndsWith("."))
            {
                // Only one final dot is removed, and any whitespace before it is trimmed too, so
                // "abc ." gives "abc".
                return inputText.Remove(inputText.Length - 1, 1).TrimEnd();
            }
            return inputText;
        }

        public static Typeface GetTypeFace(Context context, Typefaces typeface)
        {
            // The Typefaces value is cast straight to a resource id, so each of its members must
            // hold a font resource id.
            return ResourcesCompat.GetFont(context, (int)typeface);
        }

    }
}
