// Stand-in for Android.Text spans, input filters and text watchers: a spannable keeps its text and its
// spans; a length filter cuts text set on an EditText to its limit (and the Android.Graphics typeface styles).
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;

namespace Android.Graphics
{
    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }
}

namespace Android.Text
{
    public enum SpanTypes { ExclusiveExclusive = 33, InclusiveExclusive = 17, InclusiveInclusive = 18 }

    public class TextPaint : Java.Lang.Object
    {
        public Color Color { get; set; }
        public bool UnderlineText { get; set; }
    }

    public interface ISpanned : Java.Lang.ICharSequence { }

    public class SpannableString : Java.Lang.Object, ISpanned
    {
        private readonly string text;

        public SpannableString(string source) => text = source ?? "";

        public List<(object What, int Start, int End)> Spans { get; } = new List<(object, int, int)>();

        /// <summary>A range outside the text throws, as on Android.</summary>
        public void SetSpan(object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end)
                throw new Java.Lang.RuntimeException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            Spans.Add((what, start, end));
        }

        public int Length() => text.Length;

        public override string ToString() => text;
    }

    public class SpannableStringBuilder : Java.Lang.Object, ISpanned, IEditable
    {
        private readonly System.Text.StringBuilder text = new System.Text.StringBuilder();

        public SpannableStringBuilder() { }

        public SpannableStringBuilder(string text) => this.text.Append(text);

        public List<(object What, int Start, int End)> Spans { get; } = new List<(object, int, int)>();

        /// <summary>A range outside the text throws, as on Android.</summary>
        public void SetSpan(object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end)
                throw new Java.Lang.RuntimeException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            Spans.Add((what, start, end));
        }

        public SpannableStringBuilder Append(Java.Lang.ICharSequence part)
        {
            text.Append(part?.ToString());
            return this;
        }

        public SpannableStringBuilder Append(string part)
        {
            text.Append(part);
            return this;
        }

        public override string ToString() => text.ToString();
    }

    /// <summary>Decides what of an edit goes in: null keeps source[start..end) as it is.</summary>
    public interface IInputFilter
    {
        Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        private readonly int max;

        public InputFilterLengthFilter(int max) => this.max = max;

        /// <summary>Keeps as much of the new text as fits in max with what stays of dest.</summary>
        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            int keep = max - (dest.ToString().Length - (dend - dstart));
            if (keep >= end - start) return null;
            return new Java.Lang.String(keep <= 0 ? "" : source.ToString().Substring(start, keep));
        }
    }

}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object { }

    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(View widget);
        public virtual void UpdateDrawState(TextPaint ds) { }
    }

    public class UnderlineSpan : CharacterStyle { }

    public class RelativeSizeSpan : CharacterStyle
    {
        public RelativeSizeSpan(float proportion) => SizeChange = proportion;
        public float SizeChange { get; }
    }

    public class StyleSpan : CharacterStyle
    {
        public StyleSpan(TypefaceStyle style) => Style = style;
        public TypefaceStyle Style { get; }
    }

    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Color color) => ForegroundColor = color;
        public Color ForegroundColor { get; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }

    /// <summary>Lets taps on a text's clickable spans reach them.</summary>
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static LinkMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}
