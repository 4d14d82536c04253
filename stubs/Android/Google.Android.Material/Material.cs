// Stand-in for Google's Material components the app uses: the bottom sheet behavior keeps its
// state and tells its callbacks; the bottom navigation is a plain view; a tab layout holds one tab
// per TabItem of its layout, and a tap on a tab's view selects it.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Google.Android.Material.BottomSheet
{
    public class BottomSheetBehavior : AndroidX.CoordinatorLayout.Widget.CoordinatorLayout.Behavior
    {
        public const int StateDragging = 1;
        public const int StateSettling = 2;
        public const int StateExpanded = 3;
        public const int StateCollapsed = 4;
        public const int StateHidden = 5;
        public const int StateHalfExpanded = 6;

        private readonly List<BottomSheetCallback> callbacks = new List<BottomSheetCallback>();
        private View sheet;
        private int state = StateCollapsed;

        public static BottomSheetBehavior From(View view)
        {
            if (view?.LayoutParameters.Behavior is BottomSheetBehavior behavior)
            {
                behavior.sheet = view;
                return behavior;
            }
            throw new Java.Lang.IllegalArgumentException("The view is not associated with BottomSheetBehavior");
        }

        public int PeekHeight { get; set; }
        public bool Hideable { get; set; }

        public int State
        {
            get => state;
            set
            {
                if (state == value) return;
                state = value;
                foreach (var callback in callbacks.ToList()) callback.OnStateChanged(sheet, value);
            }
        }

        public void SetPeekHeight(int peekHeight, bool animate) => PeekHeight = peekHeight;

        public void AddBottomSheetCallback(BottomSheetCallback callback) => callbacks.Add(callback);

        public abstract class BottomSheetCallback : Java.Lang.Object
        {
            public abstract void OnSlide(View bottomSheet, float slideOffset);
            public abstract void OnStateChanged(View bottomSheet, int newState);
        }
    }
}

namespace Google.Android.Material.BottomNavigation
{
    public class BottomNavigationView : global::Android.Widget.FrameLayout
    {
        public BottomNavigationView(Context context) : base(context) { }
        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int SelectedItemId { get; set; }
    }
}

namespace Google.Android.Material.Tabs
{
    /// <summary>The tab's view: its text, shown as the layout's TabItem; a tap selects the tab.</summary>
    public class TabItem : global::Android.Widget.TextView
    {
        public TabItem(Context context) : base(context) { }
        public TabItem(Context context, IAttributeSet attrs) : base(context, attrs) { }

        internal TabLayout.Tab Tab { get; set; }

        public override bool PerformClick()
        {
            Tab?.Select();
            return Tab != null;
        }
    }

    public class TabLayout : global::Android.Widget.FrameLayout
    {
        private readonly List<Tab> tabs = new List<Tab>();

        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event System.EventHandler<TabSelectedEventArgs> TabSelected;

        public int SelectedTabPosition => tabs.FindIndex(t => t.IsSelected);

        public override void AddView(View child, int index)
        {
            base.AddView(child, index);
            if (child is TabItem item)
            {
                item.Tab = new Tab(this, item, tabs.Count);
                tabs.Add(item.Tab);
                // The first tab added is the selected one, as on a device.
                if (tabs.Count == 1) item.Selected = true;
            }
        }

        public Tab GetTabAt(int index) => index >= 0 && index < tabs.Count ? tabs[index] : null;

        public class Tab : Java.Lang.Object
        {
            private readonly TabLayout parent;
            private readonly TabItem view;

            internal Tab(TabLayout parent, TabItem view, int position)
            {
                this.parent = parent;
                this.view = view;
                Position = position;
            }

            public int Position { get; }
            public bool IsSelected => view.Selected;

            public Tab SetText(string text)
            {
                view.Text = text;
                return this;
            }

            /// <summary>Selects this tab; TabSelected is raised when it was not selected already.</summary>
            public void Select()
            {
                if (IsSelected) return;
                parent.tabs.ForEach(t => t.view.Selected = false);
                view.Selected = true;
                parent.TabSelected?.Invoke(parent, new TabSelectedEventArgs(this));
            }
        }

        public class TabSelectedEventArgs : System.EventArgs
        {
            public TabSelectedEventArgs(Tab tab) => Tab = tab;
            public Tab Tab { get; }
        }
    }
}
