// Stand-in for Android's list widgets (the adapters are in Choices.cs): an AutoCompleteTextView offers its
// adapter's items as choices and, when one is picked (ListSelection + PerformCompletion, as the
// drop-down does), takes its text and raises ItemClick; a radio button only checks on a tap; the
// framework's own resource ids (android.R) the app names.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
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
