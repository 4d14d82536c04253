// Stand-in for Android.Text spans, input filters and movement methods: a spannable text keeps its
// spans; a clickable span is what a tap on a linked TextView runs (see TextView.PerformClick); an
// EditText's input filters see each text set on it.
using System.Collections.Generic;
using System.Linq;
using Android.Views;

namespace Android.Graphics
{
    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }
}

namespace Android.Text
{
    public enum SpanTypes { ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18 }

    public interface ISpanned : Java.Lang.ICharSequence
    {
        IEnumerable<object> Spans { get; }
    }

    public class SpannableString : Java.Lang.Object, ISpanned
    {
        private readonly string text;
        private readonly List<object> spans = new List<object>();

        public SpannableString(string text) => this.text = text ?? "";

        public SpannableString(Java.Lang.ICharSequence text) : this(text?.ToString())
        {
            if (text is ISpanned spanned) spans.AddRange(spanned.Spans);
        }

        public IEnumerable<object> Spans => spans;

        public int Length() => text.Length;

        /// <summary>Throws as Android does when the range is outside the text.</summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end)
                throw new System.IndexOutOfRangeException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            spans.Add(what);
        }

        public override string ToString() => text;
    }

    public class SpannableStringBuilder : Java.Lang.Object, ISpanned
    {
        private readonly System.Text.StringBuilder text = new System.Text.StringBuilder();
        private readonly List<object> spans = new List<object>();

        public IEnumerable<object> Spans => spans;

        public SpannableStringBuilder Append(Java.Lang.ICharSequence part)
        {
            text.Append(part?.ToString());
            if (part is ISpanned spanned) spans.AddRange(spanned.Spans);
            return this;
        }

        public SpannableStringBuilder Append(string part)
        {
            text.Append(part);
            return this;
        }

        public override string ToString() => text.ToString();
    }

    public class TextPaint : Java.Lang.Object
    {
        public bool UnderlineText { get; set; }
        public Android.Graphics.Color Color { get; set; }
    }

    /// <summary>Returns the text to put in place of source, or null to keep it as typed.</summary>
    public interface IInputFilter
    {
        Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        private readonly int max;

        public InputFilterLengthFilter(int max) => this.max = max;

        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            int keep = max - (dest.ToString().Length - (dend - dstart));
            return keep >= end - start ? null : new Java.Lang.String(source.ToString().Substring(start, System.Math.Max(0, keep)));
        }
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object { }

    /// <summary>A link in a text: a tap on the text view runs OnClick.</summary>
    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(View widget);

        public virtual void UpdateDrawState(TextPaint ds) => ds.UnderlineText = true;
    }

    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Android.Graphics.Color color) => ForegroundColor = color.ToArgb();

        public int ForegroundColor { get; }
    }

    public class RelativeSizeSpan : CharacterStyle
    {
        public RelativeSizeSpan(float proportion) => SizeChange = proportion;

        public float SizeChange { get; }
    }

    public class StyleSpan : CharacterStyle
    {
        public StyleSpan(Android.Graphics.TypefaceStyle style) => Style = style;

        public Android.Graphics.TypefaceStyle Style { get; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }

    /// <summary>Makes the clickable spans of a text view take taps.</summary>
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static LinkMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}
