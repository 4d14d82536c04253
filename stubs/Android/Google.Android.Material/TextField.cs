// Stand-in for the Material text field, snackbar and button: a TextInputLayout wraps its EditText in
// an inner frame (as Material does), keeps its hint and error, and a tap on it outside the field
// reaches its end icon; a snackbar is built on a parent view with its text view; a ConstraintSet
// (AndroidX ConstraintLayout) changes nothing, as nothing is drawn.
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.TextField
{
    public class TextInputLayout : LinearLayout
    {
        private FrameLayout inputFrame;
        private View.IOnClickListener endIconListener;
        private string error;

        public TextInputLayout(Context context) : base(context) { }

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs) =>
            Hint = ResourceTable.Text(attrs?.GetAttributeValue("hint"));

        public string Hint { get; set; }
        public int EndIconDrawable { get; private set; }
        public global::Android.Widget.EditText EditText => inputFrame?.GetChildAt(0) as global::Android.Widget.EditText;

        /// <summary>Setting an error turns the error on; turning it off clears it.</summary>
        public string Error
        {
            get => ErrorEnabled ? error : null;
            set
            {
                error = value;
                if (value != null) ErrorEnabled = true;
            }
        }

        public bool ErrorEnabled { get; set; }

        public override void AddView(View child, int index)
        {
            if (child is not global::Android.Widget.EditText)
            {
                base.AddView(child, index);
                return;
            }
            inputFrame = new FrameLayout(Context);
            base.AddView(inputFrame, index);
            inputFrame.AddView(child);
        }

        public void SetErrorTextColor(ColorStateList colors) { }

        public void SetEndIconDrawable(int resId) => EndIconDrawable = resId;

        public void SetEndIconOnClickListener(View.IOnClickListener listener) => endIconListener = listener;

        public override bool PerformClick()
        {
            if (!Enabled || endIconListener == null) return base.PerformClick();
            endIconListener.OnClick(this);
            return true;
        }
    }

    public class TextInputEditText : global::Android.Widget.EditText
    {
        public TextInputEditText(Context context) : base(context) { }
        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Google.Android.Material.Snackbar
{
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        private Snackbar(View view) => View = view;

        public View View { get; }

        /// <summary>The snackbar's own layout: one text view (the app's snackbar_text id).</summary>
        public static Snackbar Make(View view, string text, int duration)
        {
            if (view == null) throw new Java.Lang.IllegalArgumentException("No suitable parent found from the given view. Please provide a valid view.");
            var layout = new SnackbarLayout(view.Context);
            layout.AddView(new TextView(view.Context) { Id = ResourceTable.IdOf("Id", "snackbar_text"), Text = text });
            return new Snackbar(layout);
        }

        /// <summary>Shown as a toast is: the device records its text.</summary>
        public void Show() => global::Android.App.ActivityThread.Toasts.Add(((TextView)View.FindViewById(ResourceTable.IdOf("Id", "snackbar_text"))).Text);

        public class SnackbarLayout : LinearLayout
        {
            public SnackbarLayout(Context context) : base(context) { }
        }
    }
}

namespace Google.Android.Material.Button
{
    public class MaterialButton : global::Android.Widget.Button
    {
        public MaterialButton(Context context) : base(context) { }
        public MaterialButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.ConstraintLayout.Widget
{
    /// <summary>Constraints change only where views are drawn, so applying a set changes nothing here.</summary>
    public class ConstraintSet : Java.Lang.Object
    {
        public const int Top = 3;
        public const int Bottom = 4;

        public void Clone(ConstraintLayout layout) { }
        public void Connect(int startId, int startSide, int endId, int endSide, int margin) { }
        public void ApplyTo(ConstraintLayout layout) { }
    }
}
