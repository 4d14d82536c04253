/*
 * Splits the quote numbers across at most two ViewPager pages, each a
 * StepThreeSelectQuotesPageFragment. The first page holds 1 up to 12 and the second holds 13 up to
 * itemsCount. A tap on either page reaches OnClick, which forwards the value to the owner's
 * callback and then pushes it to both page fragments, so the selection shows on one page only. The
 * adapter keeps the fragments it creates in GetItem, and SetEnabled and SetDisabled reach them the
 * same way.
 */
using System;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.Fragment;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.Adapter
{
    public class StepthreeSelectQuotesPageAdapter : FragmentPagerAdapter
    {
        private int itemsCount, pagesCount, selectedValue;
        private StepThreeSelectQuotesPageFragment fragment1, fragment2;
        private Action<int> OnClickListener;

        public StepthreeSelectQuotesPageAdapter(FragmentManager fm, int itemsCount, Action<int> OnClickListener) : base(fm)
        {
            this.itemsCount = itemsCount;
            this.OnClickListener = OnClickListener;
            // Decimal division, then ceiling, capped at two: itemsCount 18 gives 1.5, so 2 pages;
            // 12 gives 1 page; 30 gives 3, capped to 2; 0 gives no pages.
            this.pagesCount = Math.Min(2, (int) Math.Ceiling(this.itemsCount / 12.0M));
        }

        public override int Count {
            get {
                return pagesCount;
            }
        }
        /// <summary>
        /// The owner's callback runs first, then both pages repaint with the new selection.
        /// </summary>
        public void OnClick(int value)
        {
            this.OnClickListener.Invoke(value);
            this.CleanSelected(value);
        }

        public void CleanSelected(int value)
        {
            // Also stored so that a page GetItem creates later starts with the same selection.
            selectedValue = value;
            // The ?. covers pages that GetItem has not created yet.
            fragment1?.SetSelected(value);
            fragment2?.SetSelected(value);
            NotifyDataSetChanged();
        }

        public void SetDisabled()
        {
            fragment1?.SetDisabled();
            fragment2?.SetDisabled();
            NotifyDataSetChanged();
        }
        public void SetEnabled()
        {
            fragment1?.SetEnabled();
            fragment2?.SetEnabled();
            NotifyDataSetChanged();
        }
        public override AndroidX.Fragment.App.Fragment GetItem(int position)
        {
            switch (position)
            {
                case 0:
                    // Example: itemsCount 8 makes the first page 1 to 8; itemsCount 20 makes it 1
                    // to 12.
                    int latest = itemsCount < 12 ? itemsCount : 12;
                    fragment1 = new StepThreeSelectQuotesPageFragment(1, latest, selectedValue, OnClick);
                    return fragment1;
                case 1:
                    // The second page runs from 13 to itemsCount, for example 13 to 20 when
                    // itemsCount is 20.
                    latest = itemsCount;
                    fragment2 = new StepThreeSelectQuotesPageFragment(13, latest, selectedValue, OnClick);
                    return fragment2;
                default:
                    return null;
            }
        }
    }
}
