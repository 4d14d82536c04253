// Stand-in for Google's Material components the app uses: the bottom sheet behavior keeps its
// state and tells its callbacks; the bottom navigation shows its menu's items; the date picker
// is known by type only.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content.Res;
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

        /// <summary>One tappable item per item of its menu (app:menu), with the item's id and title.</summary>
        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var menu = ResourceTable.Reference(attrs?.GetAttributeValue("menu"));
            if (menu == 0) return;
            foreach (var element in XDocument.Load(ResourceTable.MenuFile(menu)).Root.Elements())
            {
                string Value(string name) => element.Attributes().FirstOrDefault(a => a.Name.LocalName == name)?.Value;
                var item = new global::Android.Widget.TextView(context) { Id = ResourceTable.Reference(Value("id")), Text = ResourceTable.Text(Value("title")) };
                item.Click += (s, e) =>
                {
                    if (ItemSelected?.Invoke(item.Id) == true) SelectedItemId = item.Id;
                };
                AddView(item);
            }
        }

        public int SelectedItemId { get; set; }

        /// <summary>What a tap on an item does (NavigationUI sets it); true when the item is taken.</summary>
        internal System.Func<int, bool> ItemSelected { get; set; }
    }
}

namespace Google.Android.Material.DatePicker
{
    public class MaterialDatePicker : AndroidX.Fragment.App.DialogFragment
    {
        public string HeaderText { get; internal set; }
    }

    public interface IMaterialPickerOnPositiveButtonClickListener
    {
        void OnPositiveButtonClick(Java.Lang.Object p0);
    }
}
