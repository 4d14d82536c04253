// Stand-in for Google's Material components the app uses: the bottom sheet behavior keeps its
// state and tells its callbacks; the bottom navigation shows one item view per item of its menu
// (app:menu), and a tap on one selects it and tells ItemSelected; a tab layout holds one tab per
// TabItem of its layout, and a tap on a tab's view selects it; the date picker is known by type only.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using AndroidX.Navigation;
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
        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var menu = ResourceTable.Reference(attrs?.GetAttributeValue("menu"));
            if (menu == 0) return;
            foreach (var element in System.Xml.Linq.XDocument.Load(ResourceTable.MenuFile(menu)).Root.Elements())
            {
                var item = new MenuItemView(context) { Id = ResourceTable.Reference((string)element.Attribute(ResourceTable.AndroidNs + "id")) };
                item.Text = ResourceTable.Text((string)element.Attribute(ResourceTable.AndroidNs + "title"));
                item.Click += (s, e) => Select(item);
                AddView(item);
            }
        }

        public int SelectedItemId { get; set; }

        public event System.EventHandler<ItemSelectedEventArgs> ItemSelected;

        private void Select(MenuItemView item)
        {
            SelectedItemId = item.Id;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(item));
        }

        public class ItemSelectedEventArgs : System.EventArgs
        {
            public ItemSelectedEventArgs(IMenuItem item) => Item = item;

            public IMenuItem Item { get; }
            public bool Handled { get; set; } = true;
        }

        private class MenuItemView : global::Android.Widget.TextView, IMenuItem
        {
            public MenuItemView(Context context) : base(context) { }

            public int ItemId => Id;
        }
    }
}

namespace Android.Views
{
    public interface IMenuItem
    {
        int ItemId { get; }
    }
}

namespace AndroidX.Navigation.UI
{
    public static class NavigationUI
    {
        /// <summary>
        /// A tap on an item of the bar goes to the destination (or action) of the item's id, once; an
        /// id the graph has not is not taken.
        /// </summary>
        public static void SetupWithNavController(Google.Android.Material.BottomNavigation.BottomNavigationView bottomNavigationView, NavController navController) =>
            bottomNavigationView.ItemSelected += (s, e) =>
            {
                try
                {
                    navController.Navigate(e.Item.ItemId, null, new NavOptions.Builder().SetLaunchSingleTop(true).Build());
                }
                catch (Java.Lang.IllegalArgumentException)
                {
                    e.Handled = false;
                }
            };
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

namespace Google.Android.Material.DatePicker
{
    /// <summary>The Material date picker, known by type only.</summary>
    public class MaterialDatePicker : AndroidX.Fragment.App.DialogFragment
    {
        public string HeaderText { get; internal set; }
    }

    public interface IMaterialPickerOnPositiveButtonClickListener
    {
        void OnPositiveButtonClick(Java.Lang.Object p0);
    }
}
