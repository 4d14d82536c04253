/*
 * Tracks which page of an attached ViewPager is current and requests a redraw when the pager, page
 * or data changes. Scroll and selection events arrive through the IOnPageChangeListener methods
 * and are passed on to an optional outside listener, so a caller can still follow the pager.
 * Attach the pager before setting the current item.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.ViewPager.Widget;

namespace BradeLia.Droid.Modules.Commons.CirclePageIndicator
{
    /// <summary>
    /// Row of circles under a ViewPager, the current page filled. It listens to the pager and
    /// passes each page event on to the listener set with SetOnPageChangeListener.
    /// </summary>
    public class CirclePageIndicator : View, IPageIndicator
    {
        private ViewPager viewPager;
        private ViewPager.IOnPageChangeListener listener;
        private int currentPage;

        public CirclePageIndicator(Context context) : base(context) { }

        public CirclePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public void SetViewPager(ViewPager view)
        {
            // Returning on the same pager keeps this view from being added as its listener twice.
            if (viewPager == view) return;
            // Detaching from the previous pager stops its events from moving this indicator.
            viewPager?.RemoveOnPageChangeListener(this);
            viewPager = view;
            viewPager.AddOnPageChangeListener(this);
            Invalidate();
        }

        public void SetViewPager(ViewPager view, int initialPosition)
        {
            SetViewPager(view);
            SetCurrentItem(initialPosition);
        }

        public void SetCurrentItem(int item)
        {
            // Needs SetViewPager to have run first; the move is a smooth scroll.
            viewPager.SetCurrentItem(item, true);
            currentPage = item;
            Invalidate();
        }

        public void NotifyDataSetChanged() => Invalidate();

        public void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener) => this.listener = listener;

        public void OnPageScrollStateChanged(int state) => listener?.OnPageScrollStateChanged(state);

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) =>
            listener?.OnPageScrolled(position, positionOffset, positionOffsetPixels);

        public void OnPageSelected(int position)
        {
            currentPage = position;
            Invalidate();
            listener?.OnPageSelected(position);
        }
    }
}
