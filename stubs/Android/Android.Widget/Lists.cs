// Stand-in for Android's list widgets: an adapter holds its items; an AutoCompleteTextView offers its
// adapter's items as choices and, when one is picked (ListSelection + PerformCompletion, as the
// drop-down does), takes its text and raises ItemClick; a radio button only checks on a tap.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android
{
    /// <summary>The framework's own resource ids (android.R).</summary>
    public static class Resource
    {
        /// <summary>
        /// Adapters hold their items and make no item views, and the drop-down resource and
        /// data-change notices are ignored. An AutoCompleteTextView neither filters by Threshold
        /// nor raises ItemSelected, unlike Android.
        /// </summary>
        public static class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
            public const int SimpleDropDownItem1Line = 17367050;
        }

        public static class Id
        {
            public const int Content = 16908290;
            public const int Edit = 16908291;
            public const int List = 16908298;
            public const int Title = 16908310;
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
        }
    }
}

namespace Android.Widget
{
    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }
        public AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ArrayAdapter : Java.Lang.Object
    {
        protected readonly List<object> items;

        public ArrayAdapter(Context context, int textViewResourceId, IEnumerable<object> objects)
        {
            Context = context;
            items = objects.ToList();
        }

        public Context Context { get; }
        public int Count => items.Count;

        /// <summary>The adapter of a string-array resource.</summary>
        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId) =>
            new ArrayAdapter(context, textViewResId, context.Resources.GetStringArray(textArrayResId));

        public string ItemText(int position) => items[position]?.ToString();

        public void SetDropDownViewResource(int resource) { }

        public void NotifyDataSetChanged() { }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, objects.Cast<object>()) { }

        public ArrayAdapter(Context context, int textViewResourceId, T[] objects) : base(context, textViewResourceId, objects.Cast<object>()) { }

        public T GetItem(int position) => (T)items[position];
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context) : base(context) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        public event EventHandler<AdapterView.ItemSelectedEventArgs> ItemSelected;

        public ArrayAdapter Adapter { get; set; }
        public int Threshold { get; set; }
        public int ListSelection { get; set; } = -1;

        /// <summary>Picks the drop-down item at ListSelection: its text goes in the field, then ItemClick.</summary>
        public void PerformCompletion()
        {
            if (!Enabled || Adapter == null || ListSelection < 0 || ListSelection >= Adapter.Count) return;
            int position = ListSelection;
            Text = Adapter.ItemText(position);
            // The parent argument is null, where Android passes the drop-down's list view.
            ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(null, this, position, position));
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>A tap checks a radio button; it never unchecks it.</summary>
        protected override void Toggle()
        {
            if (!Checked) Checked = true;
        }
    }
}
