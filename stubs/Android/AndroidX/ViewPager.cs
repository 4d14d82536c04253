// Stand-in for AndroidX ViewPager: pages come from the adapter when it is set (on the next turn of
// the loop, as a layout pass); only the current page is shown.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        internal abstract View InstantiateItem(ViewGroup container, int position);

        /// <summary>
        /// Does nothing here, so pages stay as first made; in AndroidX it makes the pager update
        /// its pages.
        /// </summary>
        public void NotifyDataSetChanged() { }
    }

    public class ViewPager : ViewGroup
    {
        private readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        private readonly List<View> pages = new List<View>();
        private PagerAdapter adapter;

        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int CurrentItem { get; private set; }
        public int OffscreenPageLimit { get; set; } = 1;

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                Looper.MainLooper.Post(Populate);
            }
        }

        public override IEnumerable<View> ShownChildren => pages.Count > CurrentItem ? new[] { pages[CurrentItem] } : Enumerable.Empty<View>();

        private void Populate()
        {
            RemoveAllViews();
            pages.Clear();
            for (int i = 0; adapter != null && i < adapter.Count; i++) pages.Add(adapter.InstantiateItem(this, i));
        }

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);
        public void RemoveOnPageChangeListener(IOnPageChangeListener listener) => listeners.Remove(listener);
        public void ClearOnPageChangeListeners() => listeners.Clear();

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            // An item out of range is ignored here, where AndroidX clamps it to the first or last
            // page.
            if (adapter == null || item < 0 || item >= adapter.Count || item == CurrentItem) return;
            CurrentItem = item;
            foreach (var listener in listeners.ToList()) listener.OnPageSelected(item);
        }

        public void SetCurrentItem(int item) => SetCurrentItem(item, true);

        public interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }
    }
}
