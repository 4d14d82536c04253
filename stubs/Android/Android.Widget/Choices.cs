// Stand-in for the Android spinners, radio groups and the switch: a spinner shows one item of its
// adapter, keeps the selected position and raises ItemSelected when it changes; checking a radio
// button unchecks the others of its group and tells the group; a switch is a compound button.
using System;
using System.Linq;
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class Spinner : AdapterView
    {
        private int selected = -1;
        private ArrayAdapter adapter;

        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public int SelectedItemPosition => selected;
        public Java.Lang.Object SelectedItem => selected >= 0 ? GetItemAtPosition(selected) : null;

        /// <summary>A new adapter selects its first item, as the spinner's layout pass does.</summary>
        public ArrayAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                selected = -1;
                if (value != null && value.Count > 0) SetSelection(0);
            }
        }

        public Java.Lang.Object GetItemAtPosition(int position) => adapter == null ? null : new Java.Lang.String(adapter.ItemText(position));

        /// <summary>Selects an item of the adapter (a position it has not is ignored); a new position tells ItemSelected.</summary>
        public void SetSelection(int position)
        {
            if (adapter == null || position < 0 || position >= adapter.Count || selected == position) return;
            selected = position;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, this, position, position));
        }
    }

    /// <summary>Radio buttons in one group: checking one unchecks the others and tells CheckedChange.</summary>
    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>The id of the checked button, -1 when none is.</summary>
        public int CheckedRadioButtonId { get; private set; } = -1;

        public override void AddView(Android.Views.View child, int index)
        {
            base.AddView(child, index);
            if (child is RadioButton radio)
                radio.CheckedChange += (s, e) =>
                {
                    if (!e.IsChecked) return;
                    foreach (var other in Children)
                        if (other is RadioButton button && button != radio) button.Checked = false;
                    CheckedRadioButtonId = radio.Id;
                    CheckedChange?.Invoke(this, new CheckedChangeEventArgs(radio.Id));
                };
        }

        /// <summary>Unchecks the checked button; CheckedChange tells -1.</summary>
        public void ClearCheck()
        {
            if (CheckedRadioButtonId == -1) return;
            CheckedRadioButtonId = -1;
            foreach (var child in Children)
                if (child is RadioButton button) button.Checked = false;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(-1));
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId) => CheckedId = checkedId;

            public int CheckedId { get; }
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
