// Stand-in for Android's AlertDialog (its Builder) and DatePickerDialog: plain dialogs built in code
// with the framework's ids, so a device can name their parts: Title, List (one row per item), Edit
// (the date, dd/MM/yyyy, in place of the calendar), Button1 (positive), Button2 (negative).
using System;
using System.Globalization;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Content
{
    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) => Which = which;

        /// <summary>The item's position, or -1 for the positive button.</summary>
        public int Which { get; }
    }
}

namespace Android.App
{
    public class AlertDialog : Dialog
    {
        public AlertDialog(Context context) : base(context) { }

        internal Button AddButton(LinearLayout body, int id, string text, Action action)
        {
            var button = new Button(Context) { Id = id, Text = text };
            button.Click += (s, e) => action();
            body.AddView(button);
            return button;
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;
            private string title;
            private string[] items;
            private EventHandler<DialogClickEventArgs> itemsHandler;
            private string positiveText;
            private EventHandler<DialogClickEventArgs> positiveHandler;

            public Builder(Context context) => this.context = context;

            public Builder SetTitle(string title)
            {
                this.title = title;
                return this;
            }

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
            {
                this.items = items;
                itemsHandler = handler;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                positiveText = text;
                positiveHandler = handler;
                return this;
            }

            /// <summary>A tap on an item or on the button tells its handler, then closes the dialog.</summary>
            public AlertDialog Create()
            {
                var dialog = new AlertDialog(context);
                var body = new LinearLayout(context);
                if (title != null) body.AddView(new TextView(context) { Id = global::Android.Resource.Id.Title, Text = title });
                if (items != null)
                {
                    var list = new LinearLayout(context) { Id = global::Android.Resource.Id.List };
                    for (int i = 0; i < items.Length; i++)
                    {
                        int which = i;
                        var row = new TextView(context) { Text = items[i] };
                        row.Click += (s, e) => { itemsHandler?.Invoke(dialog, new DialogClickEventArgs(which)); dialog.Dismiss(); };
                        list.AddView(row);
                    }
                    body.AddView(list);
                }
                if (positiveText != null)
                    dialog.AddButton(body, global::Android.Resource.Id.Button1, positiveText, () => { positiveHandler?.Invoke(dialog, new DialogClickEventArgs(-1)); dialog.Dismiss(); });
                dialog.SetContentView(body);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    /// <summary>
    /// The date is typed in Edit; OK (Button1) takes it within the picker's limits and tells the
    /// listener; Button2 cancels.
    /// </summary>
    public class DatePickerDialog : AlertDialog
    {
        private readonly EditText date;

        /// <summary>
        /// The theme id is ignored.
        /// </summary>
        public DatePickerDialog(Context context, int themeResId, EventHandler<DateSetEventArgs> listener, int year, int month, int dayOfMonth) : base(context)
        {
            var body = new LinearLayout(context);
            DatePicker = new DatePicker(context);
            date = new EditText(context) { Id = global::Android.Resource.Id.Edit, Focusable = true, Text = new DateTime(year, month + 1, dayOfMonth).ToString("dd/MM/yyyy") };
            DatePicker.AddView(date);
            body.AddView(DatePicker);
            AddButton(body, global::Android.Resource.Id.Button1, "OK", () =>
            {
                // Text that is not a dd/MM/yyyy date makes OK do nothing, and the dialog stays
                // open; a real picker's calendar cannot produce such a value.
                if (!DateTime.TryParseExact(date.Text, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var picked)) return;
                picked = DatePicker.Clamp(picked);
                Dismiss();
                listener?.Invoke(this, new DateSetEventArgs(picked));
            });
            // Button labels are fixed text here, where Android's picker uses the device's
            // localized labels.
            AddButton(body, global::Android.Resource.Id.Button2, "Cancelar", Cancel);
            SetContentView(body);
        }

        public DatePicker DatePicker { get; }

        public class DateSetEventArgs : EventArgs
        {
            public DateSetEventArgs(DateTime date) => Date = date;

            public DateTime Date { get; }
            public int Year => Date.Year;
            public int MonthOfYear => Date.Month - 1;
            public int DayOfMonth => Date.Day;
        }
    }
}

namespace Android.Widget
{
    /// <summary>The calendar's limits, in milliseconds since 1970 as on Android.</summary>
    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context) { }

        /// <summary>
        /// With no limit set, every date passes Clamp, unlike Android's DatePicker, whose default
        /// range runs from 1900 to the end of 2100.
        /// </summary>
        public long MinDate { get; set; } = long.MinValue;
        public long MaxDate { get; set; } = long.MaxValue;

        /// <summary>A calendar shows no day outside its limits.</summary>
        internal DateTime Clamp(DateTime date)
        {
            var epoch = new DateTime(1970, 1, 1);
            if (MinDate != long.MinValue && date < epoch.AddMilliseconds(MinDate).Date) return epoch.AddMilliseconds(MinDate).Date;
            if (MaxDate != long.MaxValue && date > epoch.AddMilliseconds(MaxDate).Date) return epoch.AddMilliseconds(MaxDate).Date;
            return date;
        }
    }
}
