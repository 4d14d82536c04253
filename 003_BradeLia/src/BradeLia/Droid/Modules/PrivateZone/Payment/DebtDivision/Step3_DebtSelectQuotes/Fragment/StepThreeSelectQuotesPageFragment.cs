/*
 * Shows one page of quote numbers, from minValue to maxValue inclusive, as a four-column grid
 * backed by StepThreeSelectQuotesRecyclerViewAdapter. The four-argument constructor copies the
 * range and the initial selection into Arguments, and OnViewCreated reads them back and builds the
 * grid. Taps from the grid go through OnClick to the callback given at construction. SetSelected,
 * SetDisabled and SetEnabled push state into the grid and need OnViewCreated to have run, since
 * adapter is created there.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using BradeLia.Droid.Modules.Core;
using BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.Adapter;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.Fragment
{
    public class StepThreeSelectQuotesPageFragment : BaseFragment
    {
        private TextView quotesSelectorTextView;
        private RecyclerView quotesSelectorRecyclerView;
        private StepThreeSelectQuotesRecyclerViewAdapter adapter;
        private int minValue, maxValue, selectedValue;
        private Action<int> OnClickListener;

        private const string MinValueKey = "minValue";
        private const string MaxValueKey = "maxValue";
        private const string SelectedValueKey = "selectedValue";

        /// <summary>
        /// Used when the system recreates the fragment: Arguments still carry the range, while
        /// OnClickListener stays null, which OnClick's ?. tolerates.
        /// </summary>
        public StepThreeSelectQuotesPageFragment()
        {
        }

        /// <summary>
        /// The range is kept in Arguments so it survives recreation; the callback is passed through
        /// the constructor and is not kept if the system recreates this fragment.
        /// </summary>
        public StepThreeSelectQuotesPageFragment(int minValue, int maxValue, int selectedValue, Action<int> OnClickListener)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.selectedValue = selectedValue;
            this.OnClickListener = OnClickListener;
            Arguments = new Bundle();
            Arguments.PutInt(MinValueKey, minValue);
            Arguments.PutInt(MaxValueKey, maxValue);
            Arguments.PutInt(SelectedValueKey, selectedValue);
        }
        public override void FindViews(View view)
        {
            quotesSelectorRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.quotesSelectorRecyclerView);
            quotesSelectorTextView = view.FindViewById<TextView>(Resource.Id.quotesSelectorTextView);
        }

        public override int ProvideLayoutId()
        {
            return Resource.Layout.fragment_step_three_select_quotes_page;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            SetNavController(view);
            FindViews(view);
            if (Arguments != null)
            {
                // The field's current value is the fallback only when a key is absent from
                // Arguments.
                minValue = Arguments.GetInt(MinValueKey, minValue);
                maxValue = Arguments.GetInt(MaxValueKey, maxValue);
                selectedValue = Arguments.GetInt(SelectedValueKey, selectedValue);
            }
            SetUpRecyclerView();
        }

        /// <summary>
        /// Updates the fields and Arguments but does not rebuild the grid; a new range appears only
        /// when OnViewCreated runs again.
        /// </summary>
        public void SetRange(int minValue, int maxValue, int selectedValue)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.selectedValue = selectedValue;
            Arguments?.PutInt(MinValueKey, minValue);
            Arguments?.PutInt(MaxValueKey, maxValue);
            Arguments?.PutInt(SelectedValueKey, selectedValue);
        }

        public void SetSelected(int selectedValue)
        {
            // adapter is null until OnViewCreated has run, so calling this earlier throws
            // NullReferenceException.
            adapter.SelectItem(selectedValue);
            adapter.NotifyDataSetChanged();
        }

        public void SetDisabled()
        {
            adapter.SetEnabledItems(false);
            adapter.NotifyDataSetChanged();
        }
        public void SetEnabled()
        {
            adapter.SetEnabledItems(true);
            adapter.NotifyDataSetChanged();
        }

        private void SetUpRecyclerView()
        {
            // The application context formats the page heading, so the text does not depend on the
            // fragment being attached.
            Context ctx = Platform.AppContext;
            quotesSelectorTextView.Text = ctx.GetString(Resource.String.parcels_between_text, minValue, maxValue);
            List<int> quotesItems = new List<int>();
            // Example: minValue 13 and maxValue 18 give items 13 to 18, laid out as a row of four
            // and a row of two; a minValue above maxValue gives an empty grid.
            for (int i = minValue; i <= maxValue; i++)
            {
                quotesItems.Add(i);
            }
            GridLayoutManager sLayoutManager = new GridLayoutManager(Context, 4);
            // Passes this.OnClick rather than the stored callback, so a null OnClickListener is
            // checked only when a tap happens.
            adapter = new StepThreeSelectQuotesRecyclerViewAdapter(quotesItems, OnClick, selectedValue);
            quotesSelectorRecyclerView.SetLayoutManager(sLayoutManager);
            quotesSelectorRecyclerView.SetAdapter(adapter);
        }

        public void OnClick(int value)
        {
            OnClickListener?.Invoke(value);
        }
    }
}
