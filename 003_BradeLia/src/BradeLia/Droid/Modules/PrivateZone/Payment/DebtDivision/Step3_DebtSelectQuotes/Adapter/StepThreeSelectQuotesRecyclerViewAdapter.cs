/*
 * Shows a grid of numbered quote choices, draws one value as selected and reports taps through a
 * callback. The adapter holds the list of numbers, the selected value and an enabled flag. It
 * passes all three to SubdivisionComponentViewHolder.bind each time a cell is bound. SelectItem
 * and SetEnabledItems change that state and rebind the visible cells through NotifyDataSetChanged.
 * The view holder paints each cell as selected, unselected or disabled, and attaches a click
 * handler only while the cells are enabled.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Xamarin.Essentials;

namespace BradeLia.Droid.Modules.PrivateZone.Payment.DebtDivision.Step3_DebtSelectQuotes.Adapter
{
    public class StepThreeSelectQuotesRecyclerViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Values shown, one per cell; ItemCount and the bind position index straight into this
        /// list.
        /// </summary>
        private List<int> listItems;
        private Action<int> OnClickListener;
        private Context context;
        /// <summary>
        /// Matched against each item's value, not its position, so a value missing from listItems
        /// leaves every cell unselected.
        /// </summary>
        private int selectedValue;
        /// <summary>
        /// Starts true, so cells can be tapped until SetEnabledItems(false) is called.
        /// </summary>
        private bool enabledItems = true;

        public StepThreeSelectQuotesRecyclerViewAdapter(List<int> listItems, Action<int> OnClickListener, int selectedValue)
        {
            this.listItems = listItems;
            this.OnClickListener = OnClickListener;
            this.selectedValue = selectedValue;
        }

        /// <summary>
        /// Fills the list with 1 through 12; selectedValue stays 0, which matches no item, so no
        /// cell starts selected.
        /// </summary>
        public StepThreeSelectQuotesRecyclerViewAdapter()
        {
            this.listItems = new List<int>();
            for(int i=1; i<=12; i++)
            {
                this.listItems.Add(i);
            }
        }
        public override int ItemCount => listItems.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.recycler_view_step_three_select_quotes_item,parent, false);
            SubdivisionComponentViewHolder itemViewHolder = new SubdivisionComponentViewHolder(view);
            // Kept for the context overload of SetTextAppearance in bind; it is set here, before
            // any holder this adapter creates is bound.
            context = parent.Context;
            return itemViewHolder;
        }

        /// <summary>
        /// The as-cast with ?. skips binding without error if a holder of another type arrives.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            (holder as SubdivisionComponentViewHolder)?.bind(listItems[position], OnClickListener, selectedValue, context, enabledItems);
        }

        /// <summary>
        /// Rebinds every visible cell, because the adapter does not track which position held the
        /// old selection.
        /// </summary>
        public void SelectItem(int value)
        {
            this.selectedValue = value;
            this.NotifyDataSetChanged();
        }

        /// <summary>
        /// When disabled, bind attaches no click handler on the next rebind, so taps stop reaching
        /// the callback.
        /// </summary>
        public void SetEnabledItems(bool enabled)
        {
            enabledItems = enabled;
            this.NotifyDataSetChanged();
        }
    }

    /// <summary>
    /// Holds the number label and its container for one cell, and keeps the last attached click
    /// delegate so a later bind can detach it.
    /// </summary>
    public class SubdivisionComponentViewHolder : RecyclerView.ViewHolder
    {
        public int Index { get; internal set; }
        public Android.Widget.TextView quoteNumberTextView { get; internal set; }
        public Android.Widget.LinearLayout itemContainerLayout { get; internal set; }
        /// <summary>
        /// The delegate currently subscribed to itemContainerLayout.Click, or null; an anonymous
        /// delegate can only be unsubscribed with the same instance, so it is stored here.
        /// </summary>
        private EventHandler clickHandler;

        public SubdivisionComponentViewHolder(View view) : base(view)
        {            
            quoteNumberTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.quoteNumberTextView);
            itemContainerLayout = view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.itemContainerLayout);
        }

        /// <summary>
        /// Selection compares by value, not position, so the same selectedValue works across pages.
        /// </summary>
        public void bind(int item, Action<int> OnClickListener, int selectedValue, Context context, bool enabledItems)
        {
            quoteNumberTextView.Text = item.ToString();
            if (clickHandler != null)
            {
                itemContainerLayout.Click -= clickHandler;
                clickHandler = null;
            }
            // Clickable follows the flag; in the disabled branch no handler is attached either.
            itemContainerLayout.Clickable = enabledItems;
            int selectedDrawable;
            int selectedAppearance;
            if (enabledItems)
            {
                // Example: with selectedValue 5 on the page 1 to 12, item 5 gets the selected
                // drawable and the bold style, and every other item gets the unselected ones.
                selectedDrawable = selectedValue.Equals(item) ? Resource.Drawable.radio_circle_button_selected : Resource.Drawable.radio_circle_button_unselected;
                selectedAppearance = selectedValue.Equals(item) ? Resource.Style.TextAppearance_Evvanix_Subtitle1_Bold_CenteredStyle_Rio : Resource.Style.TextAppearance_Evvanix_Subtitle1_CenteredStyle_Rio;
                // The previous click handler is removed above, so a recycled cell invokes only
                // the handler for its current item.
                clickHandler = delegate (object c, EventArgs e)
                {
                    // item is captured per bind, so a tap reports the cell's value (for example 7)
                    // rather than its adapter position.
                    OnClickListener.Invoke(item);
                };
                itemContainerLayout.Click += clickHandler;
            }
            else
            {
                selectedDrawable = Resource.Drawable.radio_circle_button_disabled;
                selectedAppearance = Resource.Style.TextAppearance_Evvanix_Subtitle1_Disabled_CenteredStyle_Rio;
            }

            itemContainerLayout.SetBackgroundResource(selectedDrawable);
            // On releases whose major number is 8 or above the single-argument overload is used;
            // older ones use the overload that takes the context saved in OnCreateViewHolder.
            if (DeviceInfo.Version.Major >= 8)
            {
                quoteNumberTextView.SetTextAppearance(selectedAppearance);
            }
            else
            {
                quoteNumberTextView.SetTextAppearance(context, selectedAppearance);
            }
        }
    }
}
