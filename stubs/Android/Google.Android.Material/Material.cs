// Stand-in for Google's Material components the app uses: the bottom sheet behavior keeps its
// state and tells its callbacks; the bottom navigation is a plain view.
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
