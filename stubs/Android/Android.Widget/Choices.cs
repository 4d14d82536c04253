// Stand-in for the Android choice widgets: an adapter holds its items; a spinner keeps its adapter's
// items and the selected position and raises ItemSelected when it changes; a switch is a compound
// button; the framework's own layouts and ids are plain numbers.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;

namespace Android
{
    /// <summary>The framework's resources (android.R) the app names.</summary>
    public static class Resource
    {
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
        }
    }
}

namespace Android.Widget
{
    public interface ISpinnerAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
    }

    public class ArrayAdapter : Java.Lang.Object, ISpinnerAdapter
    {
        protected readonly List<object> items;

        public ArrayAdapter(Context context, int resource, System.Collections.IEnumerable objects)
        {
            Context = context;
            items = objects.Cast<object>().ToList();
        }

        public Context Context { get; }
        public int Count => items.Count;

        public Java.Lang.Object GetItem(int position) => new Java.Lang.String(items[position]?.ToString());

        public string ItemText(int position) => items[position]?.ToString();

        /// <summary>An adapter over a string array of the app's resources.</summary>
        public static ArrayAdapter CreateFromResource(Context context, int textArrayResId, int textViewResId) =>
            new ArrayAdapter<string>(context, textViewResId, ResourceTable.Array(textArrayResId));

        public void SetDropDownViewResource(int resource) { }

        public void NotifyDataSetChanged() { }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int resource, IList<T> objects) : base(context, resource, objects) { }

        public new T GetItem(int position) => (T)items[position];
    }

    public class AdapterView : ViewGroup
    {
        private int selected = -1;

        public AdapterView(Context context) : base(context) { }
        public AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public int SelectedItemPosition => selected;
        public Java.Lang.Object SelectedItem => selected >= 0 ? GetItemAtPosition(selected) : null;

        protected ISpinnerAdapter Items { get; set; }

        public Java.Lang.Object GetItemAtPosition(int position) => Items?.GetItem(position);

        /// <summary>Selects a position of the adapter; a new position tells ItemSelected.</summary>
        public void SetSelection(int position)
        {
            if (Items == null || position < 0 || position >= Items.Count)
                throw new ArgumentException("no item " + position);
            if (selected == position) return;
            selected = position;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, this, position, position));
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public class Spinner : AdapterView
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>A new adapter selects its first item, as a spinner's layout pass does.</summary>
        public ISpinnerAdapter Adapter
        {
            get => Items;
            set
            {
                Items = value;
                if (value != null && value.Count > 0) SetSelection(0);
            }
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Fr.Ganfra.MaterialSpinner
{
    public class MaterialSpinner : Android.Widget.Spinner
    {
        public MaterialSpinner(Context context) : base(context) { }
        public MaterialSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public void SetPaddingSafe(int left, int top, int right, int bottom) { }
    }
}
