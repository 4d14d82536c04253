/*
 * Contract for a page indicator bound to an AndroidX ViewPager; as a page-change listener itself,
 * it receives the pager's scroll and selection callbacks.
 */
using Android.Runtime;
using AndroidX.ViewPager.Widget;

namespace BradeLia.Droid.Modules.Commons.CirclePageIndicator
{
    public interface IPageIndicator : ViewPager.IOnPageChangeListener
    {

        void NotifyDataSetChanged();

        void SetCurrentItem(int item);

        void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener);

        void SetViewPager(ViewPager view);

        void SetViewPager(ViewPager view, int initialPosition);

    }
}
