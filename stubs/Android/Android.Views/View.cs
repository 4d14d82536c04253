// Stand-in for Android.Views: a plain view tree. A view keeps its state (text, visibility, enabled,
// focus, listeners) and raises its events; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum ViewFocusability { NotFocusable = 0, Focusable = 1, FocusableAuto = 16 }

    public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4, ViewStart = 5, ViewEnd = 6 }

    [Flags]
    public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterVertical = 16, CenterHorizontal = 1, Center = 17, Start = 8388611, End = 8388613 }

    public enum Keycode { Back = 4, Enter = 66, Del = 67 }

    public enum KeyEventActions { Down = 0, Up = 1 }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

    public interface IViewParent
    {
        IViewParent Parent { get; }
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action) => Action = action;

        public MotionEventActions Action { get; }
    }

    public class View : Java.Lang.Object, IViewParent
    {
        public const int NoId = -1;

        /// <summary>The view that gets key events (one focused view on the device).</summary>
        public static View FocusedView { get; internal set; }

        /// <summary>Each window (a root view: the activity's, a dialog's) keeps its own focused view.</summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<View, View> focusInWindow = new System.Runtime.CompilerServices.ConditionalWeakTable<View, View>();

        private View Window
        {
            get
            {
                View v = this;
                while (v.Parent is View parent) v = parent;
                return v;
            }
        }

        private IOnClickListener clickListener;
        private IOnLongClickListener longClickListener;
        private IOnKeyListener keyListener;
        private IOnTouchListener touchListener;
        private ViewStates visibility;

        public View(Context context) => Context = context;

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            Attributes = attrs;
            Id = ResourceTable.Reference(attrs?.GetAttributeValue("id"));
            visibility = attrs?.GetAttributeValue("visibility") switch { "gone" => ViewStates.Gone, "invisible" => ViewStates.Invisible, _ => ViewStates.Visible };
            Enabled = attrs?.GetAttributeValue("enabled") != "false";
            LayoutParameters = new ViewGroup.LayoutParams(Dimension(attrs?.GetAttributeValue("layout_width")), Dimension(attrs?.GetAttributeValue("layout_height")));
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs) { }

        public Context Context { get; }
        public IAttributeSet Attributes { get; }
        public int Id { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public bool LongClickable { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool Selected { get; set; }
        public bool Pressed { get; set; }
        public bool Activated { get; set; }
        public float Alpha { get; set; } = 1;
        public float TranslationY { get; set; }
        public object Tag { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public Drawable Background { get; set; }
        public int BackgroundColor { get; private set; }
        /// <summary>
        /// Every view here starts with MatchParent by WrapContent layout params; in Android,
        /// LayoutParameters is null until parameters are set or the view is added to a parent.
        /// </summary>
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        public IViewParent Parent { get; internal set; }
        public Resources Resources => Context.Resources;
        /// <summary>
        /// Here only the device-wide focused view has a token, and it is a new IBinder on each
        /// read; in Android, every view attached to a window returns that window's token.
        /// </summary>
        public IBinder WindowToken => FocusedView == this ? new IBinder() : null;
        /// <summary>
        /// HasFocus is true only for the focused view itself; Android's hasFocus is also true for
        /// every ancestor of the focused view.
        /// </summary>
        public bool HasFocus => focusInWindow.TryGetValue(Window, out var focused) && focused == this;
        public bool IsFocused => HasFocus;
        public bool IsShown => Visibility == ViewStates.Visible && (Parent as View)?.IsShown != false;

        /// <summary>The activity whose content this view tree is.</summary>
        internal Android.App.Activity AttachedActivity { get; set; }

        /// <summary>The fragment whose root view this is.</summary>
        public object OwnerFragment { get; internal set; }

        public virtual ViewStates Visibility
        {
            get => visibility;
            set
            {
                visibility = value;
                if (value != ViewStates.Visible && FocusedView != null && FocusedView.IsInside(this)) FocusedView = null;
            }
        }

        public View RootView
        {
            get
            {
                var view = this;
                while (view.Parent is View parent) view = parent;
                return view;
            }
        }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<KeyEventArgs> KeyPress;

        public void SetOnClickListener(IOnClickListener listener) => clickListener = listener;
        public void SetOnLongClickListener(IOnLongClickListener listener) => longClickListener = listener;
        public void SetOnKeyListener(IOnKeyListener listener) => keyListener = listener;
        public void SetOnTouchListener(IOnTouchListener listener) => touchListener = listener;

        /// <summary>A tap: touch listeners first, then the click, as on a device.</summary>
        public virtual bool PerformClick()
        {
            // Android's performClick runs the click listener even on a disabled view and sends no
            // touch events; this stub returns false when disabled.
            if (!Enabled) return false;
            var down = new MotionEvent(MotionEventActions.Down);
            // Both a down and an up event always reach the touch listener, because | does not
            // short-circuit, and either one returning true swallows the click, which Android's
            // performClick never does.
            if (touchListener != null && touchListener.OnTouch(this, down) | touchListener.OnTouch(this, new MotionEvent(MotionEventActions.Up))) return true;
            if (Touch != null)
            {
                var args = new TouchEventArgs(true, down);
                Touch(this, args);
                if (args.Handled) return true;
            }
            if (clickListener == null && Click == null) return false;
            clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>Runs the click listeners directly, with no touch.</summary>
        public bool CallOnClick()
        {
            if (clickListener == null && Click == null) return false;
            clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public bool PerformLongClick()
        {
            if (longClickListener != null) return longClickListener.OnLongClick(this);
            var args = new LongClickEventArgs(true);
            LongClick?.Invoke(this, args);
            return LongClick != null;
        }

        /// <summary>A key for this view: its key listener and KeyPress handlers decide if it is used.</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (keyListener != null && keyListener.OnKey(this, e.KeyCode, e)) return true;
            if (KeyPress != null)
            {
                var args = new KeyEventArgs(true, e.KeyCode, e);
                KeyPress(this, args);
                return args.Handled;
            }
            return false;
        }

        public bool RequestFocus()
        {
            if (!(Focusable || FocusableInTouchMode) || Visibility != ViewStates.Visible) return false;
            FocusedView = this;
            var window = Window;
            focusInWindow.TryGetValue(window, out var old);
            if (old == this) return true;
            focusInWindow.AddOrUpdate(window, this);
            old?.FocusChange?.Invoke(old, new FocusChangeEventArgs(false));
            FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            return true;
        }

        public void ClearFocus()
        {
            if (!HasFocus) return;
            focusInWindow.Remove(Window);
            if (FocusedView == this) FocusedView = null;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
        }

        internal bool IsInside(View ancestor)
        {
            for (View v = this; v != null; v = v.Parent as View)
                if (v == ancestor) return true;
            return false;
        }

        internal void FocusFirst()
        {
            foreach (var view in Descendants())
                if (view.FocusableInTouchMode && view.RequestFocus()) return;
        }

        public IEnumerable<View> Descendants()
        {
            yield return this;
            if (this is ViewGroup group)
                foreach (var child in group.Children.ToList())
                    foreach (var view in child.Descendants()) yield return view;
        }

        /// <summary>
        /// Android returns null for NoId (-1) and searches for any other id; here id 0 gives null
        /// and -1 is matched like any other id.
        /// </summary>
        public View FindViewById(int id) => id == 0 ? null : Descendants().FirstOrDefault(v => v.Id == id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void SetFocusable(ViewFocusability focusable) => Focusable = FocusableInTouchMode = focusable == ViewFocusability.Focusable;

        /// <summary>
        /// Only BackgroundColor is stored and Background is left as it was, whereas Android
        /// replaces the background with a color drawable.
        /// </summary>
        public void SetBackgroundColor(Color color) => BackgroundColor = color.ToArgb();
        public void SetBackgroundResource(int resid) => Background = new Drawable(resid);
        public void SetBackgroundDrawable(Drawable background) => Background = background;
        /// <summary>
        /// Padding is ignored here; Android stores it and lays out the content inside it.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom) { }

        /// <summary>Nothing is laid out here: a measured view has no size.</summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { }
        public int MeasuredHeight => 0;
        public void Invalidate() { }
        public void RequestLayout() { }
        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        public bool Post(Action action)
        {
            Looper.MainLooper.Post(action);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.MainLooper.Post(action, delayMillis);
            return true;
        }

        public static View Inflate(Context context, int resource, ViewGroup root) => LayoutInflater.From(context).Inflate(resource, root);

        /// <summary>"48dp" gives 48, match_parent -1, wrap_content -2.</summary>
        internal static int Dimension(string value)
        {
            if (value == null || value == "wrap_content") return ViewGroup.LayoutParams.WrapContent;
            if (value == "match_parent" || value == "fill_parent") return ViewGroup.LayoutParams.MatchParent;
            return int.TryParse(new string(value.TakeWhile(c => char.IsDigit(c) || c == '-').ToArray()), out var n) ? n : 0;
        }

        public interface IOnClickListener { void OnClick(View v); }
        public interface IOnKeyListener { bool OnKey(View v, Keycode keyCode, KeyEvent e); }
        public interface IOnTouchListener { bool OnTouch(View v, MotionEvent e); }
        public interface IOnFocusChangeListener { void OnFocusChange(View v, bool hasFocus); }
        public interface IOnLongClickListener { bool OnLongClick(View v); }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) => Handled = handled;
            public bool Handled { get; set; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) => HasFocus = hasFocus;
            public bool HasFocus { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }
    }

    public class IBinder : Java.Lang.Object { }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public IReadOnlyList<View> Children => children;
        public int ChildCount => children.Count;

        /// <summary>The children a user sees now (a pager shows only its current page).</summary>
        public virtual IEnumerable<View> ShownChildren => children;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;
        public int IndexOfChild(View child) => children.IndexOf(child);

        public void AddView(View child) => AddView(child, -1);

        public void AddView(View child, LayoutParams layoutParams)
        {
            child.LayoutParameters = layoutParams;
            AddView(child, -1);
        }

        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null) throw new Java.Lang.IllegalStateException("The specified child already has a parent.");
            child.Parent = this;
            if (index < 0) children.Add(child); else children.Insert(index, child);
        }

        public void RemoveView(View child)
        {
            if (!children.Remove(child)) return;
            child.Parent = null;
            if (FocusedView != null && FocusedView.IsInside(child)) FocusedView = null;
        }

        public void RemoveAllViews()
        {
            foreach (var child in children.ToList()) RemoveView(child);
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }

            public int Width { get; set; }
            public int Height { get; set; }

            /// <summary>The layout_behavior of a coordinator child (a bottom sheet).</summary>
            public object Behavior { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    public class ViewPropertyAnimator : Java.Lang.Object
    {
        private readonly View view;

        internal ViewPropertyAnimator(View view) => this.view = view;

        /// <summary>Animations end at once.</summary>
        public ViewPropertyAnimator Alpha(float value)
        {
            view.Alpha = value;
            return this;
        }

        public ViewPropertyAnimator SetDuration(long duration) => this;
        public ViewPropertyAnimator TranslationY(float value) { view.TranslationY = value; return this; }
        public void Start() { }
    }

    public class Window : Java.Lang.Object
    {
        public Color StatusBarColor { get; private set; }

        public void SetStatusBarColor(Color color) => StatusBarColor = color;
        /// <summary>
        /// These window settings are all ignored here; Android applies each of them to the window.
        /// </summary>
        public void SetBackgroundDrawable(Drawable drawable) { }
        public void SetLayout(int width, int height) { }
        public void SetGravity(GravityFlags gravity) { }
        public void SetSoftInputMode(SoftInput mode) { }
        public void AddFlags(WindowManagerFlags flags) { }
        public void ClearFlags(WindowManagerFlags flags) { }
    }

    [Flags]
    public enum SoftInput { AdjustResize = 16, AdjustPan = 32, StateHidden = 2 }

    [Flags]
    public enum WindowManagerFlags { Secure = 8192, TranslucentStatus = 67108864, DrawsSystemBarBackgrounds = int.MinValue }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }

    public enum ShowFlags { Implicit = 1, Forced = 2 }

    public enum ImeAction { None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6 }

    /// <summary>There is no soft keyboard here; hiding it always succeeds.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool IsActive => true;

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;

        public bool HideSoftInputFromWindow(IBinder windowToken, int flags) => true;

        public bool ShowSoftInput(View view, ShowFlags flags) => true;
    }
}
