// Stand-in for Android.Widget: the plain widgets. A TextView keeps its text and raises TextChanged
// when it is set (after telling its text watchers); an ImageView keeps the resource or picture it
// shows; toasts are recorded as shown.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Text
{
    /// <summary>
    /// Widgets keep their state and draw nothing. Text only changes by being set, so a change is
    /// always reported as the whole text replaced from 0, and the size, link colour, cursor and
    /// appearance calls are dropped.
    /// </summary>
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public string Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public interface IEditable : Java.Lang.ICharSequence { }

    /// <summary>Told of each change of a text view's text, before the TextChanged handlers.</summary>
    public interface ITextWatcher
    {
        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);
        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
        void AfterTextChanged(IEditable s);
    }

    internal sealed class Editable : Java.Lang.Object, IEditable
    {
        private readonly string text;

        public Editable(string text) => this.text = text;

        public override string ToString() => text;
    }

    public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63 }

    /// <summary>HTML to displayed text: line breaks kept, tags dropped, entities decoded.</summary>
    public static class Html
    {
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            // The flags are ignored, no style or link spans are made, and the result is trimmed,
            // while Android's FromHtml keeps formatting and links as spans.
            var text = System.Text.RegularExpressions.Regex.Replace(source ?? "", @"<br\s*/?>|</p>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            text = System.Text.RegularExpressions.Regex.Replace(text, "<[^>]+>", "");
            return new SpannableString(System.Net.WebUtility.HtmlDecode(text).Trim());
        }
    }

    public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, TextVariationPassword = 128, TextVariationVisiblePassword = 144, TextVariationEmailAddress = 32, NumberVariationPassword = 16 }
}

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text) => this.text = text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));

        public void Show() => Android.App.ActivityThread.Toasts.Add(text);
    }

    public class TextView : View
    {
        private string text = "";
        private Java.Lang.ICharSequence formatted;

        public TextView(Context context) : base(context) { }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            text = ResourceTable.Text(attrs?.GetAttributeValue("text")) ?? "";
            Hint = ResourceTable.Text(attrs?.GetAttributeValue("hint"));
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

        public Android.Graphics.Typeface Typeface { get; set; }

        public virtual string Text
        {
            get => text;
            set
            {
                var old = text;
                // Setting the same text tells no watcher and raises no TextChanged, whereas
                // Android's setText reports it to its listeners all the same.
                if (old != (value ?? ""))
                    foreach (var watcher in watchers.ToList()) watcher.BeforeTextChanged(new Java.Lang.String(old), 0, old.Length, (value ?? "").Length);
                formatted = null;
                text = value ?? "";
                if (old == text) return;
                var now = text;
                foreach (var watcher in watchers.ToList()) watcher.OnTextChanged(new Java.Lang.String(now), 0, old.Length, now.Length);
                foreach (var watcher in watchers.ToList()) watcher.AfterTextChanged(new Android.Text.Editable(text));
                TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(text, 0, old.Length, text.Length));
            }
        }

        private readonly List<Android.Text.ITextWatcher> watchers = new List<Android.Text.ITextWatcher>();

        public void AddTextChangedListener(Android.Text.ITextWatcher watcher) => watchers.Add(watcher);
        public void RemoveTextChangedListener(Android.Text.ITextWatcher watcher) => watchers.Remove(watcher);

        /// <summary>The text with its spans (links, colours) as set.</summary>
        public Java.Lang.ICharSequence TextFormatted
        {
            get => formatted ?? new Java.Lang.String(text);
            set
            {
                Text = value?.ToString();
                formatted = value;
            }
        }

        /// <summary>A tap on a text with links (LinkMovementMethod) runs its link; otherwise a plain click.</summary>
        public override bool PerformClick()
        {
            // Without a touch position, the first clickable span runs whatever its range, and only
            // text set as a SpannableString counts (not a SpannableStringBuilder). On Android the
            // span under the tap runs.
            if (Enabled && MovementMethod is Android.Text.Method.LinkMovementMethod && formatted is Android.Text.SpannableString spanned
                && spanned.Spans.Select(s => s.What).OfType<Android.Text.Style.ClickableSpan>().FirstOrDefault() is Android.Text.Style.ClickableSpan link)
            {
                link.OnClick(this);
                return true;
            }
            return base.PerformClick();
        }

        public string Hint { get; set; }
        public int CurrentTextColor { get; private set; }
        public GravityFlags Gravity { get; set; }
        public Android.Text.InputTypes InputType { get; set; }
        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }

        public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();
        public void SetTextColor(ColorStateList colors) => CurrentTextColor = colors.DefaultColor;
        /// <summary>
        /// These do nothing here: link colour, cursor, text size and text appearance are not kept.
        /// </summary>
        public void SetLinkTextColor(Color color) { }
        public void SetCursorVisible(bool visible) { }
        public void SetText(int resid) => Text = Context.GetString(resid);
        public void SetTextSize(Android.Util.ComplexUnitType unit, float size) { }
        public void SetTextAppearance(int resId) { }
        public void SetTextAppearance(Context context, int resId) { }

        /// <summary>The listener of the keyboard's action key (Done) in this field.</summary>
        public IOnEditorActionListener EditorActionListener { get; private set; }

        /// <summary>
        /// The listener is only stored. Nothing in this stub presses the action key to call it.
        /// </summary>
        public void SetOnEditorActionListener(IOnEditorActionListener listener) => EditorActionListener = listener;

        public interface IOnEditorActionListener
        {
            bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e);
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = FocusableInTouchMode = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        /// <summary>
        /// Does nothing here, while Android moves the cursor and throws for an index beyond the
        /// text.
        /// </summary>
        public void SetSelection(int index) { }

        private Android.Text.IInputFilter[] filters = new Android.Text.IInputFilter[0];

        public void SetFilters(Android.Text.IInputFilter[] value) => filters = value;

        /// <summary>Set text goes through the input filters first, as a new text (empty dest).</summary>
        public override string Text
        {
            get => base.Text;
            set
            {
                value ??= "";
                foreach (var filter in filters)
                    value = filter.FilterFormatted(new Java.Lang.String(value), 0, value.Length, new Android.Text.SpannableString(""), 0, 0)?.ToString() ?? value;
                base.Text = value;
            }
        }
    }

    public class CompoundButton : Button
    {
        private bool isChecked;

        public CompoundButton(Context context) : base(context) { }
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) => isChecked = attrs?.GetAttributeValue("checked") == "true";

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        /// <summary>A tap presses the button while it toggles and clicks.</summary>
        public override bool PerformClick()
        {
            // A disabled button neither toggles nor clicks here, the pressed state is set around
            // the call, and true comes back even with no click listener. Android's performClick
            // toggles and clicks without checking Enabled and returns whether a listener handled
            // it.
            if (!Enabled) return false;
            Pressed = true;
            try
            {
                Toggle();
                base.PerformClick();
            }
            finally
            {
                Pressed = false;
            }
            return true;
        }

        protected virtual void Toggle() => Checked = !Checked;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) => IsChecked = isChecked;
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) =>
            Drawable = attrs?.GetAttributeValue("src") is string src ? new Drawable(ResourceTable.Reference(src)) : null;

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        public Drawable Drawable { get; private set; }

        public void SetImageResource(int resId) => Drawable = new Drawable(resId);
        public void SetImageBitmap(Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable(bm);
        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public Orientation Orientation { get; set; }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public GravityFlags Gravity { get; private set; }

        public void SetGravity(GravityFlags gravity) => Gravity = gravity;
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }
}

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;

        public Color(int argb) => this.argb = argb;

        public Color(byte r, byte g, byte b, byte a = 255) => argb = (a << 24) | (r << 16) | (g << 8) | b;

        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(-1);
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Blue => new Color(unchecked((int)0xFF0000FF));

        public int ToArgb() => argb;

        public static Color Argb(int alpha, int red, int green, int blue) => new Color((alpha << 24) | (red << 16) | (green << 8) | blue);

        public static Color Rgb(int red, int green, int blue) => Argb(255, red, green, blue);

        public static Color ParseColor(string colorString) => new Color(Android.Content.Res.ResourceTable.ParseColor(colorString));

        public override string ToString() => "#" + argb.ToString("X8");
    }

    /// <summary>A font, known by its resource (nothing is drawn).</summary>
    public class Typeface : Java.Lang.Object
    {
        public Typeface(int resourceId) => ResourceId = resourceId;

        public int ResourceId { get; }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>An image or background, known by its resource (nothing is drawn).</summary>
    public class Drawable : Java.Lang.Object
    {
        /// <summary>
        /// Android's Drawable is abstract and holds no resource id. Here one is made from an id
        /// alone and named after it.
        /// </summary>
        public Drawable(int resourceId) => ResourceId = resourceId;

        public int ResourceId { get; }

        public virtual string Name => Android.Content.Res.ResourceTable.NameOf("Drawable", ResourceId)
                              ?? Android.Content.Res.ResourceTable.NameOf("Mipmap", ResourceId) ?? ResourceId.ToString();
    }

    /// <summary>A drawable made from a bitmap (a decoded file or one made in memory), known by its name and size.</summary>
    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Android.Graphics.Bitmap bitmap) : base(0) => Bitmap = bitmap;

        public Android.Graphics.Bitmap Bitmap { get; }

        public override string Name => Bitmap.ToString();
    }
}
